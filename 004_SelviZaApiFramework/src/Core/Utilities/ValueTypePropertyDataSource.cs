#region using

using System;

#endregion

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// Abstract base class for property data sources that deal only with primitive ValueTypes.
	/// Offers a lock free thread-safety model
	/// </summary>
	/// <typeparam name="T">The primitive ValueType that provides the data for the data source</typeparam>
	/// <remarks>
	/// All derived data sources guarantee lock free thread-safe reads
	/// </remarks>
	public abstract class ValueTypePropertyDataSource<T> : TypedPropertyDataSource<T, T[]> where T : struct
	{
		/// <summary>
		/// Creates a new ValueTypePropertyDataSource
		/// </summary>
		/// <remarks>
		/// Several overridable members are called from the constructor.
		/// Derived classes should place custom initialization code in the Initialize method override
		/// </remarks>
		protected ValueTypePropertyDataSource()
			: base()
		{
		}
	}
}
