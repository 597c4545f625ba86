/*
 * Keeps a set of URLs as one newline-separated string that callers hold and pass back; AppendUrl
 * adds a URL and DeleteAll hands each stored URL to a processor, keeping only those it reports as
 * still in use.
 */
using System;
using System.IO;

namespace CsUtility
{
    public class UrlLibrarian
    {
        public interface IProcessUrlDelegate
        {
            /// <summary>
            /// Perform some operation based on a url
            /// </summary>
            /// <param name="url"></param>
            /// <returns>true=>it's ok to remove this url from the library; false=>the url is still in use</returns>
            bool ProcessUrl (string url);
        }

        public class FileDeleteUrlDelegate : IProcessUrlDelegate
        {
            public bool ProcessUrl(string url)
            {
                // A file that is already gone counts as removable; a failed delete keeps the URL
                // in the list.
                if (!File.Exists(url))
                    return true;

                try
                {
                    File.Delete(url);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public string AppendUrl(string previousState, string url)
        {
            if (previousState == null)
                return url;
            return previousState + '\n' + url;
        }

        public string DeleteAll(string previousState, IProcessUrlDelegate processor)
        {
            if (previousState == null)
                return null;
            string newState = null;
            using (StringReader urlReader = new StringReader(previousState))
            {
                string oldUrl;
                while ((oldUrl = urlReader.ReadLine()) != null)
                {
                    // Empty lines are dropped, and the result is null when every URL was
                    // processed, matching the empty state AppendUrl starts from.
                    if (!String.IsNullOrEmpty(oldUrl))
                    {
                        if (!processor.ProcessUrl(oldUrl))
                        {
                            if (newState == null)
                                newState = oldUrl;
                            else
                                newState = newState + '\n' + oldUrl;
                        }
                    }
                }
            }
            return newState;
        }
    }
}
