// Stand-in for the native PCI storage of the point-cloud engine (.pci point clouds and .pcit
// property files, 023 holds only their options and constants). The files use a plain layout of
// this stand-in's own:
//   string "SZPCI", int 1, string kind ("pci" or "pcit"), string master location ("" for none),
//   int n and n bytes of the binary-serialized record TypeInfo, long record count,
//   then the records packed one after another in the layout of that type.
// Strings are BinaryWriter strings; the record bytes are those of PrimitiveNamedValuesSerializer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Writes one PCI file record by record.
	/// </summary>
	internal sealed class PciFileWriter : IDisposable
	{
		private const string _Magic = "SZPCI";
		private const int _LayoutVersion = 1;

		private readonly string _Path;
		private readonly TypeInfo _Type;
		private FileStream _Stream;
		private PrimitiveNamedValuesSerializer _Serializer;
		private long _CountPosition;
		private long _Count;

		public PciFileWriter(string path, string kind, Identifier master, TypeInfo type)
		{
			_Path = path;
			_Type = type;
			_Stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
			// The header is written with a plain writer, since the record serializer takes only
			// primitive values.
			using (BinaryWriter header = new BinaryWriter(_Stream, System.Text.Encoding.UTF8, true))
			{
				header.Write(_Magic);
				header.Write(_LayoutVersion);
				header.Write(kind);
				header.Write(master == null ? "" : master.ToString());
				byte[] typeBytes;
				using (MemoryStream typeStream = new MemoryStream())
				{
					new BinaryFormatter().Serialize(typeStream, type);
					typeBytes = typeStream.ToArray();
				}
				header.Write(typeBytes.Length);
				header.Write(typeBytes);
				_CountPosition = _Stream.Position;
				header.Write(0L);
			}
			_Serializer = new PrimitiveNamedValuesSerializer(_Stream);
		}

		public TypeInfo Type
		{
			get { return _Type; }
		}

		/// <summary>
		/// Appends a record of the file's type.
		/// </summary>
		public void Add(NVPrimitiveNamedValues record)
		{
			record.Serialize(_Serializer);
			_Count++;
		}

		/// <summary>
		/// Writes the record count and closes the file.
		/// </summary>
		public void End()
		{
			_Serializer.Flush();
			_Stream.Position = _CountPosition;
			_Serializer.Write(_Count);
			_Serializer.Close();
			_Stream = null;
		}

		/// <summary>
		/// Closes and removes a file that was not ended.
		/// </summary>
		public void Dispose()
		{
			if (_Stream != null)
			{
				_Serializer.Close();
				_Stream = null;
				File.Delete(_Path);
			}
		}

		/// <summary>
		/// Writes a whole file.
		/// </summary>
		public static void Write(string path, string kind, Identifier master, TypeInfo type, IEnumerable<NVPrimitiveNamedValuesEx> records)
		{
			using (PciFileWriter writer = new PciFileWriter(path, kind, master, type))
			{
				foreach (NVPrimitiveNamedValuesEx record in records)
				{
					writer.Add(record);
				}
				writer.End();
			}
		}

		/// <summary>
		/// Checks the start of a file written by this writer.
		/// </summary>
		internal static bool IsPciFile(BinaryReader reader)
		{
			return reader.ReadString() == _Magic && reader.ReadInt32() == _LayoutVersion;
		}
	}

	/// <summary>
	/// The header of a PCI file and the reading of its records.
	/// </summary>
	internal sealed class PciFileHeader
	{
		public string Path;
		public string Kind;
		public Identifier Master;
		public TypeInfo Type;
		public long Count;
		public long DataOffset;

		public static PciFileHeader Read(string path)
		{
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.UTF8))
			{
				if (!PciFileWriter.IsPciFile(reader))
				{
					throw new SelviZa.ApiFramework.DataManagement.UnexpectedFormatException("The file " + path + " is not a PCI file of this layout.");
				}
				PciFileHeader header = new PciFileHeader();
				header.Path = path;
				header.Kind = reader.ReadString();
				string master = reader.ReadString();
				header.Master = master.Length == 0 ? null : new Identifier(master);
				byte[] typeBytes = reader.ReadBytes(reader.ReadInt32());
				using (MemoryStream typeStream = new MemoryStream(typeBytes))
				{
					header.Type = (TypeInfo)new BinaryFormatter().Deserialize(typeStream);
				}
				header.Count = reader.ReadInt64();
				header.DataOffset = stream.Position;
				return header;
			}
		}

		/// <summary>
		/// Reads the records, one stream per call.
		/// </summary>
		public IEnumerable<NVPrimitiveNamedValuesEx> ReadRecords()
		{
			using (FileStream stream = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read))
			using (PrimitiveNamedValuesDeserializer deserializer = new PrimitiveNamedValuesDeserializer(stream))
			{
				stream.Position = DataOffset;
				for (long i = 0; i < Count; i++)
				{
					NVPrimitiveNamedValuesEx record = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(Type);
					record.Deserialize(deserializer);
					yield return record;
				}
			}
		}
	}
}
