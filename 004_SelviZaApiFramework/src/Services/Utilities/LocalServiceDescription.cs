using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Services.Utilities
{
	/// <summary>
	/// Describes a local service. This is the default implementation of <see cref="ILocalServiceDescription"/>
	/// </summary>
	public class LocalServiceDescription : ILocalServiceDescription
	{

		/// <summary>
		/// All three fields are set only in the constructor and exposed read-only, so a description
		/// never changes after it is built.
		/// </summary>
		private Identifier _UniqueId;
		private string _Description;
		private ILocalImplementationIdentifier _Implementation;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalServiceDescription"/> class.
		/// </summary>
		/// <param name="unqiueId">The unqiue identifier.</param>
		/// <param name="description">The description.</param>
		/// <param name="implementation">The implementation.</param>
		public LocalServiceDescription(Identifier unqiueId, string description, ILocalImplementationIdentifier implementation)
		{
			// Arguments are stored as given, with no check; a null passed here comes back
			// unchanged from the matching property.
			_UniqueId = unqiueId;
			_Description = description;
			_Implementation = implementation;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalServiceDescription"/> class.
		/// </summary>
		/// <param name="unqiueId">The unqiue identifier of the service.</param>
		/// <param name="description">The description.</param>
		/// <param name="implementationTypeName">Name of the implementation type.</param>
		/// <param name="implementationVersion">The implementation version.</param>
		public LocalServiceDescription(Identifier unqiueId, string description, 
			Identifier implementationTypeName, Identifier implementationVersion)
			: 
			this(unqiueId, description, new LocalImplementationIdentifier(implementationTypeName,  implementationVersion))
		{			
		}

		/// <summary>
		/// Identifier of the service.
		/// </summary>
		public Identifier UniqueId
		{
			get { return _UniqueId; }
		}

		/// <summary>
		/// Description of the service.
		/// </summary>
		public string Description
		{
			get { return _Description; }
		}

		/// <summary>
		/// Identification of the implementation.
		/// </summary>
		public ILocalImplementationIdentifier Implementation
		{
			get { return _Implementation; }
		}
	}
}
