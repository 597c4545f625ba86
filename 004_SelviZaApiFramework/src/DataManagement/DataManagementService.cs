using System;
using System.Collections.Generic;
using System.Configuration;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Base of a data management service created from its configuration by the remotable
	/// service factory; it describes itself from its unique id, implementation and describer.
	/// </summary>
	public abstract class DataManagementService : MarshalByRefObject, IRDataManagementService, IRRemotableService
	{
		private NVDataManagementServiceDescription _Description;

		/// <summary>
		/// Builds the service description from the given values.
		/// </summary>
		/// <param name="uniqueId">The unique id of this service instance</param>
		/// <param name="configuration">The configuration the service was created from</param>
		/// <param name="formats">The formats the service handles</param>
		/// <param name="implementationId">The implementation this service provides</param>
		/// <param name="describer">Gives the description text of the implementation</param>
		protected DataManagementService(Identifier uniqueId, ConfigurationElement configuration,
			ICollection<IGenericFormatDescription> formats, NVImplementationIdentifier implementationId,
			ImplementationDescriber describer)
		{
			_Description = new NVDataManagementServiceDescription();
			_Description.UniqueId = uniqueId;
			_Description.Implementation = implementationId;
			_Description.Description = describer();
		}

		/// <summary>
		/// Gets the description of this service instance.
		/// </summary>
		public NVRemotableServiceDescription RemotableServiceDescription
		{
			// A clone is returned so callers cannot alter this service's own description.
			get { return (NVRemotableServiceDescription)_Description.Clone(); }
		}
	}
}
