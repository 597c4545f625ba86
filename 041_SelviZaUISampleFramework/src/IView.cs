using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;

namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for IView.
	/// </summary>
	/// <version version="1.0.0">First Release</version>
    public interface IView
    {
        /// <summary>
        /// The path is used as a prefix for nested config file names.
        /// </summary>
        void Configure(IXPathNavigable configDoc, string path);

        /// <summary>
        /// Use to initialize the view
        /// </summary>
        void Initialize(IController controller, IViewModel viewModel);

        IViewModel ViewModel { get; set; }
        IList<IView> Children { get; }
        IController Controller { get; }
        Control UserInputTargetControl { get; }

        /// <summary>
        /// This method is called whenever a datamodel that the view cares about has changed.
        /// </summary>
        void UpdateFromModel();

        /// <summary>
        /// This method is called whenever a viewmodel that the view cares about has changed.
        /// </summary>
        void UpdateFromViewModel();

        /// <summary>
        /// This method is used to draw the view.
        /// </summary>
        void Draw();


        /// <summary>
        /// Notifies the view that its data model instance was replaced.
        /// </summary>
        void OnNewDataModel();

        void SetCursor(Cursor cursor);
    }
}
