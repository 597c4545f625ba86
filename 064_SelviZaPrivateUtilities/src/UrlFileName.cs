using System;
using System.IO;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Conversions between file names and location URLs ("file:///abs/path", "file:///C:/dir/name",
	/// "file://server/share/name", "mem:///name", "tcp://host:port/service/name").
	/// </summary>
	/// <remarks>
	/// File names are plain strings; URLs may hold %XX escapes, which are decoded on the way back
	/// to a file name. A string is a URL when it starts with a scheme of two or more characters
	/// and a colon, so a drive letter such as "C:" is not taken for a scheme.
	/// </remarks>
	public static class UrlFileName
	{
		private const string _FileScheme = "file";
		private const string _MemScheme = "mem";
		private const string _LocalHost = "localhost";

		private static bool IsUrl(string s)
		{
			int colon = s.IndexOf(':');
			if (colon < 2 || !char.IsLetter(s[0]))
			{
				return false;
			}
			for (int i = 1; i < colon; i++)
			{
				char c = s[i];
				if (!char.IsLetterOrDigit(c) && c != '+' && c != '-' && c != '.')
				{
					return false;
				}
			}
			return true;
		}

		private static bool HasScheme(string url, string scheme)
		{
			return url.Length > scheme.Length && url[scheme.Length] == ':'
				&& url.StartsWith(scheme, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Splits a URL into its host (empty when there is no authority) and its still escaped path.
		/// </summary>
		private static string SplitUrl(string url, out string host)
		{
			int start = url.IndexOf(':') + 1;
			if (string.CompareOrdinal(url, start, "//", 0, 2) == 0)
			{
				int slash = url.IndexOf('/', start + 2);
				if (slash < 0)
				{
					slash = url.Length;
				}
				host = url.Substring(start + 2, slash - start - 2);
				return url.Substring(slash);
			}
			host = string.Empty;
			return url.Substring(start);
		}

		private static bool IsLocalHost(string host)
		{
			return host.Length == 0 || host.Equals(_LocalHost, StringComparison.OrdinalIgnoreCase);
		}

		private static bool IsLocalUrl(string url, string scheme)
		{
			if (!HasScheme(url, scheme))
			{
				return false;
			}
			string host;
			SplitUrl(url, out host);
			return IsLocalHost(host);
		}

		/// <summary>Whether the string is a "file:" URL.</summary>
		public static bool IsFileUrl(string url)
		{
			return HasScheme(url, _FileScheme);
		}

		/// <summary>Whether the string is a "file:" URL of this machine (no host or "localhost").</summary>
		public static bool IsLocalFileUrl(string url)
		{
			return IsLocalUrl(url, _FileScheme);
		}

		/// <summary>Whether the string is a "mem:" URL of this machine (no host or "localhost").</summary>
		public static bool IsLocalMemUrl(string url)
		{
			return IsLocalUrl(url, _MemScheme);
		}

		/// <summary>Whether the string is a file name rather than a URL.</summary>
		public static bool IsLocalFile(string name)
		{
			return !IsUrl(name);
		}

		/// <summary>
		/// Makes the absolute "file:" URL of a file name; a string that is already a URL is returned
		/// unchanged. On Linux "/abs/path" gives "file:///abs/path", on Windows "C:\dir\name" gives
		/// "file:///C:/dir/name" and "\\server\share\name" gives "file://server/share/name".
		/// </summary>
		public static string FileNameToAbsoluteUrl(string fileName)
		{
			if (IsUrl(fileName))
			{
				return fileName;
			}
			string path = Path.GetFullPath(fileName);
			if (Path.DirectorySeparatorChar != '/')
			{
				path = path.Replace(Path.DirectorySeparatorChar, '/');
			}
			if (path.StartsWith("//"))
			{
				return _FileScheme + ":" + path;
			}
			if (!path.StartsWith("/"))
			{
				path = "/" + path;
			}
			return _FileScheme + "://" + path;
		}

		/// <summary>
		/// The decoded path of a URL in the form of a file name of this system; a host other than
		/// this machine is kept as "//host" in front (a UNC name on Windows). A string that is no
		/// URL is returned unchanged.
		/// </summary>
		public static string UrlToFileName(string url)
		{
			if (!IsUrl(url))
			{
				return url;
			}
			string host;
			string path = UriEscape.ConstructStringForm(SplitUrl(url, out host));
			if (!IsLocalHost(host))
			{
				path = "//" + host + path;
			}
			else if (Path.DirectorySeparatorChar == '\\' && path.Length >= 3 && path[0] == '/' && char.IsLetter(path[1]) && path[2] == ':')
			{
				// "/C:/dir" is the drive path "C:/dir".
				path = path.Substring(1);
			}
			return (Path.DirectorySeparatorChar == '/') ? path : path.Replace('/', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// The absolute file name of a "file:" URL, or of a file name.
		/// </summary>
		public static string UrlToAbsoluteFileName(string url)
		{
			return Path.GetFullPath(UrlToFileName(url));
		}

		/// <summary>
		/// The absolute file name of a "file:" URL.
		/// </summary>
		public static string FileUrlToAbsoluteFileName(string url)
		{
			return Path.GetFullPath(UrlToFileName(url));
		}

		/// <summary>
		/// The absolute file name of a "file:" URL of this machine.
		/// </summary>
		public static string LocalFileUrlToAbsoluteFileName(string url)
		{
			return Path.GetFullPath(UrlToFileName(url));
		}

		/// <summary>
		/// The decoded path of a service URL ("tcp://host:port/service/name" gives "/service/name"),
		/// in the form of a file name of this system.
		/// </summary>
		public static string ServiceUrlToFileName(string url)
		{
			if (!IsUrl(url))
			{
				return url;
			}
			string host;
			string path = UriEscape.ConstructStringForm(SplitUrl(url, out host));
			return (Path.DirectorySeparatorChar == '/') ? path : path.Replace('/', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Puts this machine's name in as the host of a local URL: "file:///a.b" gives
		/// "file://MACHINE/a.b". Other URLs are returned unchanged.
		/// </summary>
		public static string LocalUrlToUrlWithHost(string url)
		{
			if (!IsUrl(url))
			{
				return url;
			}
			string host;
			string path = SplitUrl(url, out host);
			if (!IsLocalHost(host))
			{
				return url;
			}
			return url.Substring(0, url.IndexOf(':')) + "://" + Environment.MachineName + path;
		}
	}
}
