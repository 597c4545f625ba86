/*
 * Turns a sequence of identifiers into a new list of their escaped string forms, keeping the input
 * order.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties.Utilities
{
	internal static class IdentifiersToStrings
	{
		internal static ICollection<string> StringListFrom(IEnumerable<Identifier> ids)
		{
			List<string> ret = new List<string>();
			
			foreach (Identifier id in ids)
			{
				ret.Add(id.EscapedForm);
			}

			return ret;
		}
		
	}
}
