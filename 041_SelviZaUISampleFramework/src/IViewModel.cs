using System;
using System.Xml.XPath;


namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for IViewModel.
	/// </summary>
	/// <version version="1.0.0">First Release</version>
    public interface IViewModel
    {
        /// <summary>
        /// Resets the tool store; call it once, before use.
        /// </summary>
        void Initialize(IController controller);

        /// <summary>
        /// This controller interface can be retained by the View.
        /// </summary>
        IDataModel DataModel { get; set; }

        IController Controller { get; }
        void Configure(IXPathNavigable configDoc);

        /// <summary>
        /// DynamicConfigurator linkage 
        /// </summary>
        object GetInterface(Type interfaceNeeded);

        /// <summary>
        /// Adds an interface into the tools collection
        /// </summary>
        /// <param name="interfaceToAdd"></param>
        void AddInterface(object interfaceToAdd);

        /// <summary>
        /// removes an interface from the Tools collection
        /// </summary>
        /// <param name="toRemove"></param>
        /// <returns></returns>
        bool RemoveInterface(object toRemove);
    }
}
