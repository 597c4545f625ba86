using SelviZa.Predicates;

namespace SelviZa.Predicates.General
{
    /// <summary>
    /// Common factory interface for predicates that test bounds related relationships.
    /// Types and sizes of parameters will identify the specific type of predicate that is returned.
    /// </summary>
    public interface IBoundsPredicateFactory
    {
        /// <summary>
        /// Creates a new predicate using a single specified bound value. 
        /// </summary>
        /// <param name="fieldName">If not empty, indicates that the predicate is to be applied to a packed struct, and the parameter value is the name of the field to extract for evaluation.
        /// Use of this parameter is optional.</param>
        /// <param name="value">The data to use in the predicate</param>
        /// <returns>A "bounds containment test" predicate</returns>
        /// <remarks>The returned predicate tests whether a single value is contained by the bounds container.
        /// Only the + and - containment test histograms are important for this predicate.</remarks>
        ITraversalPredicate CreateFromSingleValue(string fieldName, object value);


        /// <summary>
        /// Creates a new predicate using a sorted, unique, enumerated type.
        /// </summary>
        /// <param name="fieldName">If not empty, indicates that the predicate is to be applied to a packed struct, and the parameter value is the name of the field to extract for evaluation.
        /// Use of this parameter is optional.</param>
        /// <param name="sortedList">The data to use in the predicate. If the data isn't comparable then the predicate will throw exception when called</param>
        /// <returns>A "bounds containment test" predicate</returns>
        /// <remarks>The returned predicate tests whether the bounds container is contained in, contains, or intersects with the input bounds.
        /// This variant works with sorted bounds, where the sorted bounds is an enumerated type. 
        /// Only the + and - containment test histograms are important for this predicate.</remarks>
        ITraversalPredicate CreateFromSortedList(string fieldName, object sortedList);

        /// <summary>
        /// Creates a new predicate using a low and high bound.
        /// </summary>
        /// <param name="fieldName">If not empty, indicates that the predicate is to be applied to a packed struct, and the parameter value is the name of the field to extract for evaluation.
        /// Use of this parameter is optional.</param>
        /// <param name="low">The data to use as the low bound in the predicate. If the data isn't comparable then the predicate will throw exception when called</param>
        /// <param name="high">The data to use as the highbound in the predicate. If the data isn't the same as the low value then the predicate will throw exception when called</param>
        /// <returns>A "bounds containment test" predicate</returns>
        /// <remarks>The returned predicate tests whether the bounds container is contained by, contains, or intersects with the input bounds, where the bounds test is defined
        /// by a low and high value.  
        /// All four of + - hit pass fail bitmaps are important for this predicate.
        /// </remarks>
        ITraversalPredicate CreateFromRange(string fieldName, object low, object high);
    }
}
