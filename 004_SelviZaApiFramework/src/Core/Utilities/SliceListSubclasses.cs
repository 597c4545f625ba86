/*
 * Provides two SliceList subclasses built over an IUniformValuesList source, each with a getter
 * that reads a value by index from a source member. CloningSliceList deep-clones its elements into
 * a CloneList. UniformValuesSliceList holds primitive named values and also implements
 * IUniformValuesList. It takes its member type from the source field at Index, clones into a
 * ListUniformValuesList, and writes each member for binary serialization. It throws on binary
 * deserialization and hands formatter serialization to UniformValuesListSerializer.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Uniform Values List of CloningSliceList
    /// Supports derivations from IUniformValueslist in order to enrich CloningSliceList with IUniformValuesList
    /// capabilities
    /// </summary>
    [Serializable]
    class CloningSliceList<TSourceMember, TMember> : SliceList<TSourceMember, TMember>
        where TSourceMember : NVPrimitiveNamedValues
        where TMember : ICloneable
    {
        /// <summary>
        /// The getter is given a source member and an index and returns the element for this slice.
        /// </summary>
        public CloningSliceList(IUniformValuesList<TSourceMember> source, int index, Getter getter)
            : base(source, index, getter)
        {
        }

        /// <summary>
        /// The result is a CloneList sized by Count, not another slice, holding each element's
        /// Clone result in enumeration order.
        /// </summary>
        public override object Clone()
        {
            CloneList<TMember> clone = new CloneList<TMember>(Count, Type);

            foreach (TMember item in this)
            {
                clone.Add((TMember)item.Clone());
            }
            return clone;
        }
    }

    /// <summary>
    /// Uniform Values List of CloningSliceList
    /// Supports derivations from IUniformValueslist in order to enrich CloningSliceList with IUniformValuesList
    /// capabilities
    /// </summary>
    [Serializable]
    class UniformValuesSliceList<TSourceMember, TMember> 
        : CloningSliceList<TSourceMember, TMember>, IUniformValuesList<TMember>
        where TSourceMember : NVPrimitiveNamedValues
        where TMember : NVPrimitiveNamedValues
    {
        public UniformValuesSliceList(IUniformValuesList<TSourceMember> source, int index)
            : base(source, index, GetMember)
        {
            // Runs after the base constructor, so MemberType can already read Source and Index.
            Type = TypeInfoFactory.GetUniformValuesListType(MemberType);
        }

        public TypeInfo MemberType
        {
            get
            {
                // The member type is the declared type of source field number Index; for example,
                // Index 2 gives the third field's type.
                return Source.MemberType.Fields[Index].Type;
            }
        }

        public System.Collections.IEnumerable SliceByIndex(int index)
        {
            // Slices this slice again, yielding one field from each of its members.
            return ListSlicer.SliceByIndex<TMember>(index, this);
        }

        public System.Collections.IEnumerable SliceByName(Identifier id)
        {
            return ListSlicer.SliceByName<TMember>(id, this);
        }

        public override object Clone()
        {
            // Cloning into a ListUniformValuesList keeps the member type and the uniform-list
            // interface.
            ListUniformValuesList<TMember> clone = new ListUniformValuesList<TMember>(MemberType, Count);

            foreach (TMember item in this)
            {
                clone.Add((TMember)item.Clone());
            }
            return clone;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            foreach (TMember member in this)
            {
                // Members are written whole in list order; no count is written here.
                serializer.Write(member);
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            // The slice cannot be filled from a stream, so reading always throws
            // NotSupportedException.
            throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            UniformValuesListSerializer serializer = new UniformValuesListSerializer(this, Type);

            // SetType makes the formatter rebuild a UniformValuesListSerializer instead of this
            // slice; its GetObjectData supplies the data.
            info.SetType(typeof(UniformValuesListSerializer));
            serializer.GetObjectData(info, context);
        }

        private static TMember GetMember(TSourceMember source, int index)
        {
            // If the field value is not a TMember, the cast throws InvalidCastException.
            return (TMember)source.GetValueByIndex(index);
        }
    }
}
