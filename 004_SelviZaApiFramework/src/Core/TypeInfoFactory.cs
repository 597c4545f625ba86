using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Text;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// Provides the standard mechanisms for obtaining an instance of <see cref="TypeInfo"/>.
    /// </summary>
    public static class TypeInfoFactory
    {
        private const string mBoxedTypedNamedValues = "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues";

        /// <summary> Map of TypeInfo names to TypeInfos. </summary>
        private static Hashtable mKnownNames;

        /// <summary> Map of .NET types to TypeInfos. </summary>
        private static Hashtable mKnownTypes;

        /// <summary> Map of TypeInfo names to .NET types. </summary>
        private static Hashtable mKnownDeserializedNames;

        /// <summary>
        /// Map of .NET types to TypeInfo implementation names, used for generating TypeInfo names out of
        /// existing Type objects.
        /// </summary>
        private static Hashtable mTemplateNames;

        /// <summary>
        /// Map of TypeInfo implementation names to template .NET types, used for generating TypeInfos
        /// out of names.
        /// </summary>
        private static Hashtable mTemplateTypes;

        /// <summary>
        /// Map of TypeInfo implementation names to template TypeInfos, used for generating types that are
        /// supported by some particular implementation but that do not have direct template implementations
        /// or instances defined. For example, an IRUniformList&lt;Int32&gt; is an interface that the
        /// Core knows about and is, therefore, defined with an enum value and a template TypeInfo implementation.
        /// On the other hand, IRUniformList&lt;Int8&gt; does not have an enum value or a template Typeinfo
        /// implementation directly.  However, we know that any
        /// IRUniformList<'Template class that is uniform and marshalable inherits from NVPrimitiveNamedValues>>
        /// is supported, so we take advantage of this fact here.
        /// </summary>
        private static Hashtable mUniformByName;
        
        /// <summary>
        /// TypeInfos to avoid recording in the mKnownTypes or mTemplateTypes hash.
        /// These for TypeInfos that are types but for which there is no .NET type because they require
        /// special handling.
        /// </summary>
        private static IList<string> mNotTypeCached;

        /// <summary> Lock object for the collections containing types and TypeInfos. </summary>
        private static readonly object mLock;
        
        /// <summary>
        /// Fills the ApiFramework hashes.  Should be called whenever an extension assembly is loaded.
        /// </summary>
        private static void InitializeCache ()
        {
            // The name, type and deserialisation caches are cleared and rebuilt. mNotTypeCached is
            // not cleared, so every rebuild appends the same names again, and the template maps
            // are left as they are.
            mKnownNames.Clear();
            mKnownTypes.Clear();
            mKnownDeserializedNames.Clear();
            
            // This section is effectively the bootstrapping code for the type system.  Because this is
            // the intersection of code from multiple versions, each new version added does not need
            // additional bootstrapping.

            // Note that when deserializing the string version, save only the last version.
            // For now we assume, incorrectly, that everything is backwards compatible, so we only need
            // to save the latest version.

            // Primitive booleans are not supported by the type system other than by canonical name.
            // The type system superficially represents them using nullable boolean values.
            // Consequently the TypeInfo object is not a reliable source of information on any of the
            // primitive types.
            System.Type t = typeof(System.Boolean);
            // Each primitive lists only itself as a truncation type, so it never truncates to a
            // broader type.
            TypeInfo ti = new TypeInfo (":boolean", t, TypeCategory.Primitive,
                TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // The Nullable form gets its own canonical name, and in the type map it is kept
            // separate from the plain primitive.
            t = typeof (System.Nullable<>).MakeGenericType(t);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Boolean",
                t, TypeCategory.BoxedPrimitive, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Primitive characters are not supported by the type system other than by canonical name.
            // The type system superficially represents them using nullable character values.
            // Consequently the TypeInfo object is not a reliable source of information on any of the
            // primitive types.
            t = typeof(System.Char);
            ti = new TypeInfo (":char", t, TypeCategory.Primitive,
                TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            t = typeof (System.Nullable<>).MakeGenericType(t);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Char",
                t, TypeCategory.BoxedPrimitive, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Primitive unsigned 8 bit integers are not supported by the type system other than by canonical name.
            // The type system superficially represents them using nullable unsigned 8 bit integer values.
            // Consequently the TypeInfo object is not a reliable source of information on any of the
            // primitive types.
            t = typeof(System.Byte);
            ti = new TypeInfo (":ubyte", t, TypeCategory.Primitive,
                TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            t = typeof (System.Nullable<>).MakeGenericType(t);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UInt8",
                t, TypeCategory.BoxedPrimitive, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Primitive signed 16 bit integers are not supported by the type system other than by canonical name.
            // The type system superficially represents them using nullable signed 16 bit integer values.
            // Consequently the TypeInfo object is not a reliable source of information on any of the
            // primitive types.
            t = typeof(System.Int16);
            ti = new TypeInfo (":short", t, TypeCategory.Primitive,
                TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            t = typeof (System.Nullable<>).MakeGenericType(t);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int16",
                t, TypeCategory.BoxedPrimitive, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Primitive signed 32 bit integers are not supported by the type system other than by canonical name.
            // The type system superficially represents them using nullable signed 32 bit integer values.
            // Consequently the TypeInfo object is not a reliable source of information on any of the
            // primitive types.
            t = typeof(System.Int32);
            ti = new TypeInfo (":int", t, TypeCategory.Primitive,
                TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            t = typeof (System.Nullable<>).MakeGenericType(t);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int32",
                t, TypeCategory.BoxedPrimitive, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Primitive signed 64 bit integers are not supported by the type system other than by canonical name.
            // The type system superficially represents them using nullable signed 64 bit integer values.
            // Consequently the TypeInfo object is not a reliable source of information on any of the
            // primitive types.
            t = typeof(System.Int64);
            ti = new TypeInfo (":long", t, TypeCategory.Primitive,
                TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            t = typeof (System.Nullable<>).MakeGenericType(t);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Int64",
                t, TypeCategory.BoxedPrimitive, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Primitive 32 bit real numbers are not supported by the type system other than by canonical name.
            // The type system superficially represents them using nullable 32 bit real numbers.
            // Consequently the TypeInfo object is not a reliable source of information on any of the
            // primitive types.
            t = typeof(System.Single);
            ti = new TypeInfo (":float", t, TypeCategory.Primitive,
                TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);
            
            t = typeof (System.Nullable<>).MakeGenericType(t);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Real32",
                t, TypeCategory.BoxedPrimitive, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Primitive 64 bit real numbers are not supported by the type system other than by canonical name.
            // The type system superficially represents them using nullable 64 bit real numbers.
            // Consequently the TypeInfo object is not a reliable source of information on any of the
            // primitive types.
            t = typeof(System.Double);
            ti = new TypeInfo (":double", t, TypeCategory.Primitive,
                TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            t = typeof (System.Nullable<>).MakeGenericType(t);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Real64",
                t, TypeCategory.BoxedPrimitive, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);


            // This is somewhat odd in that primitive types significantly predate our use of objects
            // for representation of most types.  Consequently most of our so-called "objects" are not
            // actual .NET objects.  Still this one object is.
            t = typeof(System.String);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String",
                t, TypeCategory.String, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);


            // We have to bootstrap this, too.  It's a .NET struct.
            t = typeof(Timestamp);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Timestamp",
                t, TypeCategory.Timestamp, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Note that the Core library has two different names for Object.  (Another holdover
            // from multiple versions.)  Because string serialization uses a different form of type
            // checking than binary serialization, we need both.
            t = typeof(System.Object);
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Object",
                t, TypeCategory.Object, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            t = typeof(System.Object);
            // For some reason this is a guessed type.
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveObject",
                t, TypeCategory.PrimitiveObject, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            // RegisterNameOnly leaves the type map entry for Object alone, and mNotTypeCached
            // keeps generic registrations from binding by this name.
            RegisterNameOnly(ti);
            mNotTypeCached.Add(ti.TypeName);


            // IEnumerable is bound by type to TypeUnsafeValues. The list variant below is
            // registered by name only, so it cannot replace that binding.
            t = typeof(System.Collections.IEnumerable);
            // For some reason this is a guessed type.
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.TypeUnsafeValues", t,
                TypeCategory.ValueTypeCollection, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            t = typeof(System.Collections.IEnumerable);
            // For some reason this is a guessed type.
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.TypeUnsafeValuesList", t,
                TypeCategory.ValueTypeCollection, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            RegisterNameOnly(ti);
            mNotTypeCached.Add(ti.TypeName);

            t = typeof(ApiEnum);
            // ApiEnum is a special version, because the fact that is no longer expressible as a .NET
            // class means that finding the CalculateTruncationTypes takes constant time instead of N moves.
            ti = new TypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ApiEnum", 
                t, TypeCategory.Enumeration, TemplateType.NotATemplate, null);
            ti.SetTruncationTypes(ti.TypeName);
            Register(ti);

            // Using the no-parameter form for the BoxedTypedNamedValues template is handled as a special
            // case to do automatic name guessing.  In this case, we do not want to accidentally guess
            // the "no class" name.
            mNotTypeCached.Add("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues<");
        }

        static TypeInfoFactory()
        {
            mKnownNames = new Hashtable();
            mKnownTypes = new Hashtable();
            mKnownDeserializedNames = new Hashtable();

            mTemplateNames = new Hashtable ();
            mTemplateTypes = new Hashtable ();
            mUniformByName = new Hashtable();
            mNotTypeCached = new List<string> ();

            mLock = new object ();

            // The template maps are filled after the bootstrap. InitializeCache itself builds no
            // generic TypeInfo, so it does not need them.
            InitializeCache ();

            mTemplateNames[typeof(IUniformValuesList<>)] = 
                 "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList";
            mTemplateNames[typeof(System.Collections.Generic.IList<>)] = 
                "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList";
            mTemplateNames[typeof(System.Collections.Generic.ICollection<>)] = 
                    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values";
            mTemplateNames[typeof(IVUniformIterator<>)] = 
                    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformRemotableIterator";
            mTemplateNames[typeof(IVIterator<>)] = 
                    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableIterator";
            mTemplateNames[typeof(IRUniformList<>)] = 
                    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformRemotableList";
            mTemplateNames[typeof(IRList<>)] = 
                    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableList";
            mTemplateNames[typeof(IRUniformCollection<>)] = 
                    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformRemotableCollection";
            mTemplateNames[typeof(IRCollection<>)] = 
                    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableCollection";
            

            // Create mTemplateTypes by flipping the mTemplateNames off of itself.
            foreach (DictionaryEntry de in mTemplateNames)
            {
                mTemplateTypes [de.Value] = de.Key;
            }
            
            // These are all of the templates that get turned into objects that support a special class
            // of NVPrimitiveNamedValues. The presence the TemplateName in this hash allow us to quickly
            // determine at runtime subset membership.
            mUniformByName[mTemplateNames[typeof(IUniformValuesList<>)]] = TemplateType.UniformValuesList;
            mUniformByName[mTemplateNames[typeof(IVUniformIterator<>)]] = TemplateType.UniformRemotableIterator;
            mUniformByName[mTemplateNames[typeof(IRUniformList<>)]] = TemplateType.UniformList;
            mUniformByName[mTemplateNames[typeof(IRUniformCollection<>)]] = TemplateType.UniformCollection;
        }

        /// <summary>
        /// Returns the TypeInfo associated with a .NET type.
        /// </summary>
        /// <param name="fromType">A .NET type.</param>
        /// <returns>The TypeInfo that the fromType maps to.</returns>
        /// <exception cref="IllegalArgumentException">
        /// fromType was not associated with any TypeInfo.
        /// </exception>
        public static TypeInfo GetTypeInfo (System.Type fromType)
        {
            TypeInfo ti;

            lock (mLock)
            {
                // A clone is returned so callers can change Parameter, Length or MaxValue without
                // touching the cached instance. The lock serialises all reads and writes of the
                // shared hashtables.
                ti = (TypeInfo) InnerGetTypeInfo (fromType).Clone();
            }
            return ti;
        }

        /// <summary>
        /// Returns the TypeInfo associated with a canonical type name.
        /// </summary>
        /// <param name="typeName">A canonical type name.</param>
        /// <returns>The TypeInfo that the typeName maps to.</returns>
        /// <exception cref="IllegalArgumentException">
        /// typeName was not associated with any TypeInfo.
        /// </exception>
        public static TypeInfo GetTypeInfo (string typeName)
        {
            TypeInfo ti;

            lock (mLock)
            {
                // The name is normalised inside, so an unnormalised spelling resolves to the same
                // cached entry. The result is cloned for the same reason as the type overload.
                ti = (TypeInfo) InnerGetTypeInfo(typeName).Clone();
            }
            return ti;
        }

        /// <summary>
        /// Performs the .NET type to TypeInfo mapping.   If the mapping has been registered, uses the registration
        /// to obtain the TypeInfo object.
        /// </summary>
        /// <param name="t">The .NET type to obtain TypeInfo for.</param>
        /// <returns>The TypeInfo object.</returns>
        /// <exception cref="IllegalArgumentException">
        /// The requested type is not a known supported type.
        /// </exception>
        private static TypeInfo InnerGetTypeInfo (System.Type t)
        {
            TypeInfo forType = (TypeInfo) mKnownTypes[t];

            if (null == forType)
            {
                // We don't use the internal attribute helper because we want to avoid false postives
                // early in the processing.
                object[] typeInfoAttribute = t.GetCustomAttributes(typeof(TypeInfoAttribute), false);

                // Exactly one TypeInfoAttribute is required, and inherited attributes are ignored,
                // because the false argument turns off inheritance.
                if (typeInfoAttribute.GetLength(0) == 1)
                {
                     forType = BuildTypeInfo (t, (TypeInfoAttribute) typeInfoAttribute[0]);
                }
                else
                {
                    if (t.IsGenericType && !t.ContainsGenericParameters)
                    {
                        System.Type template = t.GetGenericTypeDefinition();
                        System.Type[] typeParameters = t.GetGenericArguments();
                        string templateName = null;

                        // Only single-argument generics are mapped. GetGenericName throws if the
                        // generic definition is not a registered template.
                        if (typeParameters.GetLength(0) == 1)
                        {
                            templateName = GetGenericName(template, typeParameters[0]);
                        }

                        if (templateName != null)
                        {
                            forType = BuildGenericTypeInfo(templateName, t, 
                                template, typeParameters[0], GetName(typeParameters[0]));
                        }
                    }
                }
            }

            if (forType == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource (StringTable.TypeHasNoTypeInfo, t);
            }

            return forType;
        }

        /// <summary>
        /// Performs the canonical type name to TypeInfo mapping.  If the mapping has been registered, uses the registration
        /// to obtain the TypeInfo object.  If not, it attempts to construct the name through algorithmic means and then 
        /// performs part #2.
        /// </summary>
        /// <param name="typeName">The type name to obtain TypeInfo for.</param>
        /// <returns>The TypeInfo object.</returns>
        /// <exception cref="IllegalArgumentException">
        /// No mapping for @a typeName was identifiable.
        /// </exception>
        private static TypeInfo InnerGetTypeInfo (string typeName)
        {
            // This is required because we often allow users to create TypeInfo objects with unnormalized
            // names for syntactic convenience.
            typeName = TypeFactoryUtilities.NormalizeName(typeName);

            TypeInfo forType = (TypeInfo) mKnownNames [typeName];

            if (null == forType)
            {
                // A little extra work up here to avoid processing things that we know will not be a template.
                string templateName =  TypeFactoryUtilities.GetTemplateName (typeName);
                // The boxed named-values form maps to the parameter's own .NET type. A bare
                // "…BoxedTypedNamedValues<" with no parameter leaves forType null, so the method
                // ends in the no-TypeInfo exception.
                if (mBoxedTypedNamedValues.Equals(templateName))
                {
                    // If the parameter name is null, we're trying to use a template with no parameter.
                    string boxedTypeName = TypeFactoryUtilities.GetParameterName(typeName);
                    System.Type boxedType = null;

                    if (boxedTypeName != null)
                    {
                        boxedType = InnerGetType(boxedTypeName);
                    }

                    if (boxedType != null)
                    {
                        forType = BuildGenericTypeInfo(typeName, boxedType, null, boxedType, boxedTypeName);
                    }
                }
                else if (templateName != null)
                {
                    // If a templatedType is null, then we are trying to use a template with no parameter.
                    System.Type templateType = GetTemplate(templateName);

                    // If classType is null, this may be an error.  We don't want to leap to that conclusion
                    // because we allow explicit setting of TypeInfo objects that are not (yet) represented
                    // in a binary assembly (and hence a .NET object).  In that case, we let the .NET object 
                    // win out over a guessed TypeInfo.  One day we may change this but it's safer to do this
                    // for now.
                    
                    System.Type boxedType = null;
                    string boxedName = TypeFactoryUtilities.GetParameterName(typeName);
                    if (boxedName != null)
                    {
                        boxedType = InnerGetType(boxedName);
                    }

                    // A template name whose parameter does not resolve to a type yields no
                    // TypeInfo. This is reported as the same error as an unknown name.
                    if (templateType != null && boxedType != null)
                    {
                        System.Type classType = templateType.MakeGenericType(boxedType);
                        forType = BuildGenericTypeInfo(typeName, classType, templateType, boxedType, boxedName);
                    }
                }
                else
                {
                    System.Type forClass = InnerGetType(typeName);
                    if (forClass != null)
                    {
                        // We don't use the internal attribute helper because we want to avoid false postives
                        // early in the processing.
                        object[] typeInfoAttribute = forClass.GetCustomAttributes(typeof(TypeInfoAttribute), false);

                        // The class must carry exactly one TypeInfoAttribute. A class without one
                        // resolves only to the no-TypeInfo error.
                        if (typeInfoAttribute.GetLength(0) == 1)
                        {
                            forType = BuildTypeInfo (forClass, (TypeInfoAttribute) typeInfoAttribute[0]);
                        }
                    }
                }
            }

            if (forType == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource (StringTable.NoTypeInfoForName, typeName);
            }

            return (TypeInfo)forType;
        }

        /// <summary>
        /// Checks whether a type already has a TypeInfo defined for it.   If it does,
        /// it checks that the TypeInfo corresponds to the definition.  If it does not, it attempts
        /// to add the TypeInfo to the known list.
        /// </summary>
        /// <param name="t">The .NET type with which to associated typeName.</param>
        /// <param name="typeName">The canonical name with which to associated t.</param>
        /// <returns>The fully complete TypeInfo object.</returns>
        /// <exception cref="IllegalArgumentException">
        /// t is already associated with a different, inconsistent TypeInfo.
        /// </exception>
        private static TypeInfo InnerGetTypeInfo (System.Type t, string typeName)
        {
            // We change the error to mismatch when there are failures to ensure that local registration
            // as type does not fail when other registrations fail.

            TypeInfo ti = (TypeInfo) mKnownNames[typeName];
            if (null != ti)
            {
                // Once a name is registered, it binds only to the .NET type it was registered
                // with. Any other type for that name is reported as a mismatch.
                if (! ti.DotNetType.Equals (t))
                {
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                        StringTable.TypeTypeNameMismatch, t.FullName, typeName);
                }
            }
            else
            {
                // A little extra work up here to avoid processing things that we know will not be a
                // template.
                string templateName = TypeFactoryUtilities.GetTemplateName(typeName);
                if (mBoxedTypedNamedValues.Equals(templateName))
                {
                    // If the parameter name is null, we're trying to use a template with no parameter.
                    string boxedName = TypeFactoryUtilities.GetParameterName(typeName);
                    if (boxedName != null)
                    {
                        // A boxed name may only be used for an NVNamedValues type whose attribute
                        // names the boxed parameter.
                        if (! typeof(NVNamedValues).IsAssignableFrom(t) 
                            || CheckType(boxedName, t) == null)
                        {
                            throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                                StringTable.TypeTypeNameMismatch, t.FullName, typeName);   
                        }
                        ti = BuildGenericTypeInfo (typeName, t , null, t, boxedName);
                    }
                }
                else if (templateName != null && t != null && t.IsGenericType && !t.ContainsGenericParameters)
                {
                    System.Type templateType = t.GetGenericTypeDefinition();
                    // The generic definition of t must be the exact template registered under
                    // templateName. For example, a list name used for a collection type is
                    // rejected.
                    if (! templateName.Equals (mTemplateNames[templateType]))
                    {
                        throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                            StringTable.TypeTypeNameMismatch, t.FullName, typeName);                        
                    }
                    System.Type parameterType = null;
                    string parameterName = null;
                    System.Type[] parameterTypes = t.GetGenericArguments();
                    if (parameterTypes.GetLength(0) == 1)
                    {                    
                        parameterType = parameterTypes[0];
                        parameterName = TypeFactoryUtilities.GetParameterName(typeName);
                    }
                    if (templateType != null && parameterType != null && parameterName != null)
                    {
                        ti = BuildGenericTypeInfo(typeName, t, 
                            templateType, parameterType, parameterName);
                    }
                }
                else if (CheckType (typeName, t) != null)
                {
                    // We don't use the internal attribute helper because we want to avoid false postives
                    // early in the processing.
                    object[] typeInfoAttribute = t.GetCustomAttributes(typeof(TypeInfoAttribute), false);
                    // CheckType has just proved that exactly one TypeInfoAttribute is present, so
                    // indexing element zero is safe here.
                    ti = BuildTypeInfo (t, (TypeInfoAttribute) typeInfoAttribute[0]);
                }
                else
                {
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                        StringTable.TypeTypeNameMismatch,
                        t.FullName, typeName);
                }
            }

            return ti;
        }

       /// <summary>
        /// Checks whether a templated type already has a TypeInfo defined for it.   If it does not,
        /// it attempts to add the TypeInfo to the known list.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="templateType">The .NET type of the template.</param>
        /// <param name="parameterName">The name of the parameter typename.</param>
        /// <param name="parameterType">The .NET type of the parameter type.</param>
        /// <returns>The fully complete TypeInfo object.</returns>
        private static TypeInfo InnerGetTemplatedTypeInfo(string templateName, System.Type templateType, 
            string parameterName, System.Type parameterType)
        {
            // The name is built with the same spacing as the other cache keys, so an existing
            // entry is found and reused rather than rebuilt.
            string templatedTypeName = templateName + "< " + parameterName + " >";

            TypeInfo ret = (TypeInfo) mKnownNames[templatedTypeName];
            if (ret == null)
            {
                if (templateType == null)
                {
                    // With no template, the boxed form uses the parameter's own type as its .NET
                    // type.
                    ret = BuildGenericTypeInfo(templatedTypeName, parameterType, null, parameterType, parameterName);
                }
                else
                {
                    System.Type classType = templateType.MakeGenericType(parameterType);
                    ret = BuildGenericTypeInfo(templatedTypeName, classType, templateType, parameterType, parameterName);
                }
            }
            return ret;
        }

        /// <summary>
        /// This builds, registers and completes a generic or boxed TypeInfo. On any failure after
        /// the partial build, the whole cache is reset to the bootstrap state.
        /// </summary>
        private static TypeInfo BuildGenericTypeInfo(string name, System.Type t, System.Type template,
            System.Type parameterType, string parameterName)
        {
            TypeInfo ti = BuildPartialTypeInfo (name, t, template);
            if (ti != null)
            {
                string template_name;
                if (null == template)
                {
                    template_name = mBoxedTypedNamedValues;
                }
                else
                {
                    template_name = (string) mTemplateNames[template];
                }

                ti.SetTruncationTypes(CalculateTruncationTypes(template_name, parameterName));
                try
                {
                    // Only templated types, not boxed named values, are considered for caching by
                    // .NET type. Any name listed in mNotTypeCached, found by substring, also
                    // forces a name-only registration.
                    bool caching = (template != null);
                    // The loop exits at the first match. It uses Contains rather than equality, so
                    // a template prefix such as "...BoxedTypedNamedValues<" excludes every
                    // parameterization that nests it.
                    for (int i = 0; i < mNotTypeCached.Count && caching; ++ i)
                    {
                        caching = ! parameterName.Contains(mNotTypeCached[i]);
                    }
                    if (caching)
                    {
                        Register (ti);
                    }
                    else
                    {
                        RegisterNameOnly(ti);
                    }

                    // By explicitly setting the parameter here, we roll back the top level TypeInfo and
                    // can do a normal CalculateTruncation types for the subordinate type, and thereby
                    // avoid objects that are themselves incompatible with the parameterizable type.
                    // For example, bools can end up considered ValueTypeCollections but the type system
                    // cannot, and should not, make IUniformValuesList<bool> a valid parameterization.
                    ti.Parameter = BuildPartialTypeInfo (parameterType, parameterName);
                    TypeInfo truePar = InnerGetTypeInfo (parameterType, parameterName);
                    // We don't use SetParameter because that would recalculate truncation types: we've
                    // already done that.
                    ti.Parameter.FinishShallowClone (truePar);
                }
                catch (Exception)
                {
                    InitializeCache ();
                    throw;
                }
            }
            return ti;
        }

        /// <summary>
        /// Takes a .NET type and a type parameter and calculates the canonical name.
        /// </summary>
        /// <param name="template">The template .NET type.</param>
        /// <param name="parameter">The parameter .NET type.</param>
        /// <returns>The canonical name.</returns>
        private static string GetGenericName (System.Type template, System.Type parameter)
        {
            string templateName = (string) mTemplateNames[template];
            if (templateName == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                    StringTable.NotTypeInfoTemplate, template);
            }

            // This relies on GetName for the parameter. A nested generic parameter recurses, which
            // produces names such as "T< U< X > >".
            return templateName + "< " + GetName(parameter) + " >";
        }

        /// <summary>
        /// Takes the canonical name form of a template name and returns the .NET type of hte template.
        /// </summary>
        /// <param name="templateName">A template name.</param>
        /// <returns>The .NET type of the template.</returns>
        private static System.Type GetTemplate (string templateName)
        {
            System.Type classType = null;

            // The boxed named-values template has no .NET generic definition, so null is returned.
            // Every caller treats a null template as the boxed case.
            if (templateName.Equals(mBoxedTypedNamedValues)) 
            {
                classType = null;
            }
            else
            {
                System.Type templateType = (System.Type) mTemplateTypes[templateName];

                // Any unknown template name other than the boxed one is an error. This differs
                // from InnerGetType, which returns null for unknown plain names.
                if (templateType == null)
                {
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                        StringTable.NotTypeInfoTemplateName, templateName);
                }

                classType = templateType;
            }

            return classType;
        }

        /// <summary>
        /// Public static interface to get a .NET type from its typename.   This is used for deserialization.
        /// </summary>
        /// <param name="typeName">The type's canonical name.</param>
        /// <returns>The .NET type associated with the name typeName.</returns>
        internal static System.Type GetType (string typeName)
        {
            System.Type ret;
            lock (mLock)
            {
                ret = InnerGetType (typeName);
            }
            return ret;
        }

        /// <summary>
        /// Obtains a .NET type from it's type name.
        /// </summary>
        /// <param name="typeName">A canonical type name.</param>
        /// <returns>The matching type.</returns>
        private static System.Type InnerGetType (string typeName)
        {
            // A cached name maps straight to its type. RegisterNameOnly and
            // InnerGetDeserializedType fill this cache, and InitializeCache clears it.
            System.Type forType  = (System.Type) mKnownDeserializedNames[typeName];
            if (forType == null)
            {
               string templateName = TypeFactoryUtilities.GetTemplateName(typeName);
               string parameterName = TypeFactoryUtilities.GetParameterName(typeName);

               // A template name is resolved only when it has a parameter. A bare template name
               // falls through to the assembly lookup below.
               if (templateName != null && parameterName != null)
               {
                   forType = GetGenericType (templateName, parameterName);
               }
               else
               {
                   TypeFactoryUtilities.TypeNames names = TypeFactoryUtilities.GetTypeNames (typeName);

                // If the assembly cannot be found, the result is null rather than an exception.
                // Callers must check the result before using it.
                Assembly asm = TypeFactoryUtilities.GetAssemblyFromShortName(names.AssemblyName);

                if (asm != null)
                {
                    string typeNameString = names.ClassName;
                    int lastDot = typeNameString.LastIndexOf('.');

                    string typeAttemptName = typeNameString;

                    // Candidate class names are tried in a fixed order: the name as given, then
                    // with "NV", "IR", "IV" and "I" inserted before the last segment. Each
                    // candidate must also carry a TypeInfoAttribute whose TypeName equals the
                    // canonical name exactly.
                    forType = CheckType (typeName, asm.GetType(typeAttemptName));
                    if (null == forType)
                    {
                        // A dot at position 0 is treated as no namespace, so the prefix is put in
                        // front of the whole string. For example, "a.b.Foo" becomes "a.b.NVFoo",
                        // and "Foo" becomes "NVFoo".
                        if (lastDot > 0)
                        {
                            typeAttemptName = typeNameString.Substring(0, lastDot) + ".NV" + typeNameString.Substring(lastDot + 1);
                        }
                        else
                        {
                            typeAttemptName = "NV" + typeNameString;
                        }
                        forType = CheckType (typeName, asm.GetType(typeAttemptName));
                    }

                    if (null == forType)
                    {
                        if (lastDot > 0)
                        {
                            typeAttemptName = typeNameString.Substring(0, lastDot) + ".IR" + typeNameString.Substring(lastDot + 1);
                        }
                        else
                        {
                            typeAttemptName = "IR" + typeNameString;
                        }
                        forType = CheckType (typeName, asm.GetType(typeAttemptName));
                    }
                    if (null == forType)
                    {
                        if (lastDot > 0)
                        {
                            typeAttemptName = typeNameString.Substring(0, lastDot) + ".IV" + typeNameString.Substring(lastDot + 1);
                        }
                        else
                        {
                            typeAttemptName = "IV" + typeNameString;
                        }
                        forType = CheckType (typeName, asm.GetType(typeAttemptName));
                    }
                    if (null == forType)
                    {
                        if (lastDot > 0)
                        {
                            typeAttemptName = typeNameString.Substring(0, lastDot) + ".I" + typeNameString.Substring(lastDot + 1);
                        }
                        else
                        {
                            typeAttemptName = "I" + typeNameString;
                        }
                        forType = CheckType (typeName, asm.GetType(typeAttemptName));
                    }
                }
                }
            }

           return forType;
        }

        /// <summary>
        /// Checks that a name and type agree in the list: if type is non-null, agrees with name,
        /// then returns it, and null otherwise.
        /// </summary>
        /// <param name="name">The proposed name.</param>
        /// <param name="type">The proposed type.</param>
        /// <returns>Either type
        /// if type is non-null and the typename in type.GetCustomAttributes(...)
        /// equals name and null otheriwse.</returns>
        private static System.Type CheckType (string name, System.Type type)
        {
            System.Type forType = null;

            if (null != type)
            {
                // We don't use the internal attribute helper because we want to avoid false postives
                // early in the processing.
                object[] typeAttributes = type.GetCustomAttributes(typeof(TypeInfoAttribute), false);

                if (typeAttributes.GetLength(0) == 1 &&
                    ((TypeInfoAttribute) typeAttributes[0]).TypeName.Equals (name))
                {
                    forType = type;
                }
            }

            return forType;
        }

        /// <summary>
        /// Gets the generic type based on name.
        /// </summary>
        /// <param name="templateName">The name of the template.</param>
        /// <param name="parameterName">The name of the type parameter.</param>
        /// <returns>The matching type.</returns>
        private static System.Type GetGenericType (string templateName, string parameterName)
        {
            System.Type forType = null;
            System.Type parameterType = InnerGetType (parameterName);
            System.Type templateType = GetTemplate (templateName);

            if (parameterType != null)
            {
                // A null template means the boxed named-values form. The boxed name then resolves
                // to the parameter's own type, not to a generic construction.
                if (templateType == null)
                {
                    forType = parameterType;
                }
                else
                {
                    forType = templateType.MakeGenericType(parameterType);
                }
            }
            return forType;
        }

        /// <summary>
        /// Gets the type name based on a .NET type.
        /// </summary>
        /// <param name="t">The .NET type.</param>
        /// <returns>The canonical name.</returns>
        private static string GetName (System.Type t)
        {
            string typeName = null;

            TypeInfo cns = (TypeInfo) mKnownTypes[t];
            if (cns != null)
            {
                typeName = cns.TypeName;
            }
            else
            {
                // We don't use the internal attribute helper because we want to avoid false postives
                // early in the processing.
                object[] typeInfoAttribute = t.GetCustomAttributes(typeof(TypeInfoAttribute), false);
                if (typeInfoAttribute.GetLength(0) == 1)
                {
                    typeName = ((TypeInfoAttribute) typeInfoAttribute[0]).TypeName;
                }
                else if (t.IsGenericType && !t.ContainsGenericParameters)
                {
                    System.Type template = t.GetGenericTypeDefinition();
                    System.Type[] typeParameters = t.GetGenericArguments();

                    if (typeParameters.GetLength(0) == 1)
                    {
                        typeName = GetGenericName(template, typeParameters[0]);
                    }
                }
                else
                {
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                        StringTable.TypeHasNoTypeInfo, t.FullName);
                }
            }

            return typeName;
        }

        /// <summary>
        /// Takes a .NET type, that is known to be a TypeInfo, and recursively calculates a CSV string
        /// that gives all of the non-parameterized TypeInfo that could safely by truncated into a more
        /// abstract form.
        /// </summary>
        /// <param name="attr">The TypeInfoAttribute of the type.</param>
        /// <returns>A comma-separated list of truncatable forms.</returns>
        /// <exception cref="IllegalArgumentException">An error occurred during the calculation of the truncation types.</exception>
        /// <remarks>This routine is used only during the initialization of new TypeInfos, and not each time
        /// that TypeInfos are consumed on a per type exchange basis.</remarks>
        private static string CalculateTruncationTypes (TypeInfoAttribute attr)
        {
            // An already registered name returns its stored list. This keeps the result stable,
            // and it stops recursion through TruncatableType chains at any registered link.
            TypeInfo forType = (TypeInfo) mKnownNames[attr.TypeName];

            if (forType != null)
            {
                return forType.TruncationTypes;
            }

            // The list always begins with the type's own name, followed by the truncation chain in
            // order from most to least specific. For example, "A" with TruncatableType "B", whose
            // own list is "B,C", gives "A,B,C".
            StringBuilder sb = new StringBuilder(attr.TypeName);

            // We don't define TruncatableType as an array because that is more complex than we ever
            // expect to need.
            if (attr.TruncatableType != null)
            {
                TypeInfo truncateType = (TypeInfo) mKnownNames[attr.TruncatableType];
                // A templated type cannot be truncatable to something that was not templated.  (One
                // could not effectively truncate true enumerations into integers without a table
                // of what integer was correct for each enumeration.)

                string change;
                if (truncateType != null)
                {
                    change = truncateType.TruncationTypes;
                }
                else
                {
                    string templateName = TypeFactoryUtilities.GetTemplateName(attr.TruncatableType);
                    if (templateName != null)
                    {
                        string parameterName = TypeFactoryUtilities.GetParameterName(attr.TruncatableType);
                        change = CalculateTruncationTypes (templateName, parameterName);
                    }
                    else
                    {
                        // If the truncatable name has no registered TypeInfo and is not a
                        // template, it must resolve to a type with a TypeInfoAttribute. If it does
                        // not, the call fails, because it indexes element zero of the attribute
                        // array.
                        System.Type truncateClass = InnerGetType(attr.TruncatableType);
                        TypeInfoAttribute truncateAttr = (TypeInfoAttribute) 
                            truncateClass.GetCustomAttributes(typeof(TypeInfoAttribute), false)[0];
                        change = CalculateTruncationTypes (truncateAttr);
                    }
                }
                    
                sb.Append(',');
                sb.Append (change);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Takes the canonical typename of a template with a typename parameter and returns all of the
        /// ways that it can be truncated safely.
        /// </summary>
        /// <param name="templateName">The name of the template typeinfo.</param>
        /// <param name="parameterName">The name of the parameter typename.</param>
        /// <returns>A comma separated list of the TypeInfos that typeName can be truncated to.</returns>
        /// <exception cref="IllegalArgumentException">An error occurred during the calculation of the truncation types.</exception>
        /// <remarks>This routine is used only during the initialization of new TypeInfos, and not each time
        /// that TypeInfos are consumed on a per type exchange basis.</remarks>
        private static string CalculateTruncationTypes (string templateName, string parameterName)
        {
            string parameterTypeTruncationTypes;

            // Keys built this way must match the spacing used in InnerGetTemplatedTypeInfo and
            // GetGenericName ("< " and " >"). If the spacing differs, the cached entry is missed
            // and the result is recomputed.
            TypeInfo ti = (TypeInfo) mKnownNames[templateName + "< " + parameterName + " >"];
            if (ti != null)
            {
                return ti.TruncationTypes;
            }
            
            // Watch out for perfomance.  This routine is called whenever we wish to establish a new
            // templated type. However, we don't define all the possible templates, so we generate
            // some on the fly and call this multiple times with the x, x< pairs for recursion.
            StringBuilder sb = new StringBuilder();

            // This is the only type we support currently.   Note that since we impose this, we cannot
            // form a phony TypeInfo for something that we should not allow, such as establishing an
            // indirect value type collection by truncating a value type collection directly.
            System.Type imposedType = null;
            // The boxed template accepts only NVNamedValues subclasses as parameters. The uniform
            // templates found in mUniformByName accept only NVPrimitiveNamedValues subclasses.
            // Every other template passes every truncation of its parameter through.
            if (templateName.Equals (mBoxedTypedNamedValues))
            {
                imposedType = typeof (NVNamedValues);
            }
            else if (mUniformByName[templateName] != null)
            {
                imposedType = typeof (NVPrimitiveNamedValues);
            }

            // The parameter's own truncation list is reused when the parameter is registered. If
            // it is not, the list is derived recursively, without caching, from the parameter's
            // template or its attribute.
            ti = (TypeInfo) mKnownNames[parameterName];
            if (ti != null)
            {
                parameterTypeTruncationTypes = ti.TruncationTypes;
            }
            else
            {
                // Parameters: don't add possibly unregistered templates to cache.
                string unknownTemplateName = TypeFactoryUtilities.GetTemplateName(parameterName);
                if (unknownTemplateName != null)
                {
                    string unknownParameterName = TypeFactoryUtilities.GetParameterName(parameterName);
                    parameterTypeTruncationTypes = CalculateTruncationTypes (unknownTemplateName, unknownParameterName);
                }
                else
                {
                    // This path assumes the name resolves to a type carrying exactly one
                    // TypeInfoAttribute. An unresolvable name gives a null here, and the indexing
                    // then throws, which aborts the calculation.
                    System.Type parameterClass = InnerGetType(parameterName);
                    TypeInfoAttribute parameterAttr = (TypeInfoAttribute) 
                        parameterClass.GetCustomAttributes(typeof(TypeInfoAttribute), false)[0];
                    parameterTypeTruncationTypes = CalculateTruncationTypes (parameterAttr);
                }
            }

            // The parameter type truncation types, in this case, are the only types we will possibly
            // truncate to.
            string[] types = parameterTypeTruncationTypes.Split(',');
            for (int i = 0; i < types.GetLength(0); ++ i)
            {
                System.Type t = InnerGetType (types[i]);
                // Any truncation of the parameter that does not derive from the imposed base type
                // ends the list here. For example, with a uniform template and a parameter whose
                // list is "A,B,C", where only A derives from NVPrimitiveNamedValues, the result is
                // "Template< A >".
                if (imposedType != null && ! imposedType.IsAssignableFrom(t))
                {
                    break;
                }
                
                // This produces entries of the form "Template< X >", with one space inside each
                // angle bracket. Cache keys are built elsewhere with the same spacing, so a lookup
                // by such a name only matches when the spacing agrees.
                if (sb.Length > 0)
                {
                    sb.Append(',');
                }
                sb.Append(templateName);
                sb.Append("< ");
                sb.Append(types[i]);
                sb.Append(" >");
            }
            return sb.ToString();
        }


        
        /// <summary>
        /// Takes a .NET type and returns either a (possibly incomplete) TypeInfo, if it
        /// is registered, or null otherwise.
        /// </summary>
        /// <param name="t">A .NET type.</param>
        /// <returns>A TypeInfo, which may be incomplete or null.</returns>
        /// <exception cref="IllegalArgumentException">
        /// typeName was not associated with any TypeInfo (could not distinguish between an
        /// unexpected type and an incorrect type name, in this case).
        /// </exception>
        private static TypeInfo BuildPartialTypeInfo (System.Type t, string typeName)
        {
            // This is the same as CheckType, except that if it succeeds, it builds a partial TypeInfo
            // that hasn't registered itself.  It's intended to handle the calculation of parameterized
            // types without even the backing of a .NET type to satisfy the calculation.
            TypeInfo ti = null;

            string templateName = TypeFactoryUtilities.GetTemplateName(typeName);
            
            // A boxed name without a parameter leaves ti null, so the final check below throws a
            // mismatch.
            if (mBoxedTypedNamedValues.Equals(templateName)) 
            {
                string parameterName = TypeFactoryUtilities.GetParameterName(typeName);
                // Avoid failures due to cleared caches in that we do not fail to register this.
                if (parameterName != null)
                {
                    if (! typeof(NVNamedValues).IsAssignableFrom(t) 
                        || CheckType(parameterName, t) == null)
                    {
                        throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                            StringTable.TypeTypeNameMismatch,
                            t.FullName, typeName);      
                    }
                    ti = BuildPartialTypeInfo (typeName, t, null);
                }
            }
            else if (templateName != null && t != null && t.IsGenericType && !t.ContainsGenericParameters)
            {
                System.Type templateType = t.GetGenericTypeDefinition();
                
                // templatedType will be the templateType if, and only if, this is a well defined template type.
                if (! templateName.Equals (mTemplateNames[templateType]))
                {
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                        StringTable.TypeTypeNameMismatch,
                        t.FullName, typeName);                        
                }
                ti = BuildPartialTypeInfo (typeName, t, templateType);
            }
            else if (CheckType (typeName, t) != null)
            {
                // We don't use the internal attribute helper because we want to avoid false postives
                // early in the processing.
                object[] typeInfoAttribute = t.GetCustomAttributes(typeof(TypeInfoAttribute), false);
                ti = BuildPartialTypeInfo (t, (TypeInfoAttribute) typeInfoAttribute[0]);
            }
            else
            {
                // In the case of an unknown combination, this could be a type that has defined
                // an explicit TypeInfo (a special case) or one of a variety of failure state.
                ti = (TypeInfo) mKnownNames[typeName];
                if (null != ti && !ti.DotNetType.Equals (t))
                {
                    // We set the first class type to null if something goes wrong here.  This has nothing
                    // to do with failing to register this type.
                    ti = null;
                }
            }
            if (ti == null)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                    // Internal mechanism used.
                    StringTable.TypeTypeNameMismatch,
                    t.FullName, typeName);
            }
                
            return ti;
            
        }
        
        
        /// <summary>
        /// Handles the construction of combination types in a generic way, because they do not have .NET
        /// types to use for construction.
        /// </summary>
        /// <param name="name">Either the name of a template, or a mangled namevalues name.</param>
        /// <param name="t">t may be null in the case of NamedValues.</param>
        /// <param name="template">
        /// The template to move from, even if t is null.
        /// In cases where the t is non-null, it is that t.GetGenericTypeDefinition ()
        /// when t is generic and a type is being represented.
        /// </param>
        /// <returns>The new TypeInfo, or null if TypeInfo could not be constructed.</returns>
        private static TypeInfo BuildPartialTypeInfo (string name, System.Type t, System.Type template)
        {
            TypeInfo forType = null;

            // The order of the cases may be significant: the most specialized type is picked first and hence
            // should be listed first.

            if (null == template)
            {
                // There are five different types of anonymous named values: boxes, single values,
                // multiple values, single remotables, and multiple remotables.  Each of these can also be
                // uniform.  We don't have any way to distinguish these at the TypeInfo level, so we just
                // guess generic boxed named values, and check at a later stage for match to types or other
                // means of determining the collection type..
                
                forType = new TypeInfo (name, t, TypeCategory.BoxedNamedValues,
                    TemplateType.BoxedTypedNamedValues, null);
            }
            else if (typeof (IUniformValuesList<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.ValueTypeCollection,
                    TemplateType.UniformValuesList, null);
            }
            else if (typeof (System.Collections.Generic.IList<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.ValueTypeCollection,
                    TemplateType.ValuesList, null);
            }
            else if (typeof (System.Collections.Generic.ICollection<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.ValueTypeCollection,
                    TemplateType.Values, null);
            }
            else if (typeof (IVUniformIterator<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.ValueTypeInterface,
                    TemplateType.UniformRemotableIterator, null);
            }
            else if (typeof (IVIterator<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.ValueTypeInterface,
                    TemplateType.RemotableIterator, null);
            }
            else if (typeof (IRUniformList<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.RemotableInterface,
                    TemplateType.UniformList, null);
            }
            else if (typeof (IRList<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.RemotableInterface,
                    TemplateType.List, null);
            }
            else if (typeof (IRUniformCollection<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.RemotableInterface,
                    TemplateType.UniformCollection, null);
            }
            else if (typeof (IRCollection<>).Equals (template))
            {
                forType = new TypeInfo (name, t, TypeCategory.RemotableInterface,
                    TemplateType.Collection, null);
            }

            return forType;
        }

        /// <summary>
        /// Takes a registered .NET type, that is known to be a TypeInfo, and creates a
        /// TypeInfo out of the data without performing any other active processing.
        /// </summary>
        /// <param name="dotNetType">The .NET type with which to associate the TypeInfo.</param>
        /// <param name="attr">The TypeInfoAttribute of the type.</param>
        /// <returns>Partial TypeInfo object.</returns>
        private static TypeInfo BuildPartialTypeInfo (System.Type dotNetType, TypeInfoAttribute attr)
        {
            return new TypeInfo (attr.TypeName, dotNetType, attr.TypeCategory,
                TemplateType.NotATemplate, null);
        }

        /// <summary>
        /// Takes a registered .NET type, that is known to be a TypeInfo, and calculates and creates a
        /// TypeInfo out of the data.  Propogates TypeInfos of subordinate fields, and performs all
        /// other activities.
        /// </summary>
        /// <param name="dotNetType">The .NET type with which to associate the TypeInfo.</param>
        /// <param name="attr">The TypeInfoAttribute of the type.</param>
        /// <returns>Complete TypeInfo object.</returns>
        private static TypeInfo BuildTypeInfo (System.Type dotNetType, TypeInfoAttribute attr)
        {
            // Note that because this template is somewhat recursive in nature, it generates types: we
            // still need to encapsulate anything possibly generated in some sort of error processing.


            TypeInfo ti = BuildPartialTypeInfo (dotNetType, attr);

            try
            {
                string truncationTypes = CalculateTruncationTypes (attr);

                // We must establish the truncations early, because otherwise field.Type and FieldAttribute.Type
                // might not be aware of some mutual truncations.
                ti.SetTruncationTypes (truncationTypes);


                // Registering before the fields are built lets a self-referential or mutually
                // recursive field type find this entry, instead of rebuilding it without end.
                Register (ti);

                if (attr.TypeCategory == TypeCategory.NamedValues)
                {

                    IList<FieldDescription> fields = new List<FieldDescription> ();
                    ti.Fields = fields;

                    // This is a named value.
                    PropertyInfo[] properties = dotNetType.GetProperties ();
                    if (properties.GetLength (0) > 0)
                    {
                        PropertyInfo[] pis = new PropertyInfo[properties.GetLength (0)];
                        int valueCount = 0;

                        for (int i = 0; i < properties.GetLength (0); i++)
                        {
                            object[] fieldAttribute =
                                properties[i].GetCustomAttributes (typeof (FieldAttribute), false);
                            if (fieldAttribute.GetLength (0) == 1)
                            {
                                // The FieldAttribute.Index values must be unique and must run over
                                // 0..n-1 within the property count. A gap leaves a null slot,
                                // which is dereferenced in the next loop. An index outside the
                                // range throws.
                                pis[((FieldAttribute) fieldAttribute[0]).Index] = properties[i];
                                valueCount++;
                            }
                        }

                        // Fields are emitted in Index order, not in reflection order. Properties
                        // without a FieldAttribute are skipped entirely.
                        for (int i = 0; i < valueCount; i++)
                        {
                            FieldAttribute fieldAttribute =
                                (FieldAttribute) pis[i].GetCustomAttributes (typeof (FieldAttribute), false)[0];

                            TypeInfo fieldTi = InnerGetTypeInfo (pis[i].PropertyType, fieldAttribute.Type);
                            // This helps prevent nasty crossovers between different fields, if they are
                            // generated by the same primitive TypeInfo.

                            fieldTi = fieldTi.ShallowClone ();

                            if (fieldAttribute.Length != null)
                            {
                                fieldTi.Length = fieldAttribute.Length;
                            }

                            if (fieldAttribute.MaxValue != null)
                            {
                                fieldTi.MaxValue = fieldAttribute.MaxValue;
                            }

                            fields.Add (new FieldDescription (new Identifier (fieldAttribute.Name), 
                                fieldTi, fieldAttribute.IsNullable,
                                fieldAttribute.TransformType != null ? 
                                new Identifier (fieldAttribute.TransformType) : null));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Cannot recover from any error, inasmuch as the registration information has become
                // potentially corrupted.
                InitializeCache ();
                throw;
            }

            return ti;
        }

        /// <summary>
        /// Takes a list of canonical names separated by commas and returns the first name in the list
        /// that has an associated .NET type.   Then registers each of the names in the list to use
        /// that .NET type.
        /// </summary>
        /// <param name="truncationTypes">A CSV list of names to register.</param>
        /// <returns></returns>
        /// ><exception cref="IllegalArgumentException"> None of the names in @a truncationTypes had an associated .NET type.</exception>
        internal static System.Type GetDeserializedType (string truncationTypes)
        {
            System.Type mostSpecific;
            lock (mLock)
            {
                mostSpecific = InnerGetDeserializedType (truncationTypes);
            }
            return mostSpecific;
        }

        /// <summary>
        /// Takes a list of canonical names separated by commas and returns the first name in the list
        /// that has an associated .NET type.   Then registers each of the names in the list to use
        /// that .NET type.
        /// </summary>
        /// <param name="truncationTypes">A CSV list of names to register.</param>
        /// <returns></returns>
        /// ><exception cref="IllegalArgumentException"> None of the names in @a truncationTypes had an associated .NET type.</exception>
        private static System.Type InnerGetDeserializedType (string truncationTypes)
        {
            string[] typesToRegisterAs = truncationTypes.Split(',');

            int regTypes;
            System.Type resultType = null;

            int count = typesToRegisterAs.GetLength(0);
            // The loop stops at the first name that resolves. After it exits, regTypes is one past
            // that index, so the registration loop below covers every name up to and including the
            // one that resolved.
            for (regTypes = 0; resultType == null && regTypes < count; ++ regTypes)
            {
                typesToRegisterAs[regTypes] = 
                    TypeFactoryUtilities.NormalizeName(typesToRegisterAs [regTypes]);

                resultType = InnerGetType(typesToRegisterAs [regTypes]);
            }

            if (resultType == null)
            {
                // This will cause recovery.
                throw SyroNo<IllegalArgumentException>.ConstructFromResource (
                    StringTable.NoTypeForTypeInfo, typesToRegisterAs [0]);
            }

            // Now that we've identified the class, we should register that we can look up all of
            // the truncation types we know about at this level.

            for (int i = 0; i < regTypes; ++ i)
            {
                // Only the names up to the resolved one are mapped to it. For example, with
                // "A,B,C" where B is the first to resolve, A and B both map to B's type and C is
                // left untouched.
                mKnownDeserializedNames [typesToRegisterAs [i]] = resultType;
            }

            return resultType;
        }

        /// <summary>
        /// Provides the standard mechanisms for registering TypeInfos into the type compilation system.
        ///</summary>
        /// <param name="ti">The TypeInfo to register.</param>
        private static void Register (TypeInfo ti)
        {
            // Registering by name comes first. The type map is then keyed by DotNetType, so a
            // later registration with the same .NET type replaces the earlier entry in the type
            // map.
            RegisterNameOnly(ti);
            mKnownTypes [ti.DotNetType]  = ti;
        }

        private static void RegisterNameOnly(TypeInfo ti)
        {
            // Both the name cache and the deserialisation cache are written here. Name-only
            // entries are still resolvable by name and by deserialisation, just not by .NET type.
            mKnownNames[ti.TypeName] = ti;
            mKnownDeserializedNames [ti.TypeName] = ti.DotNetType;
        }

        /// <summary>
        /// Provides a mechanism for obtaining build UniformValuesListTypes.
        /// </summary>
        /// <param name="memberType">The parameter TypeInfo.</param>
        /// <returns>Corresponding TypeInfo.</returns>
        internal static TypeInfo GetUniformValuesListType (TypeInfo memberType)
        {
            TypeInfo ti = GetTypeInfo
                ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList< " + memberType.TypeName + " >");
            // The caller's member TypeInfo replaces the parameter on the returned clone.
            // GetTypeInfo cloned it, so the cached entry is not changed.
            ti.Parameter = memberType;
            return ti;
        }

        /// <summary>
        /// Provides a constructive mechanism for creating known template types with arbitrary parameters.
        /// </summary>
        /// <param name="template">The template type to build.</param>
        /// <param name="parameter">The parameter type to build the template type with.</param>
        /// <returns>The templated TypeInfo.</returns>
        /// <exception cref="IllegalArgumentException">
        /// <list type="bullet">
        /// <item><description>The @a template type is not a supported type.</description></item>
        /// <item><description>BoxedTypedNamedValues are poorly defined for non-NamedValues types.</description></item>
        /// </list>
        /// </exception>
        public static TypeInfo GetTemplatedTypeInfo (TemplateType template, TypeInfo parameter)
        {
            // It's potentially not quite as safe to construct template types out of everything in the way
            // that the compilation library can produce types that are impossible to manufacture: for example,
            // IVUniformIterator<Object> is just not safe for most purposes, but the compilation library will
            // readily construct it as an object.


            if (TemplateType.NotATemplate == template)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("template");
            }

            // NullArgumentException inherreits from IllegalArgumentException, so testing for Null explicitly
            // is ok.
            if (parameter == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName ("parameter");
            }

            // The boxed form is accepted only for NamedValues parameters. The uniform forms are
            // checked next and require primitive named values.
            if (TemplateType.BoxedTypedNamedValues == template && TypeCategory.NamedValues != parameter.TypeCategory)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("parameter");
            }

            switch (template)
            {
                case TemplateType.UniformCollection:
                case TemplateType.UniformList:
                case TemplateType.UniformRemotableIterator:
                case TemplateType.UniformValuesList:
                    {
                        if (!parameter.IsPrimitiveNamedValues)
                        {
                            throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("parameter");
                        }
                    }
                    break;
            }
            
            string templatedTypeName = null;
            System.Type template_type = null;
            switch (template)
            {
                case TemplateType.BoxedTypedNamedValues:
                    template_type = null;
                    templatedTypeName = mBoxedTypedNamedValues;
                    break;

                case TemplateType.Collection:
                    template_type = typeof (IRCollection<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    break;

                case TemplateType.UniformCollection:
                    template_type = typeof (IRUniformCollection<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    break;

                case TemplateType.List:
                    template_type = typeof (IRList<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    break;

                case TemplateType.UniformList:
                    template_type = typeof (IRUniformList<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    break;

                case TemplateType.RemotableIterator:
                    template_type = typeof (IVIterator<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    break;

                case TemplateType.UniformRemotableIterator:
                    template_type = typeof (IVUniformIterator<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    break;

                case TemplateType.Values:
                    template_type = typeof (System.Collections.Generic.ICollection<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    break;

                case TemplateType.ValuesList:
                    template_type = typeof (System.Collections.Generic.IList<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    
                    break;

                case TemplateType.UniformValuesList:
                    template_type = typeof (IUniformValuesList<>);
                    templatedTypeName = (string) mTemplateNames[template_type];
                    break;
            }
           
            TypeInfo ret;

            lock (mLock)
            {
               // The cached TypeInfo is cloned before the caller's parameter object is attached,
               // so the registered entry keeps its own parameter.
               ret = (TypeInfo) InnerGetTemplatedTypeInfo(templatedTypeName, template_type,
                   parameter.TypeName, parameter.DotNetType).Clone();
                ret.Parameter = parameter;
            }
           
            return ret;
        }

        public static TypeInfo GetPrimtiveObjectTypeInfo()
        {
            return GetTypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveObject");
        }

        public static TypeInfo GetTypeUnsafeValuesListTypeInfo()
        {
            return GetTypeInfo ("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.TypeUnsafeValuesList");
        }
    }
}
