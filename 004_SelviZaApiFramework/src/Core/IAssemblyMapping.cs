namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Maps the short name of an assembly to its strong name.
	/// </summary>
	public interface IAssemblyMapping
	{
		/// <summary>The short assembly name.</summary>
		string AssemblyName { get; }

		/// <summary>The strong assembly name to load instead.</summary>
		string StrongName { get; }
	}
}
