namespace SelviZa.ApiFramework.Core
{	
	using System;
	using System.Collections;
	
	using SelviZa.Exceptions;
	using SelviZa.PrivateUtilities;

	/// <summary>
	/// This class provides functionality to construct AnyProperty instances from .NET constructs.
	/// </summary>
	/// <remarks>
	/// AnyPropertyBuilder is performance-critical since it sits directly in the middle of property
	/// access.  Any operation in it should be assumed to be slow and so is to be avoided where
	/// at all possible.
	/// </remarks>
	public static class AnyPropertyBuilder
	{
		/// <summary>
		/// The static constructor creates an instance of the AnyPropertyBuilder strategy.
		/// </summary>
		static AnyPropertyBuilder()
		{			
			// The worker is chosen once, when the type is first used, from the
			// AnyPropertyBuilderWorker configuration property, with AnyPropertyBuilderWorker as
			// the default type. Every builder call then goes through this single instance.
			mWorker = (IAnyPropertyBuilderWorker)WorkerFinder.GetWorker(
				typeof(ApiFrameworkConfigurationSection).GetProperty("AnyPropertyBuilderWorker",
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic),
				typeof(AnyPropertyBuilderWorker));
		}

		/// <summary>
		/// Checks to make sure the value returned from GetType is valid as a property type.
		/// </summary>		
		private static void CheckType(TypeInfo type, string name)
		{
			if (type == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(name);
			}
			
			// AnyProperty itself is rejected as a contained type, so an AnyProperty can never be
			// nested inside another AnyProperty.
			if (!type.IsValidPropertyType || type.TypeCategory == TypeCategory.AnyProperty)
			{
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalAnyPropertyType,
					new object[] { type.TypeName } );
			}
		}      

		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty.
		/// </summary>
		/// <param name="containedType" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(TypeInfo containedType)
		{
			CheckType(containedType, "containedType");
			return mWorker.CreateAnyProperty(containedType);
		}
		
		/// <summary>
		/// Does not check arguments.  Internal only, for use when both TypeInfo and .NET Type are available,
		/// for speed.
		/// </summary>
		/// <param name="containedType"></param>
		/// <param name="dotNetContainedType"></param>
		/// <returns></returns>
		internal static IAnyProperty CreateAnyProperty(TypeInfo containedType, Type dotNetContainedType)
		{
			// No null or type checks are made here; the caller must pass a valid TypeInfo together
			// with the .NET Type that matches it.
			return mWorker.CreateAnyProperty(containedType, dotNetContainedType);
		}

		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		/// <exception cref="NullArgumentException"/>
		public static IAnyProperty CreateAnyProperty(NVPrimitiveNamedValues contained)
		{
			if (contained == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("contained");
			}
			return mWorker.CreateAnyProperty(contained);
		}

		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		/// <exception cref="NullArgumentException" />
		/// <exception cref="IllegalArgumentException" />
		/// <remarks>
		/// Any collection that supports the .Count property will work here.
		/// </remarks>
		public static IAnyProperty CreateAnyProperty(IEnumerable contained)
		{
			if (contained == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("contained");
			}
			TypeInfo type = ObjectUtilities.GetCollectionTypeInfo(contained);
			ICollection collection = contained as ICollection;
			if (collection != null)
			{
				// The length is taken from the actual element count, so the resulting TypeInfo is
				// fixed to this collection's size.
				type.Length = collection.Count;
			}
			else
			{
				// For a non-ICollection the count comes from a public Count property found by
				// reflection. If the type has no such property, p is null and the call fails; a
				// Count that is not an int fails the cast.
				System.Reflection.PropertyInfo p = contained.GetType().GetProperty("Count");
				type.Length = (int)p.GetValue(contained , empty);
			}
			if (!type.IsValidPropertyType)
			{
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("contained");
			}
			return mWorker.CreateAnyProperty(contained, type);
		}

		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <param name="type" />
		/// <returns />
		/// <exception cref="NullArgumentException"/>		
		public static IAnyProperty CreateAnyProperty(IEnumerable contained, TypeInfo type)
		{
			if (contained == null)
			{
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("contained");
			}
			CheckType(type, "type");
			// Only value lists of primitives are accepted when the caller supplies the type.
			if (!type.IsValuesListOfPrimitives)
			{
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("type");
			}
			if (!type.DotNetType.IsAssignableFrom(contained.GetType()))
			{
				throw SyroNo<IllegalArgumentException>.
					ConstructFromResource(StringTable.TypeTypeInfoMismatch, type.TypeName, contained.GetType().Name);
			}

			int whatLength;
			ICollection collection = contained as ICollection;
			if (collection != null)
			{
				whatLength = collection.Count;
			}
			else
			{
				System.Reflection.PropertyInfo p = contained.GetType().GetProperty("Count");
				whatLength = (int)p.GetValue(contained , empty);
			}
			// The length declared in the type must equal the collection's count; for example, a
			// type declaring 3 elements with a list of 4 is rejected. Length.Value throws if the
			// type has no length set.
			if (type.Length.Value != whatLength)
			{
				throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.TypeTypeInfoMismatch, 
					new object[] { type.TypeName, contained.GetType().Name });
			}
			return mWorker.CreateAnyProperty(contained, type);
		}

	#region TypeSafe CreateAnyProperty methods
		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(bool contained)
		{
			return mWorker.CreateAnyProperty(contained);
		}
		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(char contained)
		{
			return mWorker.CreateAnyProperty(contained);
		}
		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(byte contained)
		{
			return mWorker.CreateAnyProperty(contained);
		}

		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(short contained)
		{
			return mWorker.CreateAnyProperty(contained);
		}

		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(int contained)
		{
			return mWorker.CreateAnyProperty(contained);
		}
		
		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(long contained)
		{
			return mWorker.CreateAnyProperty(contained);
		}
		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(float contained)
		{
			return mWorker.CreateAnyProperty(contained);
		}
		
		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(double contained)
		{
			return mWorker.CreateAnyProperty(contained);
		}

		/// <summary>
		/// Implementation of ICreateAnyProperty.CreateAnyProperty
		/// </summary>
		/// <param name="contained" />
		/// <param name="type" />
		/// <returns />
		public static IAnyProperty CreateAnyProperty(ApiEnum contained, TypeInfo type)
		{
			return mWorker.CreateAnyProperty(contained,type);
		} 	

		#endregion

		private static readonly IAnyPropertyBuilderWorker mWorker;
		/// <summary>
		/// A shared empty argument array used for the reflective Count reads, so no new array is
		/// allocated on each call.
		/// </summary>
		private static readonly object[] empty = new object[0];
	}
}
