/*
 * A sensor description of seven named, numbered values (focal ratio, height, width, horizontal
 * scale, image center, and radial and tangential distortion lists) is read and written either
 * through typed properties or through generic accessors keyed by a field index from 0 to 6. The
 * static constructor maps each field name in the default type info to its position, and the base
 * class reaches that map through the Indexes override. Every index accessor switches on the field
 * number, serves indices 0 to 6 here and hands any other index to the base class. Clone,
 * SerializeFields and DeserializeFields each call the base first and then handle these seven
 * fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Exceptions;

namespace SelviZa.Cyclone
{
    /// <summary>
    /// Serializable, with a type-info attribute that files the class under the named-values
    /// category; the Field attributes below give each property the index that the switch statements
    /// use.
    /// </summary>
    [Serializable]
    [TypeInfo("SelviZa.Cyclone:com.SelviZa.Cyclone.ImageSensor", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
    public class NVImageSensor :
        NVElementaryNamedValues
    {
        /// <summary>
        /// Built once per type; the default constructor gives each instance its own clone of it, so
        /// changes made to one instance's type info do not reach this shared copy.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVImageSensor));
        /// <summary>
        /// Maps field name to field position; the base class reads it through the Indexes property.
        /// It is filled only in the static constructor and only read after that.
        /// </summary>
        private static readonly Hashtable _Indexes = new Hashtable();

        /// <summary>
        /// Runs once, before first use of the type, so the name map is complete before any instance
        /// can look a field up by name.
        /// </summary>
        static NVImageSensor()
        {
            // The key is the field name and the value is its position in the type info's field
            // list. A name lookup reaches the right property only while those positions match the
            // 0 to 6 numbers in the Field attributes and the switch cases.
            for (int i=0; i<_DefaultTypeInfo.Fields.Count; i++)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }

        /// <summary>
        /// Gives the base class this type's name-to-index map, so lookups by name resolve against
        /// this class's seven fields.
        /// </summary>
        protected override Hashtable Indexes
        {
            get { return _Indexes; }
        }

        /// <summary>
        /// Uses a clone of the shared default type info rather than the static instance itself.
        /// </summary>
        public NVImageSensor()
            : this((TypeInfo) _DefaultTypeInfo.Clone(), false)
        {
        }

        public NVImageSensor(TypeInfo typeInfo)
            : this(typeInfo, false)
        {
        }

        /// <summary>
        /// Every public constructor ends here, and the base always receives true whatever
        /// fromSubclass holds.
        /// </summary>
        protected NVImageSensor(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true)
        {
        }

        /// <summary>
        /// Index 0. The only ways to set it by index are the generic, byte, short, int, float and
        /// double setters.
        /// </summary>
        [Field("FocalRatio", 0, ":double", false)]
        public double FocalRatio
        {
            get { return _FocalRatio; }
            set { _FocalRatio = value; }
        }
        private double _FocalRatio;

        /// <summary>
        /// Index 1. Int-valued; the typed getters for int, long and double return it, and the
        /// others throw.
        /// </summary>
        [Field("Height", 1, ":int", false)]
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        private int _Height;

        [Field("Width", 2, ":int", false)]
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        private int _Width;

        [Field("HorizontalScale", 3, ":double", false)]
        public double HorizontalScale
        {
            get { return _HorizontalScale; }
            set { _HorizontalScale = value; }
        }
        private double _HorizontalScale;

        /// <summary>
        /// Index 4, a reference-typed tuple that may be null; the typed primitive accessors all
        /// reject this index.
        /// </summary>
        [Field("ImageCenter", 4, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double2D", false)]
        public NVDouble2D ImageCenter
        {
            get { return _ImageCenter; }
            set { _ImageCenter = value; }
        }
        private NVDouble2D _ImageCenter;

        /// <summary>
        /// Indexes 5 and 6 share this list type. A null list is allowed and stays null through
        /// Clone.
        /// </summary>
        [Field("RadialDistortion", 5, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< :double >", false)]
        public IList<double> RadialDistortion
        {
            get { return _RadialDistortion; }
            set { _RadialDistortion = value; }
        }
        private IList<double> _RadialDistortion;

        [Field("TangentialDistortion", 6, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< :double >", false)]
        public IList<double> TangentialDistortion
        {
            get { return _TangentialDistortion; }
            set { _TangentialDistortion = value; }
        }
        private IList<double> _TangentialDistortion;

        /// <summary>
        /// Primitive fields come back boxed, for example Height 480 returns a boxed int 480.
        /// Indexes outside 0 to 6 go to the base, which may hold more fields.
        /// </summary>
        public override object GetValueByIndex(int index)
        {
            switch (index)
            {
                case 0: return FocalRatio;
                case 1: return Height;
                case 2: return Width;
                case 3: return HorizontalScale;
                case 4: return ImageCenter;
                case 5: return RadialDistortion;
                case 6: return TangentialDistortion;
                default: return base.GetValueByIndex(index);
            }
        }

        /// <summary>
        /// Indexes 0 to 3 go through the base's SetPrimitiveByIndex. Indexes 4 to 6 use explicit
        /// casts, so a value of the wrong reference type raises InvalidCastException, while null is
        /// accepted and clears the field.
        /// </summary>
        public override void SetValueByIndex(int index, object value)
        {
            switch (index)
            {
                case 0: SetPrimitiveByIndex(0, value); return;
                case 1: SetPrimitiveByIndex(1, value); return;
                case 2: SetPrimitiveByIndex(2, value); return;
                case 3: SetPrimitiveByIndex(3, value); return;
                case 4: ImageCenter = (NVDouble2D) value; return;
                case 5: RadialDistortion = (IList<double>) value; return;
                case 6: TangentialDistortion = (IList<double>) value; return;
                default: base.SetValueByIndex(index, value); return;
            }
        }

        /// <summary>
        /// No field here is boolean, so every index from 0 to 6 throws NoSuchValue, and only higher
        /// indexes reach the base.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
                case 5: throw NoSuchValue();
                case 6: throw NoSuchValue();
                default: return base.GetBooleanByIndex(index);
            }
        }

        /// <summary>
        /// Assigning a bool to any of the seven fields is rejected with InvalidCast.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetBooleanByIndex(index, value); return;
            }
        }

        /// <summary>
        /// No field is a char, so every index from 0 to 6 throws.
        /// </summary>
        public override char GetCharByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
                case 5: throw NoSuchValue();
                case 6: throw NoSuchValue();
                default: return base.GetCharByIndex(index);
            }
        }

        public override void SetCharByIndex(int index, char value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetCharByIndex(index, value); return;
            }
        }

        /// <summary>
        /// Even the numeric fields are not narrowed to byte; reading Height as a byte throws.
        /// </summary>
        public override byte GetByteByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
                case 5: throw NoSuchValue();
                case 6: throw NoSuchValue();
                default: return base.GetByteByIndex(index);
            }
        }

        /// <summary>
        /// A byte widens implicitly to int or double, so indices 0 to 3 accept it. For example,
        /// SetByteByIndex(1, 200) sets Height to 200, and SetByteByIndex(0, 2) sets FocalRatio to
        /// 2.0.
        /// </summary>
        public override void SetByteByIndex(int index, byte value)
        {
            switch (index)
            {
                case 0: FocalRatio = value; return;
                case 1: Height = value; return;
                case 2: Width = value; return;
                case 3: HorizontalScale = value; return;
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetByteByIndex(index, value); return;
            }
        }

        /// <summary>
        /// Getters that would narrow a field to short throw, just as the byte getter does.
        /// </summary>
        public override short GetShortByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
                case 5: throw NoSuchValue();
                case 6: throw NoSuchValue();
                default: return base.GetShortByIndex(index);
            }
        }

        /// <summary>
        /// Same widening rule as the byte setter: a short fits in both int and double, so all four
        /// primitive fields accept it.
        /// </summary>
        public override void SetShortByIndex(int index, short value)
        {
            switch (index)
            {
                case 0: FocalRatio = value; return;
                case 1: Height = value; return;
                case 2: Width = value; return;
                case 3: HorizontalScale = value; return;
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetShortByIndex(index, value); return;
            }
        }

        /// <summary>
        /// Only the two int fields, Height and Width, return here. FocalRatio and HorizontalScale
        /// are doubles, and reading them as int would drop the fraction, so indexes 0 and 3 throw.
        /// </summary>
        public override int GetIntByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: return Height;
                case 2: return Width;
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
                case 5: throw NoSuchValue();
                case 6: throw NoSuchValue();
                default: return base.GetIntByIndex(index);
            }
        }

        /// <summary>
        /// An int assigned to a double field is converted; SetIntByIndex(3, 2) stores
        /// HorizontalScale as 2.0.
        /// </summary>
        public override void SetIntByIndex(int index, int value)
        {
            switch (index)
            {
                case 0: FocalRatio = value; return;
                case 1: Height = value; return;
                case 2: Width = value; return;
                case 3: HorizontalScale = value; return;
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetIntByIndex(index, value); return;
            }
        }

        /// <summary>
        /// Height and Width widen to long without loss; the double fields still throw at indexes 0
        /// and 3.
        /// </summary>
        public override long GetLongByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: return Height;
                case 2: return Width;
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
                case 5: throw NoSuchValue();
                case 6: throw NoSuchValue();
                default: return base.GetLongByIndex(index);
            }
        }

        /// <summary>
        /// Every index from 0 to 6 throws InvalidCast, including the two double fields and the int
        /// fields Height and Width, so setting by long always fails in this class.
        /// </summary>
        public override void SetLongByIndex(int index, long value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetLongByIndex(index, value); return;
            }
        }

        /// <summary>
        /// No field is read as float; every index from 0 to 6 throws, including the two double
        /// fields.
        /// </summary>
        public override float GetFloatByIndex(int index)
        {
            switch (index)
            {
                case 0: throw NoSuchValue();
                case 1: throw NoSuchValue();
                case 2: throw NoSuchValue();
                case 3: throw NoSuchValue();
                case 4: throw NoSuchValue();
                case 5: throw NoSuchValue();
                case 6: throw NoSuchValue();
                default: return base.GetFloatByIndex(index);
            }
        }

        /// <summary>
        /// A float widens to double, so FocalRatio and HorizontalScale accept it;
        /// SetFloatByIndex(0, 1.5f) stores 1.5. Height and Width reject it because float to int is
        /// not an implicit conversion.
        /// </summary>
        public override void SetFloatByIndex(int index, float value)
        {
            switch (index)
            {
                case 0: FocalRatio = value; return;
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: HorizontalScale = value; return;
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetFloatByIndex(index, value); return;
            }
        }

        /// <summary>
        /// Indices 0 to 3 return as double. The int fields widen, so a Width of 640 comes back as
        /// 640.0, while the tuple and list fields throw.
        /// </summary>
        public override double GetDoubleByIndex(int index)
        {
            switch (index)
            {
                case 0: return FocalRatio;
                case 1: return Height;
                case 2: return Width;
                case 3: return HorizontalScale;
                case 4: throw NoSuchValue();
                case 5: throw NoSuchValue();
                case 6: throw NoSuchValue();
                default: return base.GetDoubleByIndex(index);
            }
        }

        /// <summary>
        /// Only the two double fields take a double; Height and Width throw rather than truncate.
        /// </summary>
        public override void SetDoubleByIndex(int index, double value)
        {
            switch (index)
            {
                case 0: FocalRatio = (double)value; return;
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: HorizontalScale = (double)value; return;
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetDoubleByIndex(index, value); return;
            }
        }

        /// <summary>
        /// No field here is an enum, so indexes 0 to 6 throw InvalidCast and all others are left to
        /// the base.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            switch (index)
            {
                case 0: throw InvalidCast();
                case 1: throw InvalidCast();
                case 2: throw InvalidCast();
                case 3: throw InvalidCast();
                case 4: throw InvalidCast();
                case 5: throw InvalidCast();
                case 6: throw InvalidCast();
                default: base.SetApiEnumByIndex(index, value); return;
            }
        }

        /// <summary>
        /// After the base clone, the three reference-typed fields are reassigned from their own
        /// Clone calls, so those references are not taken from the base copy. The primitive fields
        /// keep whatever base.Clone produced.
        /// </summary>
        public override object Clone()
        {
            NVImageSensor clone = (NVImageSensor) base.Clone();
            // A null field stays null instead of calling Clone on null.
            clone._ImageCenter = _ImageCenter != null ? (NVDouble2D) _ImageCenter.Clone() : null;
            clone._RadialDistortion = _RadialDistortion != null ? (IList<double>) ObjectUtilities.Clone(_RadialDistortion) : null;
            clone._TangentialDistortion = _TangentialDistortion != null ? (IList<double>) ObjectUtilities.Clone(_TangentialDistortion) : null;
            return clone;
        }

        /// <summary>
        /// LinkDemand requires the immediate caller to hold the SerializationFormatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            // Base fields are written first; DeserializeFields reads in the same base-then-own
            // order.
            base.SerializeFields(info, context);
            info.AddValue("FocalRatio", _FocalRatio);
            info.AddValue("Height", _Height);
            info.AddValue("Width", _Width);
            info.AddValue("HorizontalScale", _HorizontalScale);
            // Reference fields are stored as objects, and a null reference is stored as null.
            info.AddValue("ImageCenter", _ImageCenter);
            info.AddValue("RadialDistortion", _RadialDistortion);
            info.AddValue("TangentialDistortion", _TangentialDistortion);
        }

        /// <summary>
        /// Each key must match a name written by SerializeFields; SerializationInfo throws
        /// SerializationException if a key is missing, so renaming a key on one side only breaks
        /// reading of stored data.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            base.DeserializeFields(info, context);
            _FocalRatio = info.GetDouble("FocalRatio");
            _Height = info.GetInt32("Height");
            _Width = info.GetInt32("Width");
            _HorizontalScale = info.GetDouble("HorizontalScale");
            // GetValue returns null when null was stored, and the cast lets that null through.
            _ImageCenter = (NVDouble2D) info.GetValue("ImageCenter", typeof(NVDouble2D));
            _RadialDistortion = (IList<double>) info.GetValue("RadialDistortion", typeof(IList<double>));
            // The stored list comes back as the object that was serialized, so the cast succeeds
            // only if that object implements IList<double>.
            _TangentialDistortion = (IList<double>) info.GetValue("TangentialDistortion", typeof(IList<double>));
        }
    }
}
