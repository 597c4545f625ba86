namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Cloning and comparison that carry a visitor through an object graph, so that shared and
	/// cyclic references are copied or compared once.
	/// </summary>
	internal interface IVisitorCloneable
	{
		/// <summary>Clones the object, reusing the copies the visitor already knows.</summary>
		object Clone(CopyVisitor cloned);

		/// <summary>Compares the object, taking the pairs the visitor already knows as equal.</summary>
		bool Equals(object other, ComparisonVisitor compared);
	}
}
