namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Gives the fenced points, or without a fence the visible points, category 0.
    /// </summary>
    public class Categorize0Tool : SetCategoryTool
    {
        protected override int Category
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        public override string Name
        {
            get { return StringConstants.Categorize0Tool; }
        }

        /// <summary>
        /// Gets the GUID of the tool.
        /// </summary>
        public override string Guid
        {
            get { return StringConstants.Categorize0Guid; }
        }
    }
}
