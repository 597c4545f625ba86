namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// This class of IView provides the main application IView object.
    /// </summary>
    public class ApplicationMainFormView : MvcFormView
    {
        #region Public Methods
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ApplicationMainFormView() : base()
        {
        }

        #endregion
    }
}
