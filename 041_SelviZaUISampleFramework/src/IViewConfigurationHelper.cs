using System.Xml.XPath;


namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// Schematise the configuration of an IView. (conditionnal sequence of generic calls)
    /// </summary>
   public interface IViewConfigurationHelper
    {
        /// <summary>
        /// The document must be an XmlDocument whose second child is the view root.
        /// </summary>
        void Configure(IView view, System.Xml.XPath.IXPathNavigable configDoc, string path);
    }
}
