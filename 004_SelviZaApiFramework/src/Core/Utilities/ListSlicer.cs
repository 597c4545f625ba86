using System;
using System.Collections;
using System.Reflection;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// Builds the read-only views of one field of every member of a uniform values list.
	/// </summary>
	internal static class ListSlicer
	{
		/// <summary>
		/// The values of the field at the index of every member: a uniform values list for a named
		/// values field, a list of lists for a list field, a list of values for any other field.
		/// </summary>
		public static IEnumerable SliceByIndex<TMember>(int index, IUniformValuesList<TMember> list)
			where TMember : NVPrimitiveNamedValues
		{
			TypeInfo fieldType = list.MemberType.Fields[index].Type;
			Type sliceType;
			switch (fieldType.TypeCategory)
			{
				case TypeCategory.NamedValues:
				case TypeCategory.BoxedNamedValues:
					sliceType = typeof(UniformValuesSliceList<,>);
					break;
				case TypeCategory.ValueTypeCollection:
					sliceType = typeof(ValuesSliceList<,>);
					break;
				default:
					return (IEnumerable)_ValueSlice.MakeGenericMethod(typeof(TMember), fieldType.DotNetType)
						.Invoke(null, new object[] { list, index });
			}
			return (IEnumerable)Activator.CreateInstance(
				sliceType.MakeGenericType(typeof(TMember), fieldType.DotNetType), list, index);
		}

		/// <summary>
		/// The values of the named field of every member.
		/// </summary>
		public static IEnumerable SliceByName<TMember>(Identifier name, IUniformValuesList<TMember> list)
			where TMember : NVPrimitiveNamedValues
		{
			int index = list.MemberType.GetIndexOfName(name);
			if (index < 0) { throw SyroNo<NoSuchIdentifierException>.ConstructFromResource(StringTable.NoFieldWithName, name); }
			return SliceByIndex(index, list);
		}

		private static readonly MethodInfo _ValueSlice =
			typeof(ListSlicer).GetMethod("ValueSlice", BindingFlags.NonPublic | BindingFlags.Static);

		private static IEnumerable ValueSlice<TSource, TValue>(IUniformValuesList<TSource> list, int index)
			where TSource : NVPrimitiveNamedValues
		{
			return new SliceList<TSource, TValue>(list, index, GetValue<TSource, TValue>);
		}

		private static TValue GetValue<TSource, TValue>(TSource source, int index)
			where TSource : NVPrimitiveNamedValues
		{
			return (TValue)source.GetValueByIndex(index);
		}
	}
}
