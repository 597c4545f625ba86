/*
 * Combines any number of filter builders into one compound filter marked as an intersection,
 * converting each builder when ToNVFilter is called.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties.Queries.Utilities
{
	/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='FilterBooleanIntersection']/summary/*"/>
	public class FilterBooleanIntersection : FilterListBase, IFilterBuilder
	{
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='FilterBooleanIntersection']/construtor[@name='FilterBooleanIntersection IFilterBuilderArray']/*"/>
		public FilterBooleanIntersection(params IFilterBuilder[] bounds) : base(bounds)
		{
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='FilterBooleanIntersection']/construtor[@name='FilterBooleanIntersection']/*"/>
		public FilterBooleanIntersection() : base()
		{
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='FilterBooleanIntersection']/function[@name='ToNVFilter']/*"/>
		public	NVFilter ToNVFilter()
		{
			NVCompoundFilter	filter		= new NVCompoundFilter();

			filter.IsIntersection = true;
			// The list comes from the collection builder for ICollection<NVFilter>, sized to the
			// builder count, and is filled in builder order. With no builders, the compound filter
			// gets an empty list.
			IList < NVFilter>	filters		= (IList < NVFilter>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVFilter>)), FilterBuilders.Count);
			foreach (IFilterBuilder builder in FilterBuilders)
			{
				filters.Add(builder.ToNVFilter());
			}
			filter.Filters = filters;

			return filter;
		}
	}
}
