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

		/// <summary>The location templates.</summary>
		public ICollection<Identifier> LocationTemplates
		{
			get { return _LocationTemplates; }
		}

		/// <summary>The file extensions, without the dot.</summary>
		public ICollection<Identifier> Extensions
		{
			get { return _Extensions; }
		}
	}
}
