/*
 * Builds, once per collection type, a cloner for value-type collections and uses it to produce
 * deep or shallow copies. The constructor checks that the type is a value-type collection, then
 * picks a generic strategy from its template and from how its element type is copied. BuildWorker
 * closes that strategy over the element's .NET type and creates it through reflection. Each
 * strategy creates a new collection of the same TypeInfo, sized to the source count, and adds one
 * copy per element. Clone simply delegates to the chosen strategy.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using SelviZa.ApiFramework;
using SelviZa.Exceptions;
using System.Reflection;

namespace SelviZa.ApiFramework.Core
{
   internal sealed class CollectionCloner
   {
      public CollectionCloner(TypeInfo typeToClone)
      {
         // Null and non-collection types are rejected before typeToClone.Parameter is read.
         if (typeToClone == null)
            throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NoNullTypeToClone);

         if (typeToClone.TypeCategory != TypeCategory.ValueTypeCollection)
            throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.NotValuesTypeToClone);

         // If the template matches none of the branches below, this stays null and BuildWorker
         // receives null.
         Type parameterCloneType = null;
         Type parameterDotNetType = typeToClone.Parameter.DotNetType;
         if (typeToClone.Template == TemplateType.UniformValuesList)
         {
            parameterCloneType = typeof(UniformValuesListCloner<>);
         }
         else if ((typeToClone.Template == TemplateType.ValuesList) || (typeToClone.Template == TemplateType.Values))
         {
            // Three outcomes: no value means copying through ObjectUtilities.Clone, true means the
            // element's own Clone, and false means the element is copied as it is.
            bool? isCollection = ObjectUtilities.CopyUsingCloneMethod(typeToClone.Parameter);
            if (!isCollection.HasValue)
            {
               parameterCloneType = typeof(CollectionObjectCloner<>);
            }
            else if (isCollection.Value)
            {
               parameterCloneType = typeof(CollectionCloneCloner<>);
            }
            else
            {
               parameterCloneType = typeof(CollectionCopyCloner<>);
            }
         }

         // The worker is created through a parameterless constructor, so its target type is set
         // afterwards; every strategy needs it to create the result collection.
         worker_ = BuildWorker(parameterCloneType, parameterDotNetType);
         worker_.Type = typeToClone;

      }
      /// <summary>
      /// toClone must be castable to the collection interface the chosen strategy expects;
      /// otherwise the strategy throws InvalidCastException.
      /// </summary>
      public object Clone(IEnumerable toClone)
      {
         return worker_.Clone(toClone);
      }

      #region Internal Cloner

      private abstract class InnerCloner
      {
         public TypeInfo Type
         {
            get { return mType; }
            set { mType = value; }
         }
         private TypeInfo mType;
         public abstract object Clone(IEnumerable toClone);
      }
      private class UniformValuesListCloner<T> : InnerCloner where T : NVPrimitiveNamedValues
      {
         public override object Clone(IEnumerable toClone)
         {
            IUniformValuesList<T> org = (IUniformValuesList<T>)toClone;
            // The count is read through the base list interface and used to size the new
            // collection.
            ICollection<T> cloned = (ICollection<T>)ValueTypeCollectionBuilder.CreateCollection(Type, ((IUniformValuesListBase)org).Count);
            foreach (T value in org)
            {
               cloned.Add((T)value.Clone());
            }
            return cloned;
         }
      }
      private class CollectionObjectCloner<T> : InnerCloner
      {
         public override object Clone(IEnumerable toClone)
         {
            ICollection<T> org = (ICollection<T>)toClone;
            ICollection<T> cloned = (ICollection<T>)ValueTypeCollectionBuilder.CreateCollection(Type, org.Count);
            foreach (T value in org)
            {
               // Null elements stay null, and all others are copied by ObjectUtilities.Clone.
               cloned.Add((T)(value == null ? null : ObjectUtilities.Clone(value)));
            }
            return cloned;
         }
      }
      private class CollectionCloneCloner<T> : InnerCloner where T : ICloneable
      {
         public override object Clone(IEnumerable toClone)
         {
            ICollection<T> org = (ICollection<T>)toClone;
            ICollection<T> cloned = (ICollection<T>)ValueTypeCollectionBuilder.CreateCollection(Type, org.Count);
            foreach (T value in org)
            {
               // Null elements stay null, and all others are copied by their own ICloneable.Clone.
               cloned.Add((T)(value == null ? null : value.Clone()));
            }
            return cloned;
         }
      }
      private class CollectionCopyCloner<T> : InnerCloner
      {
         public override object Clone(IEnumerable toClone)
         {
            ICollection<T> org = (ICollection<T>)toClone;
            ICollection<T> cloned = (ICollection<T>)ValueTypeCollectionBuilder.CreateCollection(Type, org.Count);
            foreach (T value in org)
            {
               // Elements are added unchanged, so reference-type elements end up shared by the
               // source and the copy.
               cloned.Add(value);
            }
            return cloned;
         }
      }
      #endregion

      private static InnerCloner BuildWorker(Type workerType, Type memberType)
      {
         // For example, CollectionCopyCloner<> with int becomes CollectionCopyCloner<int>. If the
         // element type breaks the strategy's constraint, MakeGenericType throws
         // ArgumentException.
         Type globalWorkerType = workerType.MakeGenericType(memberType);
         ConstructorInfo ci = globalWorkerType.GetConstructor(mEmptyTypes);
         return (InnerCloner)ci.Invoke(mEmptyArgs);
      }

      static readonly Type[] mEmptyTypes = new Type[0];
      static readonly object[] mEmptyArgs = new object[0];

      InnerCloner worker_;
   }
}
