using System;
using System.Collections;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core.Utilities;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// This abstraction is used to reduce the size of the delegate re-targeting problem.
    /// </summary>
    public class ValueTypeCollectionBuilderWorker : IValueTypeCollectionBuilderWorker
    {
        #region Private Fields

        /// <summary>
        /// A hash-table that contains a mapping between .NET type and a corresponding
        /// container.
        /// </summary>
        private Hashtable mClassByType = new Hashtable();


        #endregion

        #region Public Methods

        /// <summary>
        /// This function is used to find the class used for a specific type. The basic idea
        /// is to put a set of container-classes corresponding to a .NET types inly the number
        /// of .NET-types is fairly small.
        /// </summary>
        /// <param name="template">Store in vector or list</param>
        /// <param name="memberType">Type-Parameter</param>
        private Type GetCollectionType(TemplateType template,
                                       Type memberType,
                                       TypeCategory memberCategory)
        {
            Type result = null;
            // All cache lookups and fills happen under this lock, so concurrent callers share one
            // Types entry per element type.
            lock (mClassByType)
            {
                // It must have a .NET type.
                Types types = (Types)mClassByType[memberType];
                if (types == null)
                {
                    types = new Types();
                    mClassByType[memberType] = types;
                }

                // Is it a normal c# list?
                if (template == TemplateType.UniformValuesList)
                {
                    if (types.mUniformListType == null)
                    {
                        // Uniform-value lists are keyed only by element type; the member category
                        // is ignored for them.
                        types.mUniformListType = typeof(ListUniformValuesList<>)
                                                 .MakeGenericType(memberType);
                    }
                    result = types.mUniformListType;
                }
                else
                {
                    if (types.mListType == null)
                    {
                        // A type class must also have a .NET type class corresponding
                        // to the collection.
                        Type listType = null;
                        // A null result means the elements are neither cloned nor copied, so
                        // ObjectList is used; true selects CloneList and false selects CopyList.
                        bool? copyUsingCloneMethod = ObjectUtilities.CopyUsingCloneMethod(memberCategory);
                        if (!copyUsingCloneMethod.HasValue)
                        {
                            listType = typeof(ObjectList<>);
                        }
                        else if(copyUsingCloneMethod.Value)
                        {
                            listType = typeof(CloneList<>);
                        }
                        else
                        {
                            listType = typeof(CopyList<>);
                        }
                        // The list type is built once per element type and cached. The category
                        // affects only the first call, so a later call with the same .NET type but
                        // a different category gets the cached type.
                        types.mListType = listType.MakeGenericType(memberType);
                    }
                    result = types.mListType;
                }
            }
            return result;
        }

        /// <summary>
        /// Get collection type.
        /// </summary>
        /// <param name="dotNetType">dot net type</param>
        /// <returns>collection type</returns>
        private Type GetCollectionType(Type dotNetType)
        {
            return this.GetCollectionType(TypeInfoFactory.GetTypeInfo(dotNetType));
        }

        /// <summary>
        /// Find the correct  CollectionType.
        /// </summary>
        /// <param name="type">type</param>
        /// <returns>collection type</returns>
        private Type GetCollectionType(TypeInfo type)
        {
            return this.GetCollectionType(type.Template, type.Parameter.DotNetType,
                                          type.Parameter.TypeCategory);
        }
        /// <summary>
        /// Builds IEnumerable&lt;T&gt; for the element type so constructors that take a source
        /// sequence can be found by exact signature.
        /// </summary>
        private Type GetEnumerableType(TypeInfo type)
        {
            Type result = null;
            lock (mClassByType)
            {
                // It must have a .NET type.
                Type memberType = type.Parameter.DotNetType;
                Types types = (Types)mClassByType[memberType];
                if (types == null)
                {
                    types = new Types();
                    mClassByType[memberType] = types;
                }
                if (types.mEnumerableType == null)
                {
                    types.mEnumerableType = typeof(IEnumerable<>).MakeGenericType(memberType);
                }
                result = types.mEnumerableType;
            }
            return result;
        }

        /// <summary>
        /// Create collection.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="capacity">capacity</param>
        /// <returns>IEnumerable</returns>
        public IEnumerable CreateCollection(TypeInfo type, int capacity)
        {
            Type dotNetType = this.GetCollectionType(type);
            object[] args;
            // ListUniformValuesList has a different constructor that other
            // list types.
            System.Reflection.ConstructorInfo info;
            // Uniform-value lists take (TypeInfo parameter, int capacity); the other list types
            // take (int capacity, TypeInfo list type). The argument order must match each
            // signature.
            if (type.Template == TemplateType.UniformValuesList)
            {
                info = dotNetType.GetConstructor(_TypeCapacity);
                args = new object[] {type.Parameter, capacity};
            }
            else
            {
                info = dotNetType.GetConstructor(_CapacityType);
                args = new object[] {capacity, type};
            }
            // GetConstructor returns null when no match exists, so a list class without the
            // expected constructor fails here on Invoke.
            return (IEnumerable)info.Invoke(args);
        }

        /// <summary>
        /// Create collection.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="capacity">capacity</param>
        /// <param name="dotNetType">dotNetType</param>
        /// <returns>IEnumerable</returns>
        public IEnumerable CreateCollection(TypeInfo type, int capacity, Type dotNetType)
        {
            // The template is taken from the TypeInfo of dotNetType, but the arguments always use
            // the (int, TypeInfo) form, so a uniform-value template would find no matching
            // constructor.
            dotNetType = this.GetCollectionType(dotNetType);
            object[] args = new object[] {capacity, type};
            System.Reflection.ConstructorInfo info = dotNetType.GetConstructor(_CapacityType);
            return (IEnumerable)info.Invoke(args);
        }

        /// <summary>
        /// Create collection.
        /// </summary>
        /// <param name="type">Type</param>
        /// <returns>IEnumerable</returns>
        public IEnumerable CreateCollection(TypeInfo type)
        {
            Type dotNetType = this.GetCollectionType(type);
            object[] args;
            if (type.Template != TemplateType.UniformValuesList)
            {
                args = new object[] {type};
            }
            else
            {
                // Uniform-value lists receive the element TypeInfo, while other lists receive the
                // whole list TypeInfo.
                args = new object[] {type.Parameter};
            }
            System.Reflection.ConstructorInfo info = dotNetType.GetConstructor(_TypeOnly);
            return (IEnumerable)info.Invoke(args);
        }

        /// <summary>
        /// Create collection.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="collection">collection</param>
        /// <returns>IEnumerable</returns>
        public IEnumerable CreateCollection(TypeInfo type, IEnumerable collection)
        {
            Type dotNetType = this.GetCollectionType(type);
            object[] args;
            System.Reflection.ConstructorInfo info;
            if (type.Template == TemplateType.UniformValuesList)
            {
                info = dotNetType.GetConstructor(new Type[] {typeof(TypeInfo),
                                                             this.GetEnumerableType(type)});
                // The collection is passed as-is, so it must be assignable to IEnumerable<T> for
                // the element type, or Invoke throws.
                args = new object[] {type.Parameter, collection};
            }
            else
            {
                info = dotNetType.GetConstructor(new Type[] {this.GetEnumerableType(type),
                                                             typeof(TypeInfo)});

                args = new object[] {collection, type};
            }
            return (IEnumerable)info.Invoke(args);
        }

        /// <summary>
        /// Create collection.
        /// </summary>
        /// <param name="listType">Collection-Type descriptor</param>
        /// <param name="size">capacity</param>
        /// <returns>IEnumerable</returns>
        public IEnumerable CreateDefaultPrimitiveList(TypeInfo listType, int size)
        {
            // The size is used as the capacity, and the loader then adds size default elements, so
            // the list ends with Count equal to size. For example, size 3 on an int list gives
            // three zeros.
            IEnumerable result = this.CreateCollection(listType, size);

            // Only the eight primitive element types have loaders; any other element type throws
            // KeyNotFoundException.
            mDefaultLoaderByType[listType.Parameter.DotNetType].Load(result, size);
            return result;
        }

        #endregion

        #region Static Fields

        // For performance we reuse parameter-arrays when creating lists using the reflection-API.
        private static readonly Type[] _TypeOnly = new Type[] {typeof(TypeInfo)};
        private static readonly Type[] _CapacityType = new Type[] {typeof(int), typeof(TypeInfo)};
        private static readonly Type[] _TypeCapacity = new Type[] {typeof(TypeInfo), typeof(int)};

        #endregion


        #region Non-Public Constructors

        /// <summary>
        /// Initializes static fields.
        /// </summary>
        static ValueTypeCollectionBuilderWorker()
        {
            // The loader table is filled once in the static constructor and only read afterwards,
            // so lookups need no lock.
            mDefaultLoaderByType[typeof (bool)] = new PrimitiveDefaultLoader<bool>();
            mDefaultLoaderByType[typeof (char)] = new PrimitiveDefaultLoader<char>();
            mDefaultLoaderByType[typeof (byte)] = new PrimitiveDefaultLoader<byte>();
            mDefaultLoaderByType[typeof (short)] = new PrimitiveDefaultLoader<short>();
            mDefaultLoaderByType[typeof (int)] = new PrimitiveDefaultLoader<int>();
            mDefaultLoaderByType[typeof (long)] = new PrimitiveDefaultLoader<long>();
            mDefaultLoaderByType[typeof (float)] = new PrimitiveDefaultLoader<float>();
            mDefaultLoaderByType[typeof (double)] = new PrimitiveDefaultLoader<double>();
        }

        #endregion
        #region Non-Public Types

        /// <summary>
        /// This class contains the types needed for a given .NET type.
        /// </summary>
        private class Types
        {
            public Type mListType;
            public Type mUniformListType;
            public Type mEnumerableType;
        }

        #endregion

        #region Non-Public Fields

        /// <summary>
        /// A set of loaders for filling an initialized list with default values.
        /// </summary>
        private static readonly IDictionary<Type, IDefaultLoader>
            mDefaultLoaderByType = new Dictionary<Type, IDefaultLoader>();

        private interface IDefaultLoader
        {
            void Load(IEnumerable target, int size);
        }

        #endregion

        #region Non-Public Classes

        private class PrimitiveDefaultLoader<T> : IDefaultLoader
            where T : new()
        {
            public void Load(IEnumerable target, int size)
            {
                // The target must implement ICollection<T> for the same T, or the cast throws.
                ICollection<T> collection = (ICollection<T>)target;
                T defaultValue = this.mDefaultValue;
                for (int i = 0; i < size; i++)
                {
                    collection.Add(defaultValue);
                }
            }

            /// <summary>
            /// Initializes mDefaultValue.
            /// </summary>
            public PrimitiveDefaultLoader()
            {
                // For the value types registered here, default(T) is never null, so this always
                // yields zero, false or '\0'.
                this.mDefaultValue = default(T) == null ? new T() : default(T);
            }

            private T mDefaultValue;
        }

        #endregion

    } // End class ValueTypeCollectionBuilderWorker
}//End of namespace SelviZa.ApiFramework.Core
