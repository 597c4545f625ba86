/*
 * Controller contract used by view configuration: a created controller gets Configure with its own
 * XML document, then Initialize with the view and data model.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Windows.Forms;


namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for IController.
	/// </summary>
	/// <version version="1.0.0">First Release</version>
	public interface IController
	{
		IDataModel DataModel { get; set; }
        IViewModel ViewModel { get; set; }
        IView View { get; }

        /// <summary>
        /// Called after the view is initialized; dataModel is null when the view configuration has
        /// no Model node.
        /// </summary>
        void Initialize(IView view, IDataModel dataModel);
        void Configure(IXPathNavigable configDoc);

     
        IController Parent { get; set; }
        IList<IController> Children { get; }
        IList<ITool> FacelessTools { get; }
		void UpdateUIElementsState();
    void AddUserInputListener(GenericUserInputEventHandler listener, UserInputActions eventsToListen);
    void RemoveUserInputListener(GenericUserInputEventHandler listener, UserInputActions eventsToListen);
      void RemoveUserInputListeners();
	}

   
}
