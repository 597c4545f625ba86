using SelviZa.ApiFramework.Properties.Queries;

namespace SelviZa.ApiFramework.Properties.Queries.Utilities
{
	/// <summary>
	/// Filter boolean negation class: a record matches when it does not match the given filter.
	/// </summary>
	public class FilterBooleanNegation : IFilterBuilder
	{
		private IFilterBuilder _Filter;

		/// <summary>
		/// Constructor of a FilterBooleanNegation of the given filter.
		/// </summary>
		/// <param name="filter">The filter to negate</param>
		public FilterBooleanNegation(IFilterBuilder filter)
		{
			_Filter = filter;
		}

		/// <summary>
		/// Converts a filter into a NVFilter
		/// </summary>
		/// <returns>New NVFilter</returns>
		public NVFilter ToNVFilter()
		{
			NVNotFilter filter = new NVNotFilter();
			filter.Filter = _Filter.ToNVFilter();
			return filter;
		}
	}
}
