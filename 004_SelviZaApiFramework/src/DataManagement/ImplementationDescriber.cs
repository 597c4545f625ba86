namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Gives the human-readable description of a service implementation, as shown in its
	/// service description.
	/// </summary>
	public delegate string ImplementationDescriber();
}
