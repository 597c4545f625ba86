using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.Mesh
{
	/// <summary>
	/// Local iterator over triangle strips delivered by a remote triangle strip iterator.
	/// </summary>
	[ValueTypeInterfaceTypeInfo(ClassPrefix = "com")]
	[Serializable]
	public class LocalTriangleStripIterator : LocalIteratorBase, IVTriangleStripIterator
	{
		// Runtime vs serialization
		[NonSerialized]
		private IRemoteTriangleStripIterator _RemoteStripIterator;
		/// <summary>
		/// These cached members are rebuilt from the remote and the iterated type in
		/// BuildInternals, both on construction and after deserialization.
		/// </summary>
		[NonSerialized]
		private NVTriangleStrip _Template;
		[NonSerialized]
		private NVPrimitiveNamedValuesEx _VertexTemplate;
		[NonSerialized]
		private NVTriangleIndexesEx _TriangleTemplate;
		[NonSerialized]
		private int _FirstVertexFieldSize;
		[NonSerialized]
		private int _FirstTriangleFieldSize;

		#region Construction
		/// <summary>
		/// Construction from harvester.
		/// </summary>
		/// <param name="iteratedType">The value type that is returned by the iterator.</param>
		/// <param name="remote">The remote iterator instance.</param>
		public LocalTriangleStripIterator(TypeInfo iteratedType, IRemoteTriangleStripIterator remote)
			: base(iteratedType, remote, true)
		{
			// The remote cast, templates and byte sizes must exist before GetNext or GetBytes can
			// run.
			BuildInternals();
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">The serialization information object.</param>
		/// <param name="context">The serialization context object.</param>
		public LocalTriangleStripIterator(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context, true)
		{
		}
		#endregion

		#region Other members

		/// <summary>
		/// Retrieve the remote's part of the iteration termination condition. This
		/// is tested in CheckDone().
		/// </summary>
		protected override bool RemoteHasNext
		{
			get
			{
				return _RemoteStripIterator.HasNext;
			}
		}
		/// <summary>
		/// See IVTriangleStripIterator.GetNext().
		/// </summary>
		/// <param name="triangleCount">See IVTriangleStripIterator.GetNext().</param>
		/// <returns>See IVTriangleStripIterator.GetNext().</returns>
		public NVTriangleStrip GetNext(int triangleCount)
		{
			CheckState();
			CheckDone();
			// Zero is rejected here, but StreamNext accepts it and returns empty arrays.
			if (triangleCount <= 0)
			{
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("triangleCount");
			}

			try
			{
				// The list holds one byte array per vertex field, followed by one per triangle
				// field, each packed with the field values one after another.
				IList<byte[]> tmpData = GetBytes(triangleCount);
				// Counts come from the length of the first array in each group divided by the
				// packing size of its first field. With 12-byte entries, a 120-byte array means 10
				// vertexes.
				int vertexCount = tmpData[0].Length / _FirstVertexFieldSize;
				int vertexFieldCount = _VertexTemplate.TypeInfo.Fields.Count;
				// The remote may return fewer triangles than requested, so the real count replaces
				// the requested one.
				triangleCount = tmpData[vertexFieldCount].Length / _FirstTriangleFieldSize;

				IList<PrimitiveNamedValuesDeserializer> arrays = new List<PrimitiveNamedValuesDeserializer>(tmpData.Count);
				for (int i = 0; i < tmpData.Count; i++)
				{
					arrays.Add(new PrimitiveNamedValuesDeserializer(tmpData[i]));
				}
				// Patch all the fields at once from the individual lists.

				NVTriangleStrip stripResult = (NVTriangleStrip)_Template.Clone();
				
				// Prepare lists to hold all the data.
				stripResult.Vertexes = (IUniformValuesList<NVPrimitiveNamedValuesEx>)ValueTypeCollectionBuilder.CreateCollection(IteratedType.Fields[0].Type, vertexCount);
				// Field 0 of the iterated type holds the vertex list and field 1 the triangle
				// list; BuildInternals relies on the same order.
				stripResult.Triangles = (IUniformValuesList<NVTriangleIndexesEx>)ValueTypeCollectionBuilder.CreateCollection(IteratedType.Fields[1].Type, triangleCount);

				for (int i = 0; i < vertexCount; i++)
				{
					NVPrimitiveNamedValuesEx tmpVertexValue = (NVPrimitiveNamedValuesEx)_VertexTemplate.Clone();
					for (int j = 0; j < tmpVertexValue.TypeInfo.Fields.Count; j++)
					{
						// Field j of each vertex is read from array j. Each deserializer moves
						// forward one value per call, so vertexes come out in stored order.
						tmpVertexValue.DeserializeByIndex(arrays[j], j);
					}
					stripResult.Vertexes.Add(tmpVertexValue);
				}

				for (int i = 0; i < triangleCount; i++)
				{
					NVTriangleIndexesEx tmpTriangleValue = (NVTriangleIndexesEx)_TriangleTemplate.Clone();
					for (int j = 0; j < tmpTriangleValue.TypeInfo.Fields.Count; j++)
					{
						// Triangle fields start after all the vertex fields in the list, hence the
						// vertexFieldCount offset.
						tmpTriangleValue.DeserializeByIndex(arrays[j + vertexFieldCount], j);
					}
					stripResult.Triangles.Add(tmpTriangleValue);
				}

				return stripResult;
			}
			catch
			{
				// Any failure while reading or decoding aborts the iteration before the exception
				// is passed on.
				Abort();
				throw;
			}
		}

		/// <summary>
		/// See IVTriangleStripIterator.StreamNext().
		/// </summary>
		/// <param name="triangleCount">See IVTriangleStripIterator.StreamNext().</param>
		/// <returns>See IVTriangleStripIterator.StreamNext().</returns>
		public IList<byte[]> StreamNext(int triangleCount)
		{
			CheckState();
			if (triangleCount < 0)
			{
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("triangleCount");
			}

			try 
			{ 
				return GetBytes(triangleCount);
			}
			catch
			{
				Abort();
				throw;
			}
		}

		/// <summary>
		/// Build the empty strip that is cloned for each result.
		/// </summary>
		private NVTriangleStrip BuildTemplate()
		{
			NVTriangleStrip result = (NVTriangleStrip)NamedValuesBuilder.CreateNamedValues(IteratedType);
			for (int i = 0; i < IteratedType.Fields.Count; i++)
			{
				result.SetValueByIndex(i, ValueTypeCollectionBuilder.CreateCollection(IteratedType.Fields[i].Type));
			}
			return result;
		}

		#region GetNext helpers

		/// <summary>
		/// Retrieve data from the remote straight to our arrays.
		/// </summary>
		/// <param name="triangleCount">How many triangles (at most) to retrieve.</param>
		/// <returns>The harvested data. Some elements may have zero elements if we are done.</returns>
		protected IList<byte[]> GetBytes(int triangleCount)
		{
			IList<byte[]> result;
			// Once the iteration is done, or when zero triangles are requested, empty arrays are
			// returned in the same layout without calling the remote.
			if ((State == IteratorState.Done) || (triangleCount == 0))
			{
				int bytesListCount = _VertexTemplate.TypeInfo.Fields.Count + _TriangleTemplate.TypeInfo.Fields.Count;
				result = new List<byte[]>();
				for (int i = 0; i < bytesListCount; i++)
				{
					result.Add(new byte[0]);
				}
				return result;
			}
			else
			{
				result = _RemoteStripIterator.GetNext(triangleCount);

				// A reply with fewer triangles than requested is taken as the end of the data and
				// marks the iterator done.
				int max = result[_VertexTemplate.TypeInfo.Fields.Count].Length / _FirstTriangleFieldSize;
				if (max < triangleCount)
				{
					SetStateDone();
				}

				return result;
			}
		}

		private void BuildInternals()
		{
			_RemoteStripIterator = (IRemoteTriangleStripIterator)Remote;
			_Template = BuildTemplate();
			// The vertex and triangle templates are built from the element types of the iterated
			// type's two list fields.
			_VertexTemplate = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(IteratedType.Fields[0].Type.Parameter);
			_TriangleTemplate = (NVTriangleIndexesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(IteratedType.Fields[1].Type.Parameter);
			_FirstVertexFieldSize = _VertexTemplate.TypeInfo.Fields[0].Type.GetBytePackingSize();
			_FirstTriangleFieldSize = _TriangleTemplate.TypeInfo.Fields[0].Type.GetBytePackingSize();
		}

		/// <summary>
		/// See System.Runtime.Serialization.IDeserializationCallback.OnDeserialization().
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		public override void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);
			BuildInternals();
		}
		#endregion
		#endregion
	}
}
