using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;

using SelviZa.Exceptions;
using SelviZa.ApiFramework.Services;
using SelviZa.UISample.Framework.Interfaces;

namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// Helper for configuring an IView.
    /// This helper give the ability schematize the creation and configuration on an IView.
    /// </summary>
    [LicenseProvider(typeof(SelviZa.Licensing.AuthorizationComponent))]
    public class ViewConfigurationHelper : IViewConfigurationHelper
    {
       /// <summary>
       /// Runs once per AppDomain, before the first use of the type; a failed validation surfaces
       /// as a TypeInitializationException on every later access to the class.
       /// </summary>
       static ViewConfigurationHelper() {
         // The license context must be set before Validate, because Validate reads
         // LicenseManager.CurrentContext.
         LicenseManager.CurrentContext = SelviZa.Licensing.LicenseUtilities.License;
         using(LicenseManager.Validate(typeof(ViewConfigurationHelper), null)) {}
      }

        #region IViewConfigurationHelper Members
        /// <summary>
        /// Configures a view in an atomic way, could not be exchange in individual method call.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="configDoc"></param>
        public void Configure(IView view, System.Xml.XPath.IXPathNavigable configDoc, string path)
        {
            // Only the view is checked here; a configDoc that is not an XmlDocument makes xDoc
            // null and fails on the next line.
            if (view == null)
                throw  SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidView);

            IController controller = null;
            IDataModel dataModel = null;
            IViewModel viewModel = null;

            XmlDocument xDoc = configDoc as XmlDocument;
            // Index 1 skips the first child, which is expected to be the XML declaration; a
            // document without a declaration would pick the wrong node or none.
            XmlNode viewNode = xDoc.ChildNodes[1];

            //create each part of the view according to its node name
            foreach (XmlNode childNode in viewNode)
            {
                // Node names are compared case-sensitively, so "controller" is ignored silently. A
                // repeated section overwrites the earlier result, except ChildViews, which adds
                // again.
                if (childNode.Name == StringConstants.Controller)
                    controller = ViewConfigurationHelper.CreateController(childNode, path);

                if (childNode.Name == StringConstants.Model)
                    dataModel = ViewConfigurationHelper.CreateDataModel(childNode, path);

                if (childNode.Name == StringConstants.ViewModel)
                    viewModel = ViewConfigurationHelper.CreateViewModel(childNode, path);

                // Child views are built and configured during this loop, before this view's own
                // controller and view model are initialized.
                if (childNode.Name == StringConstants.ChildViews)
                    ViewConfigurationHelper.CreateChildViews(view, childNode, path);
            }

            // must be initialized before view
            if (viewModel != null)
                viewModel.Initialize(controller);

            //call view factory initilize after init. controller and view model
            view.Initialize(controller, viewModel);

            // The controller is checked only after view.Initialize has already received it, so a
            // missing Controller section leaves the view initialized with null before the throw.
            if (controller == null)
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.InvalidController);
            controller.Initialize(view, dataModel);

        }
        #endregion
        #region control, model, views

        private static IController CreateController(System.Xml.XmlNode node, string path)
        {
            string configFile = "";
            IController controller = null;

            // If several Interface nodes appear, the last one whose factory resolves wins; an
            // empty Interface element makes FirstChild null and throws.
            foreach (System.Xml.XmlNode childNode in node.ChildNodes)
            {
                //generic property node element, has a child Text node representing value of this type
                if (childNode.Name == StringConstants.Interface)
                {
                    IControllerFactory factory;

                    // The first child of this node is a Text node, that contains the object path
                    factory = (IControllerFactory)UIApplicationConfigurer.GetUIObjectFactoryService(typeof(IControllerFactory), childNode.FirstChild.Value);
                                        
                    if (factory != null)
                        controller = factory.Create();
                }

                // The path is joined by plain concatenation, so it must end with a separator, e.g.
                // "cfg\\" + "ctrl.xml" gives "cfg\\ctrl.xml".
                if (childNode.Name == StringConstants.ConfigFile)
                   configFile = path + childNode.FirstChild.Value;
            }
            
            //configure controller whats to be configured      
            if (controller != null && UIApplicationConfigurer.IsValidConfig(configFile))
            {
                    System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                    // A missing or malformed file throws out of Load, and the whole view
                    // configuration stops.
                    xDoc.Load(configFile);
                    controller.Configure(xDoc);
                }            
            // Null when no factory resolved; Configure then throws InvalidController.
            return controller;
        }
        /// <summary>
        /// Same rules as CreateController: the last resolving Interface wins and ConfigFile is
        /// joined to path.
        /// </summary>
        private static IDataModel CreateDataModel(System.Xml.XmlNode node, string path)
        {
            string configFile = "";
            IDataModel dataModel =null;

            foreach (System.Xml.XmlNode childNode in node.ChildNodes)
            {
                //generic property node element, has a child Text node representing value of this type
                if (childNode.Name == StringConstants.Interface)
                {
                    IDataModelFactory factory;

                    // The first child of this node is a Text node, that contains the object path
                    factory = (IDataModelFactory)UIApplicationConfigurer.GetUIObjectFactoryService(typeof(IDataModelFactory), childNode.FirstChild.Value);
                   
                    if (factory != null)
                        dataModel = factory.Create();
                }

                if (childNode.Name == StringConstants.ConfigFile)
                    configFile = path + childNode.FirstChild.Value;
            }
            
            //configure model whats to be configured            
            if (dataModel != null && UIApplicationConfigurer.IsValidConfig(configFile))
            {
                    System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                    xDoc.Load(configFile);
                    dataModel.Configure(xDoc);
                }
            
            // Null is allowed; the controller then gets a null data model.
            return dataModel;
        }
        /// <summary>
        /// Same rules as CreateController. The view model is configured here, before Initialize, so
        /// Configure must not rely on the controller or on the tool store.
        /// </summary>
        private static IViewModel CreateViewModel(System.Xml.XmlNode node, string path)
        {
            string configFile = "";
            IViewModel viewModel = null;


            foreach (System.Xml.XmlNode childNode in node.ChildNodes)
            {
                //generic property node element, has a child Text node representing value of this type
                if (childNode.Name == StringConstants.Interface)
                {
                    IViewModelFactory factory;

                    // The first child of this node is a Text node, that contains the object path
                    factory = (IViewModelFactory)UIApplicationConfigurer.GetUIObjectFactoryService(typeof(IViewModelFactory), childNode.FirstChild.Value);
                   
                    if (factory != null)
                        viewModel = factory.Create();
                }

                if (childNode.Name == StringConstants.ConfigFile)
                    configFile = path + childNode.FirstChild.Value;
            }
            
             // configure viewModel what's to be configured
            if (viewModel != null && UIApplicationConfigurer.IsValidConfig(configFile))
            { 
                    System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                    xDoc.Load(configFile);
                    viewModel.Configure(xDoc);
                }
            
            return viewModel;
        }

        /// <summary>
        /// Each child of the ChildViews node describes one child view. Child views without a
        /// resolving factory are dropped silently.
        /// </summary>
        private static void CreateChildViews( IView view, System.Xml.XmlNode node, string path)
        {
            foreach(XmlNode childViewNode in node.ChildNodes)
            {
                IViewFactory factory = null;
                string configFile = "";
                
                foreach(XmlNode childNode in childViewNode)
                {
                    if (childNode.Name == StringConstants.Interface)
                        factory = (IViewFactory)UIApplicationConfigurer.GetUIObjectFactoryService(typeof(IViewFactory), childNode.FirstChild.Value);
                    if (childNode.Name == StringConstants.ConfigFile)
                        configFile = path + childNode.FirstChild.Value;
                }
                
                if (factory != null)
                {
                    // A child with no valid config file is still added, but is never configured or
                    // initialized.
                    IView newView = factory.Create();
                    
                    if (UIApplicationConfigurer.IsValidConfig(configFile))
                    {
                        //then configure it its configured
                        System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                        xDoc.Load(configFile);
                        // Recursion: the child's own ChildViews are resolved against the same base
                        // path.
                        newView.Configure(xDoc, path);
                        }
                        // add as child and have it initialized
                    view.Children.Add(newView);
                }
            }
        }

        #endregion
    }
}
