using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// The location templates and file extensions of one format version, as strings.
	/// </summary>
	public class LocationPattern
	{
		private readonly ICollection<string> _LocationTemplates;
		private readonly ICollection<string> _Extensions;

		public LocationPattern(ICollection<string> locationTemplates, ICollection<string> extensions)
		{
			_LocationTemplates = locationTemplates;
			_Extensions = extensions;
		}

		/// <summary>Templates such as "file:///**/*.*".</summary>
		public ICollection<string> LocationTemplates
		{
			get { return _LocationTemplates; }
		}

		/// <summary>Extensions without the dot, such as "scod".</summary>
		public ICollection<string> Extensions
		{
			get { return _Extensions; }
		}
	}

	/// <summary>
	/// The location patterns of all versions of one format, under the format's name.
	/// </summary>
	public class FormatLocationPattern
	{
		private readonly string _FormatName;
		private readonly ICollection<LocationPattern> _LocationPatterns;

		public FormatLocationPattern(string formatName, ICollection<LocationPattern> locationPatterns)
		{
			_FormatName = formatName;
			_LocationPatterns = locationPatterns;
		}

		public string FormatName
		{
			get { return _FormatName; }
		}

		public ICollection<LocationPattern> LocationPatterns
		{
			get { return _LocationPatterns; }
		}
	}

	/// <summary>
	/// Matching of location URLs against location templates, and file dialog filters built from
	/// templates and extensions.
	/// </summary>
	/// <remarks>
	/// In a template "**/" stands for any number of directories (none included), "**" for any
	/// characters, "*" for any characters but '/'. A template whose last segment is the file
	/// wildcard "*.*" matches a file with one of the given extensions (any file when no extension
	/// is given). Matching ignores case.
	/// </remarks>
	public static class LocationServices
	{
		private const string _FileWildcard = "*.*";
		private const string _AllSupportedTypes = "All supported types";

		/// <summary>
		/// Escapes a literal for use in a regular expression.
		/// </summary>
		public static string RegexEscape(string s)
		{
			return Regex.Escape(s);
		}

		private static string LastSegment(string pattern)
		{
			return pattern.Substring(pattern.LastIndexOf('/') + 1);
		}

		private static string GlobToRegex(string glob)
		{
			StringBuilder regex = new StringBuilder();
			for (int i = 0; i < glob.Length; i++)
			{
				if (string.CompareOrdinal(glob, i, "**/", 0, 3) == 0)
				{
					regex.Append("(.*/)?");
					i += 2;
				}
				else if (string.CompareOrdinal(glob, i, "**", 0, 2) == 0)
				{
					regex.Append(".*");
					i += 1;
				}
				else if (glob[i] == '*')
				{
					regex.Append("[^/]*");
				}
				else
				{
					regex.Append(RegexEscape(glob[i].ToString()));
				}
			}
			return regex.ToString();
		}

		/// <summary>
		/// Whether a location URL matches a location template and, for a template ending in the
		/// file wildcard "*.*", one of the extensions.
		/// </summary>
		public static bool IsLocationMatch(string url, string pattern, ICollection<string> extensions)
		{
			string regex;
			if (LastSegment(pattern) == _FileWildcard && extensions != null && extensions.Count > 0)
			{
				List<string> escaped = new List<string>();
				foreach (string extension in extensions)
				{
					escaped.Add(RegexEscape(extension.TrimStart('.')));
				}
				regex = GlobToRegex(pattern.Substring(0, pattern.Length - _FileWildcard.Length))
					+ @"[^/]*\.(" + string.Join("|", escaped.ToArray()) + ")";
			}
			else
			{
				regex = GlobToRegex(pattern);
			}
			return Regex.IsMatch(url, "^" + regex + "$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
		}

		/// <summary>
		/// Whether the template's file part is a wildcard without an extension ("*").
		/// </summary>
		public static bool ContainsFileWithNoExtensionWildcard(string pattern)
		{
			return LastSegment(pattern) == "*";
		}

		/// <summary>
		/// The file name patterns ("*.scod") of location patterns, without repeats.
		/// </summary>
		private static List<string> FilePatterns(IEnumerable<LocationPattern> patterns)
		{
			List<string> result = new List<string>();
			foreach (LocationPattern pattern in patterns)
			{
				foreach (string template in pattern.LocationTemplates)
				{
					string file = LastSegment(template);
					if (file == _FileWildcard && pattern.Extensions != null && pattern.Extensions.Count > 0)
					{
						foreach (string extension in pattern.Extensions)
						{
							string filePattern = "*." + extension.TrimStart('.');
							if (!result.Contains(filePattern))
							{
								result.Add(filePattern);
							}
						}
					}
					else if (file.Length > 0 && !result.Contains(file))
					{
						result.Add(file);
					}
				}
			}
			return result;
		}

		private static string FilterEntry(string description, List<string> filePatterns)
		{
			string joined = string.Join(";", filePatterns.ToArray());
			return description + " (" + joined + ")|" + joined;
		}

		/// <summary>
		/// The file dialog filter entry of one format: "name (*.a;*.b)|*.a;*.b".
		/// </summary>
		public static string LocationPatternsToFileFilter(FormatLocationPattern format)
		{
			return FilterEntry(format.FormatName, FilePatterns(format.LocationPatterns));
		}

		/// <summary>
		/// One file dialog filter entry for all patterns, described by the format names.
		/// </summary>
		public static string AllSupportedTypesFileFilter(ICollection<string> formatTypes, ICollection<LocationPattern> patterns)
		{
			return FilterEntry(string.Join(", ", new List<string>(formatTypes).ToArray()), FilePatterns(patterns));
		}

		/// <summary>
		/// A file dialog filter with an entry for all supported types first, then one entry per
		/// format. No formats give an empty string.
		/// </summary>
		public static string AllSupportedTypesFileFilter(ICollection<FormatLocationPattern> formats)
		{
			if (formats.Count == 0)
			{
				return string.Empty;
			}
			List<LocationPattern> all = new List<LocationPattern>();
			List<string> entries = new List<string>();
			foreach (FormatLocationPattern format in formats)
			{
				all.AddRange(format.LocationPatterns);
				entries.Add(LocationPatternsToFileFilter(format));
			}
			entries.Insert(0, FilterEntry(_AllSupportedTypes, FilePatterns(all)));
			return string.Join("|", entries.ToArray());
		}
	}
}
