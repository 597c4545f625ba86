/*
 * Clones, compares and hashes arbitrary objects, treating collections specially by the generic
 * interfaces they implement: ICollection<>, IList<> or IUniformValuesList<>. The static
 * constructor uses reflection to find the two generic element-wise comparison helpers. It also
 * fills the primitive-type and copy-by-reference tables that Clone, GetHashCode and
 * IsPrimitiveObjectType read. Equals classifies each collection by the most specific of those
 * interfaces and checks that element types and kinds agree. It then invokes the ordered list
 * comparison or the order-insensitive collection comparison, closed over the element type. Both
 * helpers recurse into Equals for every element pair, passing the kind of the element type.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;

using SelviZa.Exceptions;
using SelviZa.ApiFramework.Core.Utilities;

namespace SelviZa.ApiFramework.Core
{
   public static class ObjectUtilities
   {
      /// <summary>
      /// The checks run in order: the copy-by-reference table, then remotable interfaces, then
      /// ICloneable, then IEnumerable. String is in the table, so a string is returned as is and
      /// never cloned as a character sequence. A null input returns null.
      /// </summary>
      public static Object Clone(Object objectA)
      {
         Object retValue = null;

         if ( objectA != null )
         {

            if (mCloneByRef.ContainsKey(objectA.GetType()))
               retValue = objectA;
            else
               if (objectA is IRRemotableInterface)
                  retValue = objectA;
               else
                  if ( objectA is ICloneable )
                     retValue = ((ICloneable) objectA).Clone();
                  else
                     if ( objectA is IEnumerable )
                     {
                        // The cloner receives the collection's TypeInfo. For uniform lists,
                        // GetCollectionTypeInfo has already filled in the member type.
                        CollectionCloner cloner = new CollectionCloner(GetCollectionTypeInfo((IEnumerable) objectA));
                        retValue = cloner.Clone((IEnumerable) objectA);
                     }
                     else
                        retValue = objectA;
         }

         return retValue;
      }

      public static bool SimpleEquals(Object objectA, Object objectB)
      {
         return Equals(objectA, objectB, TemplateType.NotATemplate);
      }

      /// <summary>
      /// collectionType is NotATemplate for a top-level comparison. When recursing, it is the kind
      /// of the element type. Any other value throws.
      /// </summary>
      public static bool Equals(Object objectA, Object objectB, TemplateType collectionType)
      {
         if (TemplateType.NotATemplate == collectionType)
         {
            // At top level, null against non-null is unequal. Two nulls pass through to
            // InstanceEquals, which matches them by reference. Otherwise an Equals override that
            // says true decides the result; if it says false, comparison falls through to the
            // collection logic.
            if (objectA == null && objectB != null)
               return false;

            if (objectA != null && objectB == null)
               return false;

            if (InstanceEquals(objectA, objectB))
               return true;
         }
         else if (collectionType == TemplateType.Values || collectionType == TemplateType.ValuesList || collectionType == TemplateType.UniformValuesList)
         {
            // For collection kinds the reference/Equals shortcut is deferred until the kinds have
            // been validated, at the check before the helper call.
            if (objectA == null && objectB == null)
               return true;

            if (objectA == null && objectB != null)
               return false;

            if (objectA != null && objectB == null)
               return false;
         }
         else
            throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("collectionType");


         // Objects that are not both enumerable and failed InstanceEquals end up false at the
         // bottom.
         if (objectA is IEnumerable && objectB is IEnumerable)
         {
            Type objectAType = GetCollectionType(objectA);
            Type objectBType = GetCollectionType(objectB);
            TemplateType objectACollectionType = GetCollectionTypeEnum(objectA);
            TemplateType objectBCollectionType = GetCollectionTypeEnum(objectB);
            bool memberVersion = true;

            // Enumerables with none of the three interfaces cannot be compared element-wise, for
            // example a Hashtable.
            if (objectACollectionType == TemplateType.NotATemplate || objectBCollectionType == TemplateType.NotATemplate)
               return false;

            // Element types must match exactly, so IList<int> against IList<long> is unequal.
            if (!(objectBType.GetGenericArguments()[0]).Equals(objectAType.GetGenericArguments()[0]) )
               return false;

            // Uniform lists compare only with uniform lists. ValuesList rejects plain collections
            // but accepts any list pair in order. Values compares without regard to order. At top
            // level, two plain collections compare without order; otherwise both kinds must be
            // identical.
            if (collectionType == TemplateType.UniformValuesList)
            {
               if (objectACollectionType != TemplateType.UniformValuesList || objectBCollectionType != TemplateType.UniformValuesList)
                  return false;
            }
            else
               if (collectionType == TemplateType.ValuesList)
               {
                  if (objectACollectionType == TemplateType.Values || objectBCollectionType == TemplateType.Values)
                     return false;
               }
               else
                  if (collectionType == TemplateType.Values)
                     memberVersion = false;
                  else
                     if (TemplateType.NotATemplate == collectionType)
                     {
                        if (objectACollectionType == TemplateType.Values && objectBCollectionType == TemplateType.Values)
                           memberVersion = false;
                        else
                           if (objectACollectionType != objectBCollectionType)
                              return false;
                     }

            if (TemplateType.NotATemplate != collectionType)
               if (InstanceEquals(objectA, objectB))
                  return true;

            MethodInfo equalsMethod = mListEquals;
            if (!memberVersion)
               equalsMethod = mCollectionEquals;

            // The helpers are closed over B's element type; the element-type check above has ensured that A's
            // element type is the same.
            equalsMethod = equalsMethod.MakeGenericMethod(objectBType.GetGenericArguments());

            if ((bool)equalsMethod.Invoke(null, new Object[] { objectA, objectB }))
               return true;
         }

         return false;
      }

      /// <summary>
      /// Types in the copy-by-reference table, strings included, use their own hash. Enumerables
      /// sum their members' hashes recursively and skip nulls, so order does not matter. For
      /// example, [1, 2] and [2, 1] both give 1 + 2 = 3, and an empty collection gives 0.
      /// </summary>
      public static int GetHashCode(Object objectA)
      {
         if ( objectA == null )
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("objectA");

         int ret = 0;
         if (mCloneByRef.ContainsKey(objectA.GetType()))
            ret = objectA.GetHashCode();
         else
         {
            IEnumerable enumerable = objectA as IEnumerable;

            if (enumerable != null)
            {
               foreach (Object item in enumerable)
               {
                  if (item != null)
                     ret += GetHashCode(item);
               }
            }
            else
               ret = objectA.GetHashCode();
         }

         return ret;
      }

      public static bool IsPrimitiveObject(Object toCheck)
      {
         if (toCheck == null)
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("toCheck");

         // GetType on a boxed nullable reports the underlying type, so an Int32? value is checked
         // as Int32.
         return IsPrimitiveObjectType(toCheck.GetType());
      }

      public static bool IsPrimitiveObjectType(Type toCheck)
      {
         if (toCheck == null)
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("toCheck");

         // A Hashtable indexer returns null for a missing key, so a non-null entry means the type
         // is listed.
         return mPrimitiveObjects[toCheck] != null;
      }

      public static bool? CopyUsingCloneMethod(TypeInfo type)
      {
         if ( type == null )
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("type");

         return CopyUsingCloneMethod(type.TypeCategory);
      }

      /// <summary>
      /// Returns a three-way answer. True is for the named-values categories, which copy via Clone.
      /// False is for value-like and reference-shared categories. Null marks any other category, so
      /// callers can tell an unhandled category apart from a decision.
      /// </summary>
      public static bool? CopyUsingCloneMethod(TypeCategory type)
      {
         bool? retValue = null;

         switch (type)
         {
            case TypeCategory.Primitive:
            case TypeCategory.Enumeration:
            case TypeCategory.TypeInfo:
            case TypeCategory.FieldDescription:
            case TypeCategory.BoxedPrimitive:
            case TypeCategory.Identifier:
            case TypeCategory.String:
            case TypeCategory.PrimitiveObject:
            case TypeCategory.ValueTypeInterface:
            case TypeCategory.RemotableInterface:
            case TypeCategory.Timestamp:
               retValue = false;
               break;

            case TypeCategory.NamedValues:
            case TypeCategory.AnyProperty:
            case TypeCategory.BoxedNamedValues:
               retValue = true;
               break;

            default:
               retValue = null;
               break;
         }

         return retValue;
      }

      /// <summary>
      /// The interface's generic argument does not carry a uniform list's member type, so that type
      /// is copied from the instance's MemberType.
      /// </summary>
      internal static TypeInfo GetCollectionTypeInfo(IEnumerable objectA)
      {
         TypeInfo retValue = TypeInfoFactory.GetTypeInfo(GetCollectionType(objectA));

         if (retValue.Template == TemplateType.UniformValuesList)
            retValue.Parameter = ((IUniformValuesListBase) objectA).MemberType;

         return retValue;
      }

      private static TemplateType GetCollectionTypeEnum(Object objectA)
      {
         return GetCollectionTypeEnum(GetCollectionType(objectA));
      }

      /// <summary>
      /// Matches only the generic interface definitions themselves. A null, non-generic or concrete
      /// class type such as List&lt;int&gt; yields NotATemplate.
      /// </summary>
      private static TemplateType GetCollectionTypeEnum(Type type)
      {
         TemplateType retValue = TemplateType.NotATemplate;

         if (type != null && type.IsGenericType)
         {
            Type tempType = type.GetGenericTypeDefinition();

            if (tempType.Equals(mUniformValuesList))
               retValue = TemplateType.UniformValuesList;
            else if (tempType.Equals(mValuesList))
               retValue = TemplateType.ValuesList;
            else if (tempType.Equals(mValues))
               retValue = TemplateType.Values;
         }

         return retValue;
      }

      private static Type GetCollectionType(object objectA)
      {
         if (objectA == null)
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("objectA");

         return GetCollectionType(objectA.GetType());
      }

      /// <summary>
      /// Returns null when no recognized interface is found. A uniform list interface wins at once.
      /// IList&lt;&gt; beats ICollection&lt;&gt;, and a later ICollection&lt;&gt; never replaces an
      /// IList&lt;&gt; already found. Since IList&lt;T&gt; implies ICollection&lt;T&gt;,
      /// List&lt;int&gt; yields IList&lt;int&gt; whatever order GetInterfaces returns.
      /// </summary>
      private static Type GetCollectionType(Type implementationType)
      {
         if (implementationType == null)
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("implementationType");

         Type targetType = null;
         TemplateType targetCollection = GetCollectionTypeEnum(targetType);
         Type[] interfaces = implementationType.GetInterfaces();

         foreach (Type test in interfaces)
         {
            TemplateType testCollectionType = GetCollectionTypeEnum(test);

            if (testCollectionType == TemplateType.UniformValuesList)
            {
               targetType = test;
               targetCollection = testCollectionType;
               break;
            }
            else if (testCollectionType == TemplateType.ValuesList)
            {
               targetType = test;
               targetCollection = testCollectionType;
            }
            else if ((testCollectionType == TemplateType.Values) && (targetCollection != TemplateType.ValuesList))
            {
               targetType = test;
               targetCollection = testCollectionType;
            }
            
         }

         return targetType;
      }

      /// <summary>
      /// objectA must be non-null unless it is the same reference as objectB; the callers' null
      /// checks ensure this.
      /// </summary>
      private static bool InstanceEquals(Object objectA, Object objectB)
      {
         if ( Object.ReferenceEquals(objectA, objectB) )
            return true;

         if ( objectA.Equals(objectB) )
            return true;

         return false;
      }
      
      /// <summary>
      /// Compares by position. Equal counts let B's enumerator advance in step with A's without
      /// running out.
      /// </summary>
      private static bool Equals<TMember>(IList<TMember> objectA, IList<TMember> objectB)
      {
         if ( objectA.Count != objectB.Count )
            return false;

         TemplateType memberCollectionType = GetCollectionTypeEnum(typeof(TMember));

         using (IEnumerator<TMember> enumeratorA = objectA.GetEnumerator())
         {
            using(IEnumerator<TMember> enumeratorB = objectB.GetEnumerator())
            {

               while (enumeratorA.MoveNext())
               {
                  enumeratorB.MoveNext();

                  if (!Equals(enumeratorA.Current, enumeratorB.Current, memberCollectionType))
                     return false;
               }
            }
         }

         return true;
      }

      /// <summary>
      /// Matches as a multiset. Each member of B removes the first equal member still left from A,
      /// so duplicates must pair up. For example, A {1,1,2} and B {1,2,2} fail because B's second 2
      /// finds nothing left.
      /// </summary>
      private static bool Equals<TMember>(ICollection<TMember> objectA, ICollection<TMember> objectB)
      {
         if (Object.ReferenceEquals(objectA, objectB))
            return true;

         if ((objectA == null) || (objectB == null))
            return false;

         if (objectA.Count != objectB.Count)
            return false;

         // Create list with A.
         TemplateType memberCollectionType = GetCollectionTypeEnum(typeof(TMember));

         List<TMember> toCheck = new List<TMember>(objectA);

         foreach (TMember bMember in objectB)
         {
            bool foundMatch = false;

            for (int i = 0; i < toCheck.Count; i++)
            {
               TMember compare = toCheck[i];

               if ( Equals(bMember, compare, memberCollectionType) )
               {
                  toCheck.RemoveAt(i);
                  foundMatch = true;
                  break;
               }
            }

            if ( !foundMatch)
               return false;
         }

         return true;
      }

      /// <summary>
      /// Interface definitions that GetCollectionTypeEnum compares against.
      /// </summary>
      private static readonly Type mValues = typeof(ICollection<>);
      private static readonly Type mValuesList = typeof(IList<>);
      private static readonly Type mUniformValuesList = typeof(IUniformValuesList<>);
      /// <summary>
      /// Open generic helpers filled by the static constructor and closed over an element type in
      /// Equals.
      /// </summary>
      private static readonly MethodInfo mListEquals;
      private static readonly MethodInfo mCollectionEquals;

      // Type, just need the key, the value is the type itself to prevent null.
      private static readonly Hashtable mPrimitiveObjects = new Hashtable();
      /// <summary>
      /// Starts as a copy of the primitive table plus TypeInfo and FieldDescription. Clone returns
      /// these types unchanged, and GetHashCode uses their own hash.
      /// </summary>
      private static readonly Hashtable mCloneByRef = new Hashtable();

      static ObjectUtilities()
      {
         // The non-generic Equals overloads are skipped. The two generic ones are told apart by
         // their first parameter's generic definition, IList<> or ICollection<>.
         foreach( MethodInfo method in typeof(ObjectUtilities).GetMethods(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public) )
         {
            if ( method.IsGenericMethod )
            {
               if ( method.IsGenericMethodDefinition )
               {
                  if ( method.Name.Equals("Equals") )
                  {
                     Type parameterType = method.GetParameters()[0].ParameterType;

                     if ( parameterType.IsGenericType && parameterType.GetGenericTypeDefinition().Equals(typeof(IList<>) ) )
                        mListEquals = method;
                     else
                        if ( parameterType.IsGenericType && parameterType.GetGenericTypeDefinition().Equals(typeof(ICollection<>) ) )
                           mCollectionEquals = method;
                        
                  }
               }
            }
         }

         mPrimitiveObjects[typeof(Boolean)] = typeof(Boolean);
         mPrimitiveObjects[typeof(Char)] = typeof(Char);
         mPrimitiveObjects[typeof(Byte)] = typeof(Byte);
         mPrimitiveObjects[typeof(Int16)] = typeof(Int16);
         mPrimitiveObjects[typeof(Int32)] = typeof(Int32);
         mPrimitiveObjects[typeof(Int64)] = typeof(Int64);
         mPrimitiveObjects[typeof(Single)] = typeof(Single);
         mPrimitiveObjects[typeof(Double)] = typeof(Double);
         mPrimitiveObjects[typeof(String)] = typeof(String);
         mPrimitiveObjects[typeof(Identifier)] = typeof(Identifier);
         mPrimitiveObjects[typeof(Boolean?)] = typeof(Boolean?);
         mPrimitiveObjects[typeof(Char?)] = typeof(Char?);
         mPrimitiveObjects[typeof(Byte?)] = typeof(Byte?);
         mPrimitiveObjects[typeof(Int16?)] = typeof(Int16?);
         mPrimitiveObjects[typeof(Int32?)] = typeof(Int32?);
         mPrimitiveObjects[typeof(Int64?)] = typeof(Int64?);
         mPrimitiveObjects[typeof(Single?)] = typeof(Single?);
         mPrimitiveObjects[typeof(Double?)] = typeof(Double?);

         // Copying after the primitive entries are filled gives the by-reference table all of
         // them, while the primitive table stays free of TypeInfo and FieldDescription.
         mCloneByRef = (Hashtable) mPrimitiveObjects.Clone();
         mCloneByRef[typeof(TypeInfo)] = typeof(TypeInfo);
         mCloneByRef[typeof(FieldDescription)] = typeof(FieldDescription);
      }
   }
}
