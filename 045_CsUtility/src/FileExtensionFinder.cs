using System;
using System.IO;

using SelviZa.Exceptions;

using SelviZa.PrivateUtilities;

#pragma warning restore 1591

namespace CsUtility
{
    /// <summary>
    /// This class has a couple methods that provide ways to determine existing file names for plug-in
    /// local augmentation files, given the URLs of the originating files.
    /// </summary>
    public class FileExtensionFinder
    {
        /// <summary>
        /// This method returns the source point cloud file extension, given the original name or Url.
        /// </summary>
        /// <param name="nameOrUrl">The file name or URL from which to determine the base file extension.</param>
        /// <returns>The base file extension, as a String with the dot, such as ".txt"</returns>
        public string BaseExtensionFromLocation(String nameOrUrl)
        {
            // With 'x' allowed, a five-character extension ending in x loses that letter; for
            // example ".abcx" yields ".abc", and ".abc" yields ".abc".
            return GetThreeLetterExt(nameOrUrl, 'x');
        }
    
        /// <summary>
        /// This method returns an augmentation (*.fix) extension that is appropriate for the
        /// input file name or Url.
        /// </summary>
        /// <param name="nameOrUrl">The file or Url for which to extract the appropriate augmentation extension.</param>
        /// <returns>The augmentation file extension, as a String with the dot, such as ".ftt"</returns>
        public string CategorizationExtensionFromLocation(String nameOrUrl)
        {
            String ext = GetThreeLetterExt(nameOrUrl, 'x');
            
            // Appends "t" to the base extension, so "scan.abc" or "scan.abcx" both give ".abct".
            return ext + "t";
        }

        /// <summary>
        /// This method returns an augmentation extension for any file extension string that seems
        /// reasonable, such as .txt or .ptt.
        /// </summary>
        /// <param name="nameOrUrl">The file or Url for which to extract the an appropriate augmentation extension.</param>
        /// <returns>The augmentation (*.pfx) file extension for an arbitrary file path or Url.</returns>
        public string AugmentationExtensionFromLocation(String nameOrUrl)
        {
            // Passing null rejects any four-letter extension, so only base files (up to three
            // letters after the dot) are accepted; "scan.abc" gives ".abcx".
            String ext = GetThreeLetterExt(nameOrUrl, null);

            return ext + "x";
        }

        /// <summary>
        /// This method returns a file or Url with an augmentation ending, based on the original file or Url.
        /// </summary>
        /// <param name="nameOrUrl">The file or Url for which to construct an appropriate augmentation file/Url.</param>
        /// <returns>The extended file or Url.</returns>
        public string AugmentationFromLocation(String nameOrUrl)
        {
            String ext = GetThreeLetterExt(nameOrUrl, null);

            // The dot position is taken from the string as given, not from the converted file
            // name; for "scan.abc" the result is "scan" + ".abc" + "x" = "scan.abcx".
            int pos = nameOrUrl.LastIndexOf('.');
            if (pos <= nameOrUrl.LastIndexOfAny(new[] { '/', '\\' }))
            {
                pos = nameOrUrl.Length;
            }

            return nameOrUrl.Substring(0, pos) + ext + "x";
        }

        /// <summary>
        /// This method returns a file or Url with an augmentation ending, based on the original file or Url.
        /// </summary>
        /// <param name="nameOrUrl">The file or Url for which to construct an appropriate augmentation file/Url.</param>
        /// <returns>The extended file or Url.</returns>
        public string CategorizationFromLocation(String nameOrUrl)
        {
            String ext = GetThreeLetterExt(nameOrUrl, 'x');

            int pos = nameOrUrl.LastIndexOf('.');
            if (pos <= nameOrUrl.LastIndexOfAny(new[] { '/', '\\' }))
            {
                pos = nameOrUrl.Length;
            }

            // For "scan.abcx" the extension becomes ".abc" and the result is "scan" + ".abc" + "t"
            // = "scan.abct".
            return nameOrUrl.Substring(0, pos) + ext + "t";
        }

        /// <summary>
        /// Returns a lower-case extension with its dot and at most three letters. A fourth letter
        /// is accepted only when it equals allowFourth, and it is then removed. A null input, a
        /// longer extension, or a ".pcg" base all throw.
        /// </summary>
        private string GetThreeLetterExt(String nameOrUrl, char? allowFourth)
        {
            if (nameOrUrl == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("nameOrUrl");
            }

            String fileName;

            // File URLs and local paths are converted to an absolute file name; anything else is
            // treated as a service URL.
            if (UrlFileName.IsFileUrl(nameOrUrl) || UrlFileName.IsLocalFile(nameOrUrl))
            {
                fileName = UrlFileName.UrlToAbsoluteFileName(nameOrUrl);
            }
            else
            {
                fileName = UrlFileName.ServiceUrlToFileName(nameOrUrl);
            }

            // Path.GetExtension includes the dot and returns an empty string when there is no
            // extension; an empty result passes every check below and is returned as is.
            String ext = Path.GetExtension(fileName).ToLower();

            // 4-letter extensions have .pcgx form
            if (ext.Length > 5)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("nameOrUrl");
            }
            // A four-letter extension is kept only when its last letter matches allowFourth; this
            // comparison happens after lower-casing.
            if (ext.Length == 5)
            {
                if (allowFourth == null)
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("nameOrUrl");
                }
                if (ext[4] != allowFourth)
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("nameOrUrl");
                }
                ext = ext.Substring(0, 4);
            }

            // This check runs after the fourth letter is removed, so ".pcgx" is rejected as well
            // when 'x' is allowed.
            if (ext.Equals(".pcg"))
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("nameOrUrl");
            }

            return ext;
        }
    }
}
