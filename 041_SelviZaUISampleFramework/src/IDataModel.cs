using System;
using System.Xml.XPath;


namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for IDataModel.
	/// </summary>
	/// <version version="1.0.0">First Release</version>
	public interface IDataModel
	{
        /// <summary>
        /// Called with a file loaded from the ConfigFile node, before the controller exists.
        /// </summary>
        void Configure(IXPathNavigable configDoc);

        /// <summary>
        /// Associates an eventhandle to this event. Whenever the model has changed
        /// it will fire this event to inform any parties.
        /// </summary>
        event EventHandler Changed;
	}
}
