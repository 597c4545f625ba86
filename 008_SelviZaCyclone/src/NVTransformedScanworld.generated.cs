/*
 * Holds a named-values record with two fields, a scanworld reference and a transform, reachable
 * both through properties and by position index. The static constructor builds a name-to-index
 * table from the type's field metadata, and the base class reads it through Indexes. Index 0 maps
 * to Scanworld and index 1 to Transform in the object accessors; every primitive-typed accessor
 * rejects both indices and hands any other index to the base class. Clone copies the transform
 * itself, and serialization writes and reads both fields after the base fields.
 */
using System;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;

using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;
using SelviZa.Exceptions;

namespace SelviZa.Cyclone {
	[Serializable]
	[TypeInfo("SelviZa.Cyclone:com.SelviZa.Cyclone.TransformedScanworld", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVTransformedScanworld : NVNamedValues {
		/// <summary>
		/// Metadata is read once for the type and shared by all instances; the public parameterless
		/// constructor clones it, so changes to one instance's type info never reach the shared
		/// copy.
		/// </summary>
		static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Keys are field names and values are boxed ints taken from the metadata's field order; if
		/// two fields share a name, the later position overwrites the earlier.
		/// </summary>
		static readonly Hashtable _Indexes;
	
		static NVTransformedScanworld() {
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTransformedScanworld));
			_Indexes = new Hashtable();

			for(int iField = 0; iField < _DefaultTypeInfo.Fields.Count; ++iField)
				_Indexes[_DefaultTypeInfo.Fields[iField].Name] = iField;
		}
		
		/// <summary>
		/// Exposes the shared static table, so every instance resolves names to the same positions.
		/// </summary>
		protected override Hashtable Indexes { get { return _Indexes; } }
	
		public NVTransformedScanworld() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}
		public NVTransformedScanworld(TypeInfo typeInfo) : this(typeInfo, false) {}
		/// <summary>
		/// The fromSubclass flag is not passed on; the base constructor always receives true.
		/// </summary>
		protected NVTransformedScanworld(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {}
	
		IRScanworld _Scanworld;
		/// <summary>
		/// Position 0 here must agree with case 0 in every index switch below, or name lookup and
		/// indexed access would reach different fields.
		/// </summary>
		[Field("Scanworld", 0, "SelviZa.Cyclone:com.SelviZa.Cyclone.Scanworld", false)]
		public IRScanworld Scanworld {
			get { return _Scanworld; }
			set { _Scanworld = value; }
		}
		
		SelviZa.ApiFramework.Properties.NVTransform _Transform;
		[Field("Transform", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Transform >", true)]
		public SelviZa.ApiFramework.Properties.NVTransform Transform {
			get { return _Transform; }
			set { _Transform = value; }
		}
		
		/// <summary>
		/// Only the object accessors serve indices 0 and 1; indices beyond these fall to the base
		/// class, for example an inherited field or an error.
		/// </summary>
		public override object GetValueByIndex(int index) {
			switch(index) {
				case 0: return Scanworld;
				case 1: return Transform;
				default: return base.GetValueByIndex(index);
				}
			}
	
		public override void SetValueByIndex(int index, object value) {
			switch(index) {
				// A value of the wrong type throws InvalidCastException from the cast, while null
				// passes and clears the field.
				case 0: Scanworld = (IRScanworld)value; break;
				case 1: Transform = (SelviZa.ApiFramework.Properties.NVTransform)value; break;
				default: base.SetValueByIndex(index, value); break;
				}
			}

		/// <summary>
		/// Neither field is a bool, so reading either one as a bool throws NoSuchValue instead of
		/// converting.
		/// </summary>
		public override bool GetBooleanByIndex(int index) {
			switch(index) {
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				default: return base.GetBooleanByIndex(index);
				}
			}

		/// <summary>
		/// Typed setters throw InvalidCast, while the matching getters throw NoSuchValue, so
		/// callers see different errors for reads and writes.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetBooleanByIndex(index, value); break;
				}
			}

		public override char GetCharByIndex(int index) {
			switch(index) {
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				default: return base.GetCharByIndex(index);
				}
			}

		public override void SetCharByIndex(int index, char value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetCharByIndex(index, value); break;
				}
			}

		public override byte GetByteByIndex(int index) {
			switch(index) {
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				default: return base.GetByteByIndex(index);
				}
			}

		public override void SetByteByIndex(int index, byte value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetByteByIndex(index, value); break;
				}
			}

		public override short GetShortByIndex(int index) {
			switch(index) {
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				default: return base.GetShortByIndex(index);
				}
			}

		public override void SetShortByIndex(int index, short value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetShortByIndex(index, value); break;
				}
			}

		public override int GetIntByIndex(int index) {
			switch(index) {
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				default: return base.GetIntByIndex(index);
				}
			}

		public override void SetIntByIndex(int index, int value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetIntByIndex(index, value); break;
				}
			}

		public override long GetLongByIndex(int index) {
			switch(index) {
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				default: return base.GetLongByIndex(index);
				}
			}

		public override void SetLongByIndex(int index, long value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetLongByIndex(index, value); break;
				}
			}

		public override float GetFloatByIndex(int index) {
			switch(index) {
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				default: return base.GetFloatByIndex(index);
				}
			}

		public override void SetFloatByIndex(int index, float value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetFloatByIndex(index, value); break;
				}
			}

		public override double GetDoubleByIndex(int index) {
			switch(index) {
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				default: return base.GetDoubleByIndex(index);
				}
			}

		public override void SetDoubleByIndex(int index, double value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetDoubleByIndex(index, value); break;
				}
			}

		/// <summary>
		/// Enum values cannot be stored in either field either, though this override is protected,
		/// unlike the public typed setters.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			switch(index) {
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				default: base.SetApiEnumByIndex(index, value); break;
				}
			}

		public override object Clone() {
			NVTransformedScanworld clone = (NVTransformedScanworld)base.Clone();
			// Only the transform is cloned here; a null transform stays null, and Scanworld keeps
			// whatever base.Clone produced.
			clone._Transform = (SelviZa.ApiFramework.Properties.NVTransform)(_Transform != null ? _Transform.Clone() : null);
			
			return clone;
			}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) {
			base.SerializeFields(info, context);
			// Key names must match the ones read in DeserializeFields, or those reads will fail.
			info.AddValue("Scanworld", _Scanworld);
			info.AddValue("Transform", _Transform);
			}
	
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
			base.DeserializeFields(info, context);
			// Base fields are restored first, mirroring the write order, and each value is fetched
			// under its key with the declared field type.
			_Scanworld = (IRScanworld)info.GetValue("Scanworld", typeof(IRScanworld));
			_Transform = (SelviZa.ApiFramework.Properties.NVTransform)info.GetValue("Transform", typeof(SelviZa.ApiFramework.Properties.NVTransform));
			}
		}
	}
