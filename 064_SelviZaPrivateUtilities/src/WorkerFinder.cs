using System;
using System.Configuration;
using System.Reflection;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// Creates the worker object that a configuration section names, or a default worker.
	/// </summary>
	/// <remarks>
	/// The configuration property is a string property of a configuration section class holding
	/// an assembly-qualified type name, e.g. the "propertyUtilityWorker" attribute of the section
	/// "SelviZa.ApiFramework/settings". When the application configuration has no such section or
	/// leaves the attribute empty, the default type is created. The type needs a parameterless
	/// constructor (public or not).
	/// </remarks>
	public static class WorkerFinder
	{
		/// <summary>The section that holds the framework's workers.</summary>
		private const string DefaultSectionPath = "SelviZa.ApiFramework/settings";

		/// <summary>
		/// Creates the worker named by <paramref name="configProperty"/> in the section
		/// "SelviZa.ApiFramework/settings", else an instance of <paramref name="defaultType"/>.
		/// </summary>
		public static object GetWorker(PropertyInfo configProperty, Type defaultType)
		{
			return GetWorker(configProperty, DefaultSectionPath, defaultType);
		}

		/// <summary>
		/// Creates the worker named by <paramref name="configProperty"/> in the section at
		/// <paramref name="sectionPath"/>, else an instance of <paramref name="defaultType"/>.
		/// </summary>
		public static object GetWorker(PropertyInfo configProperty, string sectionPath, Type defaultType)
		{
			Type workerType = defaultType;
			if (configProperty != null)
			{
				object section = ConfigurationManager.GetSection(sectionPath);
				if (section != null && configProperty.DeclaringType.IsInstanceOfType(section))
				{
					string typeName = configProperty.GetValue(section, null) as string;
					if (!string.IsNullOrEmpty(typeName))
					{
						workerType = Type.GetType(typeName, true);
					}
				}
			}
			return Activator.CreateInstance(workerType, true);
		}
	}
}
