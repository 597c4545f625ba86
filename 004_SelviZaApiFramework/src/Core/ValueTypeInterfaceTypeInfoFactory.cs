using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core {
  // read-only singleton with caching functions
  // for internal framework use only

  internal static class ValueTypeInterfaceTypeInfoFactory
  {
    //
    // Factory Methods for Types:
    //

    // create new TypeInfo
    private static ValueTypeInterfaceTypeInfo GetTypeInfo (string typeName,
      string truncationTypes, Type dotNetType)
    {
      if (truncationTypes == null) {
        truncationTypes = typeName;
      }
      // search for a base type
      for (Type baseType = dotNetType.BaseType; baseType != null; baseType = baseType.BaseType) {
        // Only the nearest registered ancestor is needed, because its TruncationTypes already
        // lists its own ancestors. Passing allowNull true means an unqualified base class is
        // skipped without throwing.
        ValueTypeInterfaceTypeInfo baseTypeInfo = InnerGetTypeInfo (baseType, true);
        if (baseTypeInfo != null) {
          // For example, "A:X" plus an ancestor list of "A:B,A:C" gives "A:X,A:B,A:C". The type's
          // own name always comes first, followed by the fallbacks from nearest to farthest.
          truncationTypes += ("," + baseTypeInfo.TruncationTypes);
          break;
        }
      }
      return new ValueTypeInterfaceTypeInfo (typeName, truncationTypes, dotNetType);
    }

    // retrieve ValueTypeInterfaceTypeInfo object for .Net type 'type'
    // try to register, if 'type' is not already known
    // return null, if 'type' is not valid for registration
    public static ValueTypeInterfaceTypeInfo GetTypeInfo (Type type)
    {
      ValueTypeInterfaceTypeInfo res;
      // All three Hashtables are read and written only under mLock. The Inner* methods and
      // everything they call assume the lock is already held.
      lock (mLock) {
        res = InnerGetTypeInfo (type);
      }
      return res;
    }

    private static ValueTypeInterfaceTypeInfo InnerGetTypeInfo (Type type)
    {
      return InnerGetTypeInfo (type, false);
    }

    private static ValueTypeInterfaceTypeInfo InnerGetTypeInfo (Type type, 
      bool allowNull)
    {
      // look if we already know .Net type
      ValueTypeInterfaceTypeInfo res 
        = (ValueTypeInterfaceTypeInfo)mKnownTypes[type];
      if (res == null) {
        if (type.IsGenericType && (!type.ContainsGenericParameters)) {
          // name unique to specialized generic class
          // see if we know generic template
          Type templateType = type.GetGenericTypeDefinition ();
          // !allowNull makes the public path throw for an unusable template, while the base-class
          // walk only gets false.
          if (CheckAndLoadTemplateType (templateType, null, !allowNull)) {
            // create TypeInfo
            TypeInfo paramTi = TypeInfoFactory.GetTypeInfo (
              type.GetGenericArguments ()[0]);
            // The "< " and " >" spacing must match the key built in GetGenericType. Otherwise
            // lookups in mKnownDeserializedNames miss.
            string nameSuffix = GetFullName (templateType) + "< " + 
              paramTi.TypeName + " >";
            string templNameSuffix = null;
            // determine additional supported template names (if any)
            string[] truncTypes = paramTi.TruncationTypes.Split (new char[] { ',' });
            if (truncTypes.GetLength (0) > 1) {
              StringBuilder sb = new StringBuilder (nameSuffix);
              int max = truncTypes.GetLength (0);
              for (int idx = 1; idx < max; idx++) {
                // .Net type
                paramTi = TypeInfoFactory.GetTypeInfo (truncTypes[idx]);
                string actFullName = GetFullName (templateType) + "< " + 
                  paramTi.TypeName + " >";
                if (mKnownDeserializedNames[actFullName] != null) {
                  sb.Append (',');
                  sb.Append (actFullName);
                } else {
                  // not yet known: construct the type
                  try {
                    // MakeGenericType throws ArgumentException when the argument violates the
                    // template's constraints. That fallback name is then left out of the list
                    // rather than failing the whole registration.
                    Type actType = templateType.MakeGenericType (
                      new Type[] { paramTi.DotNetType });
                    mKnownDeserializedNames[actFullName] = actType;
                    sb.Append (',');
                    sb.Append (actFullName);
                  }
                  catch (ArgumentException) {
                  }
                }
              }
              templNameSuffix = sb.ToString ();
            }
            res = GetTypeInfo (nameSuffix, templNameSuffix, type);
          }
        } else if (CheckAndLoadRegularType (type, null, !allowNull)) {
          String fullName = GetFullName (type);
          res = GetTypeInfo (fullName, null, type);
        }
      }
      if (res != null) {
        // Only successes are cached, so a type that fails the checks is re-examined on every call.
        mKnownTypes[type] = res;
      }
      return res;
    }

    //
    // recursively search the deserialized names 
    // in a comma-separated list and return the first match
    //
    internal static Type GetDeserializedType (string truncationTypes)
    {
      Type res;
      lock (mLock) {
        // Same lock as GetTypeInfo, since resolving names also fills the shared caches.
        res = InnerGetDeserializedType (truncationTypes);
      }
      return res;
    }

    private static Type InnerGetDeserializedType (string truncatableTypes)
    {
      Type res = null;
      string[] names = truncatableTypes.Split (new char[] { ',' });
      var max = names.GetLength (0);
      int idx;
      // When a name resolves, the for-increment still runs once before the condition fails. So idx
      // ends one past the match, and the caching loop below includes the matched name.
      for (idx = 0; res == null && idx < max; idx++) {
        // Normalizing in place means the names cached below are stored in normalized form.
        names[idx] = TypeFactoryUtilities.NormalizeName (names[idx]);
        res = InnerGetType (names[idx]);
      }
      if (res == null) {
        // The error message names only the first entry, which is the most specific name in the
        // list.
        throw SyroNo<IllegalArgumentException>.ConstructFromResource (
          StringTable.NoTypeForValueTypeInterfaceTypeInfo, names[0]);
      } else {
        // cache the 'truncated' names up to the match
        int count = idx;
        // Every name tried before the match is mapped to the matched type. A later lookup of the
        // same list then resolves on its first entry.
        for (idx = 0; idx < count; idx++) {
          mKnownDeserializedNames[names[idx]] = res;
        }
      }
      return res;
    }

    private static Type InnerGetType (string typeName)
    {
      Type res = (Type)mKnownDeserializedNames[typeName];
      if (res == null) {
        // maybe it's a generic template type
        string templName = TypeFactoryUtilities.GetTemplateName (typeName);
        string parName = TypeFactoryUtilities.GetParameterName (typeName);
        if (templName != null && parName != null) {
          res = GetGenericType (templName, parName);
        } else {
          // a 'regular' type
          res = GetRegularType (typeName);
        }
      }
      return res;
    }

    private static Type GetGenericType (string templateName, string parameterName)
    {
      Type res = null;
      Type templType = GetTemplateType (templateName);
      if (templType != null) {
        Type paramType = TypeInfoFactory.GetType (parameterName);
        if (paramType != null) {
          try {
            res = templType.MakeGenericType (paramType);
            // The constructed type is cached under its full generic name, so InnerGetType finds it
            // directly next time.
            mKnownDeserializedNames[templateName + "< " + parameterName + " >"] = res;
          }
          catch (System.ArgumentException) {
          }
        }
      }
      return res;
    }

    private static Type GetTemplateType (string templateName)
    {
      Type res = (Type)mKnownDeserializedTemplateNames[templateName];
      if (res == null) {
        TypeFactoryUtilities.TypeNames typeNames
          = TypeFactoryUtilities.GetTypeNames (templateName);
        Assembly assembly = null;
        if (typeNames.AssemblyName.Length > 0) {
          try {
            // An IOException such as a missing assembly file is swallowed, and the name then
            // resolves to null.
            assembly = Assembly.Load (typeNames.AssemblyName);
          }
          catch (IOException) {
          }
        }
        if (assembly != null) {
          // template consists of 1 template parameter
          res = assembly.GetType (typeNames.ClassName + "`1");
          // can this type be handled?
          if ((res != null) && (!CheckAndLoadTemplateType (res, templateName, false))) {
            // no
            res = null;
          }
        }
      }
      return res;
    }

    private static Type GetRegularType (string typeName)
    {
      Type res = (Type)mKnownDeserializedNames[typeName];
      if (res == null) {
        TypeFactoryUtilities.TypeNames typeNames
          = TypeFactoryUtilities.GetTypeNames (typeName);
        Assembly assembly = TypeFactoryUtilities.GetAssemblyFromShortName (typeNames.AssemblyName);
        if (assembly != null) {
          res = assembly.GetType (typeNames.ClassName);
          // can this type be handled?
          if ((res != null) && (!CheckAndLoadRegularType (res, typeName, false))) {
            // no
            res = null;
          }
        }
      }
      return res;
    }

    //
    // check if type can be registered
    //
    private static bool CheckType (Type toCheck, bool throwOnFalse)
    {
      bool res = true;
      // type must not be abstract or interface
      if (toCheck.IsAbstract || toCheck.IsInterface) {
        res = false;
      }
      // type must implement IVValueTypeInterface interface
      if (res && (!toCheck.GetInterfaces ().Contains (typeof (IVValueTypeInterface)))) {
        res = false;
      }
      // type must contain a serializable constructor
      if (res && (toCheck.GetConstructor (mSerialParams) == null)) {
        res = false;
      }

      // This block reports failures of the first three checks before the attribute is checked. The
      // attribute check below can therefore only be reached with res false when throwOnFalse is
      // false.
      if (res == false) {
        if (throwOnFalse) {
          throw SyroNo<IllegalArgumentException>.ConstructFromResource (
            StringTable.TypeNotIVImpl, toCheck.FullName);
        }
      }

      // type must have a ValueTypeInterfaceTypeInfo attribute
      object[] attributes = toCheck.GetCustomAttributes (typeof (ValueTypeInterfaceTypeInfoAttribute), false);
      // Exactly one ValueTypeInterfaceTypeInfoAttribute is required. GetFullName indexes
      // attributes[0] and relies on this check having passed.
      if (attributes.GetLength (0) != 1) {
        res = false;
      }
      if (res == false) {
        if (throwOnFalse) {
          throw SyroNo<IllegalArgumentException>.ConstructFromResource (
            StringTable.TypeHasNoIVTypeInfo, toCheck.FullName);
        }
      }

      return res;
    }

    //
    // get full name of type ('Assembly:NameSpace.ClassName')
    //
    private static String GetFullName (Type type)
    {
      string res = null;
      object[] attributes =
        type.GetCustomAttributes (typeof (ValueTypeInterfaceTypeInfoAttribute), false);
      ValueTypeInterfaceTypeInfoAttribute ityTypeInfo =
        (ValueTypeInterfaceTypeInfoAttribute)attributes[0];
      // A non-empty Alias replaces the whole generated name, including the assembly part.
      if (ityTypeInfo.Alias.Length > 0) {
        res = ityTypeInfo.Alias;
      } else {
        string typeName = type.FullName;
        if (type.IsGenericType && type.IsGenericTypeDefinition) {
          // The `1 arity suffix is cut from template names, so a name looks like "Asm:Ns.Cls".
          typeName = typeName.Substring (0, typeName.IndexOf ('`'));
        }
        if (ityTypeInfo.ClassPrefix.Length > 0) {
          typeName = ityTypeInfo.ClassPrefix + '.' + typeName;
        }
        // For example, assembly "Lib", ClassPrefix "P" and type "N.C" give "Lib:P.N.C".
        res = type.Assembly.GetName ().Name + ":" + typeName;
      }
      return res;
    }

    private static bool CheckAndLoadTemplateType (Type template, string templateName, bool throwOnFalse)
    {
      bool res = CheckType (template, throwOnFalse);
      if (res) {
        // A closed generic or non-generic class is rejected here; only open definitions qualify as
        // templates.
        if (!template.IsGenericType || !template.IsGenericTypeDefinition) {
          // must be a template
          res = false;
        }
      }
      if (res) {
        // must have exactly 1 template parameter
        Type[] parameters = template.GetGenericArguments ();
        // Name building and GetTemplateType both assume a single type parameter.
        if (parameters.GetLength (0) != 1) {
          res = false;
        }
      }

      if (res == false) {
        if (throwOnFalse) {
          throw SyroNo<IllegalArgumentException>.ConstructFromResource (
            StringTable.TypeNotIVImpl, template.FullName);
        }
      }

      if (res) {
        // must match name given as parameter (null: none given)
        String fullName = GetFullName (template);
        if (templateName != null && (!fullName.Equals (templateName))) {
          if (throwOnFalse) {
            throw SyroNo<IllegalArgumentException>.ConstructFromResource (
              StringTable.TypeTypeNameMismatch, template.FullName, templateName);
          }
          res = false;
        } else {
          // remember template
          mKnownDeserializedTemplateNames[fullName] = template;
        }
      }
      return res;
    }

    private static bool CheckAndLoadRegularType (Type regularType, string typeName, bool throwOnFalse)
    {
      bool res = CheckType (regularType, throwOnFalse);
      if (res) {
        // must match name given as parameter (null: none given)
        String fullName = GetFullName (regularType);
        if (typeName != null && (!typeName.Equals (fullName))) {
          if (throwOnFalse) {
            throw SyroNo<IllegalArgumentException>.ConstructFromResource (
              StringTable.TypeTypeNameMismatch, regularType.FullName, typeName);
          }
          res = false;
        } else {
          // remember type
          mKnownDeserializedNames[fullName] = regularType;
        }
      }
      return res;
    }

    //
    // Factory Members
    //

    // maps .Net types to ValueTypeInterfaceTypeInfo objects
    private static Hashtable mKnownTypes = new Hashtable ();

    // maps deserialization type names ('Assembly:Type' or "Assembly:Type1,Assembly:Type2,Assembly:Type3")
    // to .Net types (can be unbuilt generic)
    private static Hashtable mKnownDeserializedNames = new Hashtable ();

    // maps deserialization type names ('Assembly:NameSpace.Class') to .Net generic types (no parameter)
    private static Hashtable mKnownDeserializedTemplateNames = new Hashtable ();

    // mutex used to sequentialize access to static members.
    private static object mLock = new object ();

    // serialization constructor
    private static readonly Type[] mSerialParams
      = { typeof (System.Runtime.Serialization.SerializationInfo), typeof (System.Runtime.Serialization.StreamingContext) };
  }
}
