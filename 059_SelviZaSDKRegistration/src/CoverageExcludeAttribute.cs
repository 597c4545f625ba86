/// <summary>
/// Empty marker attribute; lacking AttributeUsage, it fits any target, once.
/// </summary>
internal class CoverageExcludeAttribute : System.Attribute {
}
