namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Gives the fenced points, or without a fence the visible points, category 1.
    /// </summary>
    public class Categorize1Tool : SetCategoryTool
    {
        protected override int Category
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public override string Name
        {
            get { return StringConstants.Categorize1Tool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public override string Guid
        {
            get { return StringConstants.Categorize1Guid; }
        }
    }
}
