using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.XPath;

namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// This is a specialized control for our MVC architecture.
	/// 
	/// Models present an API for a centralized store for state and behavior.
	/// A model attempts to remain ignorant of any UI or widgets, using its
	/// API to expose all the state and behaviors possible.  Model classes 
	/// can be directly created by Views or by Controllers, but probably most 
	/// commonly clasies will create these objects. We are thinking of choosing
	/// this pattern as an implementation because it challenges UI architects
	/// to think about the "three rs" of their applications: responsibilities, 
	/// roles, and relationships.
	/// 
	/// Views actually handle display and user input.
	/// Views are in fact essentially custom controls(widgets), but they also define an
	/// interface for callers to make the widgets do things. The circle of state 
	/// maintenance in MVC ends with the view.  Although a view may get its state
	/// from a model, the authority and overall representation is properly maintained
	/// in the model.
	/// 
	/// Controllers come in two varieties based on the amount of state they maintain.
	/// Presentation controllers maintain state about what a UI can do for an application,
	/// and we suggest the application manager is the perfect base for this craft. They
	/// may also decide about the specific positions of widgets and take specific actions
	/// when users commit to actions in the UI such as a keystroke or a menu selection.
	/// Application controllers may also exist, and we recommend the ViewModel pattern
	/// as an approach to build these objects.  Application controllers should have no
	/// knowledge about I/O systems or UI widgets.
	/// </summary>
	/// <remarks>
	/// A MVC control by design are the main visual components of an application
	/// which can be constranted by an MCV application. A view within a MVC architecture
	/// is responsible for :
	/// 
	/// -Creating and drawing the user interface elements.
	/// -Updating the Model when user modifies the interface
	/// -updating the interface when a view-related model changes
	/// 
	/// Minimal amount of application logic should be contained within this componenet.
	/// The view should not be aware of the state of its data. The view propagates all
	/// user interface activity to the Contorller and itnerprets the states of thier 
	/// interface drawing according to state information provided by a controller.
	/// </remarks>
	public class MvcControlView : UserControl, IView
	{
		
		#region primary members of this class
		private IViewModel _AssocViewModel;
		private IController _AssocController;

        /// <summary>
        /// This field is also assigned again in the constructor; both give an empty list.
        /// </summary>
        private List<IView> _ViewChildren  = new List<IView>();
        private ViewConfigurationHelper _ConfigHelper;
        #endregion
		
		#region Constructors and destructor.
		/// <summary>
		/// Class constructor.
		/// </summary>
		public MvcControlView()
		{
            _ViewChildren = new List<IView>();
			_ConfigHelper = new ViewConfigurationHelper();
		}
		#endregion
		
	    #region Public methods of MVCView

	    /// <summary>
	    /// This method is responsible for configuring the control with the 
	    /// supplied ViewModel.
	    /// </summary>
	    /// <param name="viewModel">Specialized ViewModel needed..</param>
	    public void Initialize( MvcViewModel viewModel )
        {
        }

        /// <summary>
        /// All specialized controls must provide a method for updating
        /// the visual representation to reflect a change in the paired 
        /// ViewModels state.
        /// </summary>
        public virtual void UpdateFromViewModel()
        {
        }

        /// <summary>
        /// All specialized controls must provide a method for updating
        /// the visual representation to reflect a change in the paired 
        /// DataModels state.
        /// </summary>
        public virtual void UpdateFromModel()
        {
        }

	    #endregion
		
	    #region Event handlers

	    /// <summary>
	    /// View Model changed monitor.
	    /// This method is called whenever the View Model has changed its state.
	    /// </summary>
	    /// <param name="sender"></param>
	    /// <param name="e"></param>
	    private void OnViewModelChanged(object sender, EventArgs e)
	    {
	        UpdateFromViewModel();
	    }

	    /// <summary>
	    /// Data Model changed monitor.
	    /// This method is called whenever the Data Model has changed its state.
	    /// </summary>
	    /// <param name="sender"></param>
	    /// <param name="e"></param>
	    private void OnDataModelChanged(object sender, EventArgs e)
	    {
	        UpdateFromModel();
	    }
 
	    #endregion

        public void Configure(IXPathNavigable configDoc, string path)
        {
             // Configure calls back into Initialize on this view and fills Children.
             _ConfigHelper.Configure(this, configDoc, path);
        }

        #region IView Members

        /// <summary>
        /// Called by the configuration helper after child views are built, with a controller that
        /// may still be null.
        /// </summary>
        public virtual void Initialize(IController controller, IViewModel viewModel)
        {
            _AssocController = controller;
            _AssocViewModel = viewModel;
        }

        public IViewModel ViewModel
        {
            get 
            {
                // A control can have no ViewModel thus we return null
                if (_AssocViewModel != null)
                    return _AssocViewModel;

                return null;
            }
            set
            {                
                // Any IViewModel implementation is stored as given.
                _AssocViewModel = value;
            }
        }

        /// <summary>
        /// Override to route user input to an inner control instead of the view itself.
        /// </summary>
        public virtual Control UserInputTargetControl
        {
            get { return this; }
        }

        public IController Controller
        {
            get { return _AssocController; }
        }

        /// <summary>
        /// The live list is returned, so callers can add or remove child views directly.
        /// </summary>
        public IList<IView> Children
        {
            get { return _ViewChildren; }
        }

        public virtual void Draw()
        {
           
        }


        public virtual void OnNewDataModel()
        {
            
        }
       #endregion

        public void SetCursor(Cursor cursor)
        {
            this.Cursor = cursor;
        }



        #region IView Designer code
        /// <summary>
        /// Never called by the constructor shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MvcControlView
            // 
            this.Name = "MvcControlView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
