/*
 * A list view that exposes, for each element of a uniform source list, the value stored at one
 * fixed field index, typed as TMember, itself a collection. Its type info is that of a framework
 * ValuesList of the member type. Copying out and cloning pass each member through a
 * CollectionCloner built from that field's declared type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SelviZa.ApiFramework.Core.Utilities
{
    [Serializable]
    internal class ValuesSliceList<TSourceMember,TMember> : SliceList<TSourceMember,TMember> where TSourceMember : NVPrimitiveNamedValues where TMember:IEnumerable
    {
        /// <summary>
        /// Handed to the base as its Getter; the cast throws if the stored value is not a TMember.
        /// </summary>
        private static TMember GetMember(TSourceMember source, int index)
        {
            return (TMember)source.GetValueByIndex(index);
        }
        public ValuesSliceList(IUniformValuesList<TSourceMember> source, int index) : base(source, index, new Getter(GetMember))
        {
            TypeInfo memberTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(TMember));
            // The name follows the "assembly:namespace.Class< Param >" form that
            // TypeFactoryUtilities parses, spaced as NormalizeName produces.
            Type =  TypeInfoFactory.GetTypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< " + memberTypeInfo.TypeName + " >");
        }

        public override void CopyTo(TMember[] array, int arrayIndex)
        {
            CollectionCloner cloner = new CollectionCloner(Source.MemberType.Fields[Index].Type);
            foreach (TMember member in this)
            {
                // No bounds check here: the array must have room for every member from arrayIndex
                // on, or the indexing throws.
                array[arrayIndex] = (TMember)cloner.Clone(member);
                ++arrayIndex;
            }
        }

        public override object Clone()
        {
            // Clone returns a new ObjectList presized to Count with the same type info, not
            // another slice view of the source.
            IList<TMember> list = new ObjectList<TMember>(Count, Type);
            CollectionCloner cloner = new CollectionCloner(Source.MemberType.Fields[Index].Type);
            foreach (TMember member in this)
            {
                list.Add((TMember)cloner.Clone(member));
            }
            return list;
        }
    }
}
