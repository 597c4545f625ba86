using System;

using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Properties.Queries.Utilities
{
	/// <summary>
	/// EchoFilterBuilder returns an NV filter used to create it. Is just a wrapper around an NVFilter structure.
	/// </summary>
	public class EchoFilterBuilder : IFilterBuilder
	{
		private NVFilter _Filter;

		/// <summary>Constructor.</summary>
		/// <param name="filter">The filter.</param>
		/// <exception cref="ArgumentNullException">Thrown when the filter argument is null.</exception>
		public EchoFilterBuilder(NVFilter filter)
		{
			if (filter == null)
			{
				// Rejecting null here means Equals and GetHashCode can dereference _Filter without
				// a check.
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("filter");
			}
			_Filter = filter;
		}

		/// <see cref="IFilterBuilder.ToNVFilter"/>
		public NVFilter ToNVFilter()
		{
			// This returns the same instance the builder was given, not a copy, so changes made by
			// the caller show up in every later call.
			return _Filter;
		}

		/// <summary>
		/// Compares two instances for equality.
		/// </summary>
		/// <param name="obj">The other instance to compare</param>
		/// <returns>True when both instances are equal, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (Object.ReferenceEquals(this, obj))
				return true;

			EchoFilterBuilder other = obj as EchoFilterBuilder;
			if (other == null)
				return false;

			// Two builders are equal when their filters are equal under the filter's own Equals,
			// not only when they hold the same instance.
			return _Filter.Equals(other._Filter);
		}

		/// <summary>Returns a hash code for this instance.</summary>
		/// <returns>A hash code for this object, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			return _Filter.GetHashCode();
		}
	}
}
