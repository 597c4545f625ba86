using System.Collections.Generic;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties.Utilities
{
	/// <summary>
	/// The location templates (such as "file:///**/*.*") and file extensions of one supported
	/// format version.
	/// </summary>
	public class LocationTemplatesAndExtensions
	{
		private readonly ICollection<Identifier> _LocationTemplates;
		private readonly ICollection<Identifier> _Extensions;

		public LocationTemplatesAndExtensions(ICollection<Identifier> locationTemplates, ICollection<Identifier> extensions)
		{
			_LocationTemplates = locationTemplates;
			_Extensions = extensions;
		}
	}
}
