/*
 * Holds a line built from a list of vertex records plus a closed flag, as a named-values object
 * reached by name, by index or through typed accessors. Index 0 is the vertex list and index 1 is
 * the flag; any other index is passed to the base class. The name-to-index table is built once
 * from the type info and shared by all instances. Clone gives the copy its own cloned vertex list,
 * and the SerializationInfo methods store both fields under their names.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;

namespace SelviZa.PointCloudEngine.TopoExt {
	[TypeInfoAttribute("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.TopoExt.VertexLine", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[Serializable()]
	[System.Reflection.ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
	public class NVVertexLine : NVElementaryNamedValues {
		
		/// <summary>
		/// Type info for this class; the default constructor passes a clone of it to the base.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		
		/// <summary>
		/// Name-to-index table shared by every instance; it follows the field order of the default
		/// type info, not of any type info given to a constructor.
		/// </summary>
		private static readonly Hashtable _Indexes;
		
		private IUniformValuesList<NVPrimitiveNamedValuesEx> _Vertexes;
		
		private Boolean _IsClosed;
		
		/// <summary>
		/// Fills the table in field order, so each name maps to its position in
		/// _DefaultTypeInfo.Fields.
		/// </summary>
		static NVVertexLine() {
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVVertexLine));
			_Indexes = new Hashtable();
			for (int index = 0; index < _DefaultTypeInfo.Fields.Count; index++) {
				
				_Indexes[_DefaultTypeInfo.Fields[index].Name] = index;
				
			}
		}
		
		protected override Hashtable Indexes {
			get {
				return _Indexes;
			}
		}
		
		public NVVertexLine() : 
				this((TypeInfo)_DefaultTypeInfo.Clone(), false) {
		}
		
		public NVVertexLine(TypeInfo typeInfo) : 
				this(typeInfo, false) {
		}
		
		protected NVVertexLine(TypeInfo typeInfo, Boolean fromSubclass) : 
				base(typeInfo, true) {
		}
		
		/// <summary>
		/// The positions 0 and 1 in the two FieldAttribute declarations are the case labels that
		/// every index switch in this class uses.
		/// </summary>
		[FieldAttribute("Vertexes", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx >", false)]
		public IUniformValuesList<NVPrimitiveNamedValuesEx> Vertexes {
			get {
				return this._Vertexes;
			}
			set {
				this._Vertexes = value;
			}
		}
		
		[FieldAttribute("IsClosed", 1, ":boolean", false)]
		public Boolean IsClosed {
			get {
				return this._IsClosed;
			}
			set {
				this._IsClosed = value;
			}
		}
		
		/// <summary>
		/// Boxes IsClosed for index 1; indices other than 0 and 1 go to the base class.
		/// </summary>
		public override object GetValueByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					return this.Vertexes;
				case 1:
					return this.IsClosed;
				default:
					return base.GetValueByIndex(index);
			}
		}
		
		public override void SetValueByIndex(int index, object value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					// The cast accepts null, but a non-null value of any other type throws
					// InvalidCastException.
					this.Vertexes = ((IUniformValuesList<NVPrimitiveNamedValuesEx>)(value));
					break;
				case 1:
					// The flag is set through SetPrimitiveByIndex rather than by a direct cast.
					this.SetPrimitiveByIndex(index, value);
					break;
				default:
					base.SetValueByIndex(index, value);
					break;
			}
		}
		
		/// <summary>
		/// The flag can be read only as a boolean or as an object, and the list only as an object;
		/// every other typed getter throws NoSuchValue for both indices.
		/// </summary>
		public override Boolean GetBooleanByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					return this.IsClosed;
				default:
					return base.GetBooleanByIndex(index);
			}
		}
		
		/// <summary>
		/// Index 0 rejects booleans with InvalidCast; index 1 is the only place a typed setter
		/// stores a value.
		/// </summary>
		public override void SetBooleanByIndex(int index, Boolean value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					this.IsClosed = value;
					break;
				default:
					base.SetBooleanByIndex(index, value);
					break;
			}
		}
		
		/// <summary>
		/// Neither field is a char, so both indices throw; the byte and numeric accessors that
		/// follow work the same way.
		/// </summary>
		public override Char GetCharByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetCharByIndex(index);
			}
		}
		
		public override void SetCharByIndex(int index, Char value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetCharByIndex(index, value);
					break;
			}
		}
		
		public override byte GetByteByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetByteByIndex(index);
			}
		}
		
		public override void SetByteByIndex(int index, byte value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetByteByIndex(index, value);
					break;
			}
		}
		
		public override short GetShortByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetShortByIndex(index);
			}
		}
		
		public override void SetShortByIndex(int index, short value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetShortByIndex(index, value);
					break;
			}
		}
		
		public override int GetIntByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetIntByIndex(index);
			}
		}
		
		public override void SetIntByIndex(int index, int value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetIntByIndex(index, value);
					break;
			}
		}
		
		public override long GetLongByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetLongByIndex(index);
			}
		}
		
		public override void SetLongByIndex(int index, long value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetLongByIndex(index, value);
					break;
			}
		}
		
		public override float GetFloatByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetFloatByIndex(index);
			}
		}
		
		public override void SetFloatByIndex(int index, float value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetFloatByIndex(index, value);
					break;
			}
		}
		
		public override double GetDoubleByIndex(int index) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.NoSuchValue();
				case 1:
					throw NVNamedValues.NoSuchValue();
				default:
					return base.GetDoubleByIndex(index);
			}
		}
		
		public override void SetDoubleByIndex(int index, double value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetDoubleByIndex(index, value);
					break;
			}
		}
		
		/// <summary>
		/// Enum values fit neither field, so both indices throw InvalidCast.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			System.Int32 tmpIndex = index;
			switch (tmpIndex) {
				case 0:
					throw NVNamedValues.InvalidCast();
				case 1:
					throw NVNamedValues.InvalidCast();
				default:
					base.SetApiEnumByIndex(index, value);
					break;
			}
		}
		
		public override object Clone() {
			NVVertexLine result = ((NVVertexLine)(base.Clone()));
			// Gives the clone the list returned by ObjectUtilities.Clone instead of the original
			// reference; a null list stays null.
			result._Vertexes = (this._Vertexes != null ? ((IUniformValuesList<NVPrimitiveNamedValuesEx>)(SelviZa.ApiFramework.Core.ObjectUtilities.Clone(this._Vertexes))) : null);
			return result;
		}
		
		/// <summary>
		/// Stores both fields under the names Vertexes and IsClosed, which DeserializeFields reads
		/// back, so the names on both sides must match.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) {
			base.SerializeFields(info, context);
			info.AddValue("Vertexes", this._Vertexes);
			info.AddValue("IsClosed", this._IsClosed);
		}
		
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
			base.DeserializeFields(info, context);
			this._Vertexes =
                ((IUniformValuesList<NVPrimitiveNamedValuesEx>)(info.GetValue("Vertexes", typeof(IUniformValuesList<NVPrimitiveNamedValuesEx>))));
			// SerializationInfo.GetBoolean throws when the name is absent, so data written without
			// IsClosed fails here.
			this._IsClosed = info.GetBoolean("IsClosed");
		}
	}
}
