// Stand-in for the native point-cloud engine's query factory service (IRQueryFactory) and its
// queries (IRQuery): a query reads its target container's records in one linear pass, keeps those
// that pass its filter, stops at the record limit of its constraints and yields the result fields.
using System;
using System.Collections.Generic;
using System.Configuration;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Services;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Creates queries over any container that carries an implementation type.
	/// </summary>
	public class QueryFactory : MarshalByRefObject, IRQueryFactory
	{
		private readonly NVQueryFactoryDescription _Description;

		public QueryFactory(Identifier uniqueId, ConfigurationElement configuration)
		{
			_Description = new NVQueryFactoryDescription();
			_Description.UniqueId = uniqueId;
			_Description.Description = "In-memory query factory";
			_Description.Implementation = Records.Implementation("SelviZa.PointCloudEngine.Services.Query");
			_Description.SupportedContainers = new List<NVImplementationType>();
			_Description.SupportedContainers.Add(Descriptions.AnyImplementation());
		}

		public NVRemotableServiceDescription RemotableServiceDescription
		{
			get { return (NVRemotableServiceDescription)_Description.Clone(); }
		}

		public IRQuery CreateQuery(IRPropertyContainer target)
		{
			return new Query(target);
		}
	}

	/// <summary>
	/// A query over the records of one container.
	/// </summary>
	public class Query : MarshalByRefObject, IRQuery
	{
		private readonly IRPropertyContainer _Target;
		private NVFilter _Filter;
		private NVFilter _HintFilter;
		private NVElementaryNamedValues _Constraints;
		private TypeInfo _ResultType;

		public Query(IRPropertyContainer target)
		{
			_Target = target;
			// Until result fields are set, a query yields every field of its target.
			_ResultType = Records.CreateType(target.PropertyType.Fields);
		}

		public NVFilter Filter
		{
			get { return _Filter; }
		}

		public NVFilter HintFilter
		{
			get { return _HintFilter; }
		}

		public IRPropertyContainer QueryTarget
		{
			get { return _Target; }
		}

		public TypeInfo ResultPropertyTypeInfo
		{
			get { return (TypeInfo)_ResultType.Clone(); }
		}

		public NVElementaryNamedValues Constraints
		{
			get { return _Constraints; }
		}

		public void SetFilter(NVFilter filter)
		{
			_Filter = filter;
		}

		public void SetConstraints(NVElementaryNamedValues constraints)
		{
			_Constraints = constraints;
		}

		public void SetResultPropertyFields(IList<FieldDescription> propertyFields)
		{
			_ResultType = Records.CreateType(propertyFields);
		}

		/// <summary>
		/// A hint filter only suggests which records to prefer, so a linear pass ignores it.
		/// </summary>
		public void SetHintFilter(NVFilter filter)
		{
			_HintFilter = filter;
		}

		/// <summary>
		/// The most records the query yields; zero or less for no limit.
		/// </summary>
		private long RecordLimit
		{
			get
			{
				return _Constraints == null ? -1L
					: _Constraints.GetLongByName((Identifier)SelviZa.ApiFramework.Properties.WellKnownFields.RecordLimitQueryConstraintName, -1L);
			}
		}

		public NVRunningQuery Execute()
		{
			NVRunningQuery running = new NVRunningQuery();
			running.Iterator = Records.Iterate((TypeInfo)_ResultType.Clone(),
				Run(_Target, RecordFilter.Compile(_Filter), _ResultType, RecordLimit));
			running.Monitor = Records.Done(null);
			return running;
		}

		/// <summary>
		/// The records of the source that pass the test, projected onto the result type, up to the
		/// limit.
		/// </summary>
		internal static IEnumerable<NVPrimitiveNamedValuesEx> Run(IRPropertyContainer source, RecordTest test, TypeInfo resultType, long limit)
		{
			long count = 0;
			foreach (NVPrimitiveNamedValuesEx record in Records.ReadAll(source))
			{
				if (limit > 0 && count >= limit)
				{
					yield break;
				}
				if (test(record))
				{
					count++;
					yield return Records.Project(resultType, record);
				}
			}
		}

		public object Clone()
		{
			Query clone = new Query(_Target);
			clone._Filter = _Filter;
			clone._HintFilter = _HintFilter;
			clone._Constraints = _Constraints;
			clone._ResultType = (TypeInfo)_ResultType.Clone();
			return clone;
		}

		/// <summary>
		/// The target belongs to the caller and stays open.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
