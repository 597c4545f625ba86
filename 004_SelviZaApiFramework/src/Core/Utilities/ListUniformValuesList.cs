/*
 * A list of named-values members that share one member type, kept beside the list TypeInfo given
 * to the CloneList base. Clone copies each member deeply. Serialize and Deserialize stream the
 * members in list order. The ISerializable path hands off to UniformValuesListSerializer, and
 * OnDeserialization restores the member type from the collection type's Parameter.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Core.Utilities
{
   [Serializable]
   class ListUniformValuesList<TMember> : CloneList<TMember>, IUniformValuesList<TMember>
      where TMember : NVPrimitiveNamedValues
   {
      /// <summary>
      /// The list TypeInfo is derived from the member type, so both stay consistent.
      /// </summary>
      public ListUniformValuesList(TypeInfo memberType)
         : base(TypeInfoFactory.GetUniformValuesListType(memberType))
      {
         mMemberType = memberType;
      }

      public ListUniformValuesList(TypeInfo memberType, int capacity)
         : base(capacity, TypeInfoFactory.GetUniformValuesListType(memberType))
      {
         mMemberType = memberType;
      }

      /// <summary>
      /// Takes the list type directly and leaves the member type null until OnDeserialization reads
      /// it from CollectionType.Parameter.
      /// </summary>
      public ListUniformValuesList(int capacity, TypeInfo listType)
         : base(capacity, listType)
      {
      }

      public ListUniformValuesList(TypeInfo memberType, IEnumerable<TMember> collection)
         : base(collection, TypeInfoFactory.GetUniformValuesListType(memberType))
      {
         mMemberType = memberType;
      }

      public TypeInfo MemberType { get { return mMemberType; } }

      public IEnumerable SliceByIndex(int index)
      {
         return ListSlicer.SliceByIndex(index, this);
      }

      public IEnumerable SliceByName(Identifier id)
      {
         return ListSlicer.SliceByName(id, this);
      }

      /// <summary>
      /// The copy is pre-sized to Count, and each member is cloned and cast back. Members are not
      /// shared with the original.
      /// </summary>
      public override Object Clone()
      {
         ListUniformValuesList<TMember> retValue = new ListUniformValuesList<TMember>(this.MemberType, this.Count);

         foreach (TMember member in this)
         {
            retValue.Add((TMember)member.Clone());
         }
         return retValue;
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public void Serialize(PrimitiveNamedValuesSerializer serializer)
      {
         // Writes no count, only each member in order.
         foreach (TMember member in this)
         {
            serializer.Write(member);
         }
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
      {
         // Reads into the members already present, in order. The list must already hold as many
         // members as were written; an empty list reads nothing.
         foreach (TMember member in this)
         {
            deserializer.Read(member);
         }
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         UniformValuesListSerializer serializer = new UniformValuesListSerializer(this, CollectionType);

         // SetType records UniformValuesListSerializer as the type to build when the stream is
         // read back, instead of this list.
         info.SetType(typeof(UniformValuesListSerializer));
         serializer.GetObjectData(info, context);
      }      

      public virtual void OnDeserialization(Object sender)
      {
         mMemberType = this.CollectionType.Parameter;
      }

      private TypeInfo mMemberType = null;
   }
}
