namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Named values that take new fields at run time through their AddField methods (the *Ex
	/// classes).
	/// </summary>
	public interface IDynamicNamedValues
	{
	}
}
