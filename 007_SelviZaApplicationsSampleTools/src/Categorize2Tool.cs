namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Gives the fenced points, or without a fence the visible points, category 2.
    /// </summary>
    public class Categorize2Tool : SetCategoryTool
    {
        protected override int Category
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public override string Name
        {
            get { return StringConstants.Categorize2Tool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public override string Guid
        {
            get { return StringConstants.Categorize2Guid; }
        }
    }
}
