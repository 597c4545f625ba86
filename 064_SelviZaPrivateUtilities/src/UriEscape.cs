using System;
using System.Text;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Percent-escaping of identifier strings. Letters, digits, the path separator '/' and the
	/// URI characters "-_~.!$&amp;'()+,;=*:@" stay as they are; every other character is written
	/// as the %XX escapes of its UTF-8 bytes.
	/// </summary>
	public static class UriEscape
	{
		/// <summary>
		/// What <see cref="Scan"/> found in a string.
		/// </summary>
		public struct ScanResult
		{
			/// <summary>The string holds a character that must be escaped (a '%' that starts no escape included).</summary>
			public bool NeedsEscapes;
			/// <summary>The string holds at least one well-formed %XX escape.</summary>
			public bool HasEscapes;
		}

		private static bool IsHex(char c)
		{
			return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
		}

		private static bool IsEscape(string s, int index)
		{
			return s[index] == '%' && index + 2 < s.Length && IsHex(s[index + 1]) && IsHex(s[index + 2]);
		}

		/// <summary>
		/// Whether a character may stand unescaped in the escaped form.
		/// </summary>
		private static bool IsAllowed(char c)
		{
			return (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')
				|| "-_~.!$&'()+,;=*:@/".IndexOf(c) >= 0;
		}

		/// <summary>
		/// Finds out whether a string needs escapes and whether it already holds escapes.
		/// </summary>
		public static ScanResult Scan(string s)
		{
			ScanResult result = new ScanResult();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (IsEscape(s, i))
				{
					result.HasEscapes = true;
					i += 2;
				}
				else if (!IsAllowed(c))
				{
					result.NeedsEscapes = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Escapes every character of a plain string that is not allowed unescaped, '%' included.
		/// </summary>
		public static string ConstructEscapedForm(string s)
		{
			StringBuilder builder = new StringBuilder(s.Length + 8);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (IsAllowed(c))
				{
					builder.Append(c);
					continue;
				}
				// A surrogate pair is encoded as one code point.
				int length = (char.IsHighSurrogate(c) && i + 1 < s.Length && char.IsLowSurrogate(s[i + 1])) ? 2 : 1;
				foreach (byte b in Encoding.UTF8.GetBytes(s.Substring(i, length)))
				{
					builder.Append('%').Append(b.ToString("X2"));
				}
				i += length - 1;
			}
			return builder.ToString();
		}

		/// <summary>
		/// Decodes the %XX escapes of an escaped string (UTF-8); other characters are kept.
		/// </summary>
		public static string ConstructStringForm(string s)
		{
			if (s.IndexOf('%') < 0)
			{
				return s;
			}
			StringBuilder builder = new StringBuilder(s.Length);
			byte[] bytes = new byte[s.Length];
			int i = 0;
			while (i < s.Length)
			{
				int count = 0;
				while (i < s.Length && IsEscape(s, i))
				{
					bytes[count++] = Convert.ToByte(s.Substring(i + 1, 2), 16);
					i += 3;
				}
				if (count > 0)
				{
					builder.Append(Encoding.UTF8.GetString(bytes, 0, count));
				}
				else
				{
					builder.Append(s[i]);
					i++;
				}
			}
			return builder.ToString();
		}
	}
}
