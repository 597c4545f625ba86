namespace SelviZa.ApiFramework.Core
{
	using System;
	using System.Collections;

	using SelviZa.Exceptions;

	/// <summary>
	/// Creates the any property classes of this assembly; the default worker of
	/// <see cref="AnyPropertyBuilder"/>. Arguments are checked by the builder.
	/// </summary>
	public class AnyPropertyBuilderWorker : IAnyPropertyBuilderWorker
	{
		/// <summary>
		/// An empty property of the contained type; named values and lists start out null.
		/// </summary>
		public IAnyProperty CreateAnyProperty(TypeInfo containedType)
		{
			// The .NET class comes from the descriptor itself, so named values get the class the
			// descriptor names.
			return CreateAnyProperty(containedType, containedType.DotNetType);
		}

		/// <summary>
		/// An empty property of the contained type, whose named values are of the given class.
		/// </summary>
		public IAnyProperty CreateAnyProperty(TypeInfo containedType, Type dotNetContainedType)
		{
			// A category not listed below, or a primitive that is none of the eight types, reaches
			// the throw after the switch.
			switch (containedType.TypeCategory)
			{
				case TypeCategory.Primitive:
					if (dotNetContainedType.Equals(typeof(bool))) return new AnyPropertyBoolean();
					if (dotNetContainedType.Equals(typeof(char))) return new AnyPropertyChar();
					if (dotNetContainedType.Equals(typeof(byte))) return new AnyPropertyByte();
					if (dotNetContainedType.Equals(typeof(short))) return new AnyPropertyShort();
					if (dotNetContainedType.Equals(typeof(int))) return new AnyPropertyInt();
					if (dotNetContainedType.Equals(typeof(long))) return new AnyPropertyLong();
					if (dotNetContainedType.Equals(typeof(float))) return new AnyPropertyFloat();
					if (dotNetContainedType.Equals(typeof(double))) return new AnyPropertyDouble();
					// This breaks rather than returns, so an unmatched primitive type falls
					// through to the throw.
					break;

				case TypeCategory.Enumeration:
					return new AnyPropertyEnum(containedType);

				case TypeCategory.NamedValues:
					// The generic type is closed over the given class, which must be a valid type
					// argument for AnyPropertyNamedValues<>; the descriptor goes to its
					// constructor.
					return (IAnyProperty)Activator.CreateInstance(
						typeof(AnyPropertyNamedValues<>).MakeGenericType(dotNetContainedType), containedType);

				case TypeCategory.ValueTypeCollection:
					return new AnyPropertyValues(containedType);
			}
			throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalAnyPropertyType,
				new object[] { containedType.TypeName });
		}

		public IAnyProperty CreateAnyProperty(NVPrimitiveNamedValues contained)
		{
			// The generic type is closed over the runtime class of the value, not the declared
			// one, so a subclass gets a property of its own class.
			return (IAnyProperty)Activator.CreateInstance(
				typeof(AnyPropertyNamedValues<>).MakeGenericType(contained.GetType()), contained);
		}

		public IAnyProperty CreateAnyProperty(IEnumerable contained, TypeInfo type)
		{
			return new AnyPropertyValues(type, contained);
		}

		public IAnyProperty CreateAnyProperty(bool contained)
		{
			return new AnyPropertyBoolean(contained);
		}

		public IAnyProperty CreateAnyProperty(char contained)
		{
			return new AnyPropertyChar(contained);
		}

		public IAnyProperty CreateAnyProperty(byte contained)
		{
			return new AnyPropertyByte(contained);
		}

		public IAnyProperty CreateAnyProperty(short contained)
		{
			return new AnyPropertyShort(contained);
		}

		public IAnyProperty CreateAnyProperty(int contained)
		{
			return new AnyPropertyInt(contained);
		}

		public IAnyProperty CreateAnyProperty(long contained)
		{
			return new AnyPropertyLong(contained);
		}

		public IAnyProperty CreateAnyProperty(float contained)
		{
			return new AnyPropertyFloat(contained);
		}

		public IAnyProperty CreateAnyProperty(double contained)
		{
			return new AnyPropertyDouble(contained);
		}

		public IAnyProperty CreateAnyProperty(ApiEnum contained, TypeInfo type)
		{
			return new AnyPropertyEnum(type, contained);
		}
	}
}
