namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// Category of a type described by type information.
    /// </summary>
    public enum TypeCategory
    {
        /// <summary>
        /// Categories of types that type information can describe, from primitives and named values
        /// to identifiers, strings, collections, remotable interfaces and timestamps.
        /// </summary>
        Primitive,
        NamedValues,
        AnyProperty,
        Enumeration,
        TypeInfo,
        FieldDescription,
        BoxedPrimitive,
        BoxedNamedValues,
        Identifier,
        String,
        PrimitiveObject,
        ValueTypeCollection,
        ValueTypeInterface,
        RemotableInterface,
        Object,
        Timestamp,
        /// <summary>The primitive category under the name TypeInfo uses for it.</summary>
        Unknown = Primitive,
        /// <summary>The primitive category under the name the primitive deserializer uses for it.</summary>
        Normal = Primitive
    }
}
