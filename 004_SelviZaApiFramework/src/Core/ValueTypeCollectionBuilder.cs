using System;
using System.Collections;
using System.Collections.Generic;

using SelviZa.PrivateUtilities;
using SelviZa.Exceptions;


namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// This class provides a mechanism allowing the construction of value type collections (QuantityList, BasicPropertyVisitorList,
	/// etc) with a given capacity at run-time. Only the following constructors should be used along with values from 
	/// ValueTypeCollection: CreateCollection(ValueTypeCollection), CreateCollection(ValueTypeCollection, Int32),
	/// CreateCollection (ValueTypeCollection, IEnumerable) and CreateDefaultPrimitiveList(ValueTypeCollection, Int32).
	/// </summary>
	public static class ValueTypeCollectionBuilder
	{
		/// <summary>
		/// The worker is resolved once, from the configuration property if one is set and otherwise
		/// falling back to ValueTypeCollectionBuilderWorker; every public method below delegates to
		/// it, so a failure here makes the whole type unusable.
		/// </summary>
		static ValueTypeCollectionBuilder ()
		{
			mWorker = (IValueTypeCollectionBuilderWorker) WorkerFinder.GetWorker (
				typeof (ApiFrameworkConfigurationSection).GetProperty ("ValueTypeCollectionBuilderWorker"),
				typeof (ValueTypeCollectionBuilderWorker));
		}

		/// <summary>
		/// Shared precondition for every public factory: a null type and any type outside the
		/// ValueTypeCollection category are rejected before the worker sees them.
		/// </summary>
		static void CheckType (TypeInfo type)
		{
			if (type == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("type");

			if (type.TypeCategory != TypeCategory.ValueTypeCollection)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.NotValuesType, type.TypeName);
#pragma warning restore 436, 612, 618
		}

		/// <summary>
		/// Zero is accepted, giving an empty collection or one with no reserved room; only negative
		/// sizes are rejected, and the name is passed through so the message names the caller's
		/// parameter.
		/// </summary>
		static void CheckSize (int size, string name)
		{
			if (size < 0)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.NoNegativeAllowed, name);
#pragma warning restore 436, 612, 618
		}
		/// <summary>
		/// Constructs a ValueTypeCollection.
		/// </summary>
		/// <param name="type">What ValueTypeCollection to build. This must be a ValueTypeCollection.</param>
		public static IEnumerable CreateCollection (TypeInfo type)
		{
			// Validation happens here rather than in the worker, so a replacement worker can rely
			// on receiving a non-null value type collection.
			CheckType (type);

			return mWorker.CreateCollection (type);
		}

		/// <summary>
		/// Constructs a ValueTypeCollection with a set capacity.
		/// </summary>
		/// <param name="type">What ValueTypeCollection to build. This must be a ValueTypeCollection.</param>
		/// <param name="capacity">How many elements to reserve for the new ValueTypeCollection.</param>
		public static IEnumerable CreateCollection (TypeInfo type, int capacity)
		{
			CheckType (type);
			// Capacity only reserves room; the returned collection is still empty.
			CheckSize (capacity, "capacity");

			return mWorker.CreateCollection (type, capacity);
		}

		/// <summary>
		/// Constructs a ValueTypeCollection from an existing IEnumerable source.
		/// </summary>
		/// <param name="type">What ValueTypeCollection to build. This must be a ValueTypeCollection.</param>
		/// <param name="collection">The IEnumerable the new ValueTypeCollection is constructed from. Depending on the type of
		/// this IEnumerable's enumerator, and whether or not "type" differs from the type of this ValueTypeCollection, a new
		/// ValueTypeCollection may be constructed of the given "type" or aliased directly.</param>
		public static IEnumerable CreateCollection (TypeInfo type, IEnumerable collection)
		{
			CheckType (type);

			// The type alone is not enough here, because the worker may alias this collection
			// instead of copying it, so a null source has to be rejected up front.
			if (collection == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName ("collection");

			return mWorker.CreateCollection (type, collection);
		}

		/// <summary>
		/// Constructs a ValueTypeCollection with a defined length, where each element is filled in with the default value of
		/// the contained type.
		/// </summary>
		/// <param name="type">What ValueTypeCollection to build. This must be a ValueTypeCollection whose Parameter is a
		/// primitive type, and whose template is ValuesList.</param>
		/// <param name="size">How many elements to fill the new ValueTypeCollection with.</param>
		public static IEnumerable CreateDefaultPrimitiveList (TypeInfo type, int size)
		{
			CheckType (type);
			CheckSize (size, "size");

			// CheckType must run first, because this line reads Parameter and Template, which are
			// only meaningful once the category is known to be ValueTypeCollection.
			if (type.Parameter.TypeCategory != TypeCategory.Primitive || type.Template != TemplateType.ValuesList)
				throw SyroNo<IllegalArgumentException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.NotAPrimitiveValuesList, type.TypeName);
#pragma warning restore 436, 612, 618

			return mWorker.CreateDefaultPrimitiveList (type, size);
		}

		/// <summary>
		/// Unlike the public overloads, this one skips CheckType and CheckSize, so internal callers
		/// must pass a valid type and a non-negative capacity themselves.
		/// </summary>
		internal static IEnumerable CreateCollection (TypeInfo type, int capacity, System.Type dotNetType)
		{
			return mWorker.CreateCollection (type, capacity, dotNetType);
		}

		static readonly IValueTypeCollectionBuilderWorker mWorker;
	}
}
