/*
 * Hands out one bounds factory per element type, building it on the first request and caching it
 * for later calls. GetFactory looks the type up under a lock. On a miss, BuildBoundsFactory makes
 * either the boolean factory or, by reflection, a generic comparable factory that is told whether
 * the type is discrete. Factories come back as object, so callers cast them to the matching
 * generic factory type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SelviZa.Predicates.General
{
    public class BoundsOfComparableTypeFactoryFactory
    {
        /// <summary>
        /// Maps each element type to its factory. It is read and written only inside the lock in
        /// GetFactory.
        /// </summary>
        private readonly IDictionary<Type, object> _BoundsFactories = new Dictionary<Type, object>();
        private readonly object _Lock = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool IsDiscrete(Type type)
        {
            // Only these integer-like types count as discrete. Float, double and all other types
            // are treated as continuous.
            return type.Equals(typeof(byte)) ||
                   type.Equals(typeof(char)) ||
                   type.Equals(typeof(short)) ||
                   type.Equals(typeof(int)) ||
                   type.Equals(typeof(long));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual object BuildBoundsFactory(Type type)
        {
            if (typeof(bool).Equals(type))
                return new BoundsOfBooleanFactory();

            Type factoryType = typeof(BoundsOfComparableTypeFactory<>).MakeGenericType(new[]
            {
                type
            });

            // The generic factory declares a single public constructor, which takes the discrete
            // flag, so index 0 is that constructor. For a type that breaks its IComparable or
            // IEquatable constraint, MakeGenericType throws before this point.
            ConstructorInfo ctorInfo = factoryType.GetConstructors()[0];
            return ctorInfo.Invoke(new object[]
            {
                IsDiscrete(type)
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object GetFactory(Type type)
        {
            // The lock makes lookup and insert one step. Two threads asking for the same type
            // therefore get the same factory instance, and Add never meets a duplicate key.
            lock(_Lock)
            {
                object factory = null;
                if (!_BoundsFactories.TryGetValue(type, out factory))
                {
                    factory = BuildBoundsFactory(type);
                    _BoundsFactories.Add(type, factory);
                }

                return factory;
            }
        }
    }

    public class BoundsOfComparableTypeFactory<T> where T : IComparable<T>, IEquatable<T>
    {
        private readonly bool _IsDiscrete;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundsOfComparableTypeFactory(bool isDiscrete)
        {
            _IsDiscrete = isDiscrete;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IBoundsOfType<T> CreateFromSingleValue(T value)
        {
            return new BoundsSingleComparableValue<T>(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IBoundsOfType<T> CreateFromRange(T low, T high)
        {
            // Equal endpoints collapse to a single value. For example, CreateFromRange(5, 5)
            // yields single-value bounds for 5, while (3, 7) yields a range that carries the
            // discrete flag.
            if (!low.Equals(high))
                return new BoundsOfComparableRange<T>(low, high, _IsDiscrete);
            return CreateFromSingleValue(low);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IBoundsOfType<T> CreateFromSortedList(IList<T> values)
        {
            // Every count except one becomes sorted-list bounds, including an empty list. The list
            // is passed on as given, with no sorting here.
            if (values.Count!=1)
            {
                IBoundsOfType<T> bounds = new BoundsSortedComparableList<T>(values);
                return bounds;
            }

            return new BoundsSingleComparableValue<T>(values[0]);
        }
    }
}
