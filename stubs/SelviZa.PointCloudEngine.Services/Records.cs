// Stand-in for the record plumbing of the native point-cloud engine: reading the records of a
// property container, building record types, projecting records onto a type, and serving a
// sequence of records through the framework's remote uniform iterator, as the engine's
// containers and queries did.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Helpers shared by the stand-in services for reading, building and serving records.
	/// </summary>
	internal static class Records
	{
		/// <summary>
		/// Records fetched from a source iterator per call.
		/// </summary>
		private const int _BatchSize = 4096;

		/// <summary>
		/// Reads every record of a container, in order, with one pass over its properties.
		/// </summary>
		public static IEnumerable<NVPrimitiveNamedValuesEx> ReadAll(IRPropertyContainer container)
		{
			using (IVUniformIterator<NVPrimitiveNamedValuesEx> iterator = container.GetProperties())
			{
				while (iterator.HasNext)
				{
					IList<NVPrimitiveNamedValuesEx> batch = iterator.GetMultiNext(_BatchSize);
					foreach (NVPrimitiveNamedValuesEx record in batch)
					{
						yield return record;
					}
					// A short batch is the last one; asking again would read past the end.
					if (batch.Count < _BatchSize)
					{
						yield break;
					}
				}
			}
		}

		/// <summary>
		/// Builds a record type holding the given fields in the given order, each once.
		/// </summary>
		public static TypeInfo CreateType(IEnumerable<FieldDescription> fields)
		{
			TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			foreach (FieldDescription field in fields)
			{
				if (type.GetIndexOfName(field.Name) < 0)
				{
					type.AddField(field);
				}
			}
			return type;
		}

		/// <summary>
		/// Builds a record of <paramref name="type"/> whose fields take the values of the fields of
		/// the same name in the sources, the first source holding a field winning; fields no source
		/// holds keep their default values.
		/// </summary>
		public static NVPrimitiveNamedValuesEx Project(TypeInfo type, params NVPrimitiveNamedValues[] sources)
		{
			NVPrimitiveNamedValuesEx result = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(type);
			IList<FieldDescription> fields = type.Fields;
			for (int i = 0; i < fields.Count; i++)
			{
				foreach (NVPrimitiveNamedValues source in sources)
				{
					if (source != null && source.HasNamedField(fields[i].Name))
					{
						result.SetValueByIndex(i, Copy(source.GetValueByName(fields[i].Name)));
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Copies a field value, so records never share a tuple instance.
		/// </summary>
		public static object Copy(object value)
		{
			ICloneable cloneable = value as ICloneable;
			return cloneable != null && !(value is string) ? cloneable.Clone() : value;
		}

		/// <summary>
		/// Reads the 3D location of a record.
		/// </summary>
		public static NVDouble3D Location(NVPrimitiveNamedValues record)
		{
			return (NVDouble3D)record.GetValueByName(WellKnownFields.Location3DProperty.Name);
		}

		/// <summary>
		/// The packed bytes of a record, in the layout of its type.
		/// </summary>
		public static byte[] ToBytes(NVPrimitiveNamedValues record)
		{
			byte[] bytes = new byte[record.TypeInfo.GetBytePackingSize()];
			using (PrimitiveNamedValuesSerializer serializer = new PrimitiveNamedValuesSerializer(bytes))
			{
				record.Serialize(serializer);
			}
			return bytes;
		}

		/// <summary>
		/// Metadata holding the implementation type that the policies match services against, and
		/// the record count.
		/// </summary>
		public static NVElementaryNamedValuesEx Metadata(NVImplementationIdentifier implementation, long recordCount)
		{
			NVElementaryNamedValuesEx metadata = new NVElementaryNamedValuesEx();
			metadata.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.ImplementationTypeMetadata, implementation);
			metadata.AddField((Identifier)"Standard.Metadata.RecordCount", recordCount);
			return metadata;
		}

		/// <summary>
		/// An implementation identifier of version 1.0.0.0.
		/// </summary>
		public static NVImplementationIdentifier Implementation(string name)
		{
			NVImplementationIdentifier implementation = new NVImplementationIdentifier();
			implementation.ImplementationTypeName = new Identifier(name);
			implementation.ImplementationVersion = new Identifier("1.0.0.0");
			return implementation;
		}

		/// <summary>
		/// A progress monitor that has already finished with the given result.
		/// </summary>
		public static IVProgressMonitor Done(object result)
		{
			BasicRemoteProgressMonitor monitor = new BasicRemoteProgressMonitor();
			monitor.SetDone(result);
			return new LocalProgressMonitor(monitor);
		}

		/// <summary>
		/// An iterator over a sequence of records of one type, as a property container or a query
		/// hands it out.
		/// </summary>
		public static IVUniformIterator<NVPrimitiveNamedValuesEx> Iterate(TypeInfo type, IEnumerable<NVPrimitiveNamedValuesEx> records)
		{
			return new LocalUniformIterator<NVPrimitiveNamedValuesEx>(type, new RecordIterator(records));
		}

		/// <summary>
		/// Serves a sequence of records, produced lazily, to a local uniform iterator.
		/// </summary>
		private sealed class RecordIterator : MarshalByRefObject, IRemoteUniformIterator
		{
			private readonly IEnumerator<NVPrimitiveNamedValuesEx> _Records;
			private NVPrimitiveNamedValuesEx _Next;
			private bool _HasNext;
			private bool _IsClosed;

			public RecordIterator(IEnumerable<NVPrimitiveNamedValuesEx> records)
			{
				_Records = records.GetEnumerator();
				Advance();
			}

			private void Advance()
			{
				_HasNext = _Records.MoveNext();
				_Next = _HasNext ? _Records.Current : null;
			}

			private NVPrimitiveNamedValuesEx Take()
			{
				if (_IsClosed)
				{
					throw new ObjectDisposedException("RecordIterator");
				}
				NVPrimitiveNamedValuesEx record = _Next;
				Advance();
				return record;
			}

			public bool HasNext
			{
				get { return !_IsClosed && _HasNext; }
			}

			public object GetNext()
			{
				if (!HasNext)
				{
					throw new IteratorOutOfRangeException("The iterator has gone past the end of the records.");
				}
				return Take();
			}

			public IEnumerable GetMultiNext(int count)
			{
				List<NVPrimitiveNamedValuesEx> result = new List<NVPrimitiveNamedValuesEx>();
				while (result.Count < count && HasNext)
				{
					result.Add(Take());
				}
				return result;
			}

			public byte[] GetNextBytes(int count)
			{
				using (MemoryStream stream = new MemoryStream())
				{
					using (PrimitiveNamedValuesSerializer serializer = new PrimitiveNamedValuesSerializer(stream))
					{
						for (int i = 0; i < count && HasNext; i++)
						{
							Take().Serialize(serializer);
						}
						serializer.Flush();
						return stream.ToArray();
					}
				}
			}

			public int FillNext(IUniformValuesListBase blanksToFill)
			{
				IList<NVPrimitiveNamedValuesEx> blanks = (IList<NVPrimitiveNamedValuesEx>)blanksToFill;
				int filled = 0;
				while (filled < blanks.Count && HasNext)
				{
					using (PrimitiveNamedValuesDeserializer deserializer = new PrimitiveNamedValuesDeserializer(ToBytes(Take())))
					{
						blanks[filled].Deserialize(deserializer);
					}
					filled++;
				}
				return filled;
			}

			public void Close()
			{
				if (!_IsClosed)
				{
					_IsClosed = true;
					_Records.Dispose();
				}
			}
		}
	}
}
