using System;
using System.Configuration;
using System.Reflection;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Services.Utilities;
using SelviZa.UISample.Framework;



namespace SelviZa.UISample.PceControls.Viewer
{
  /// <summary>
  /// Possibility to create Scene3D view
  /// </summary>
  public class Scene3DViewFactory : IViewFactory
  {
    /// <summary>
    /// Creates a new instance of <see cref="Scene3DViewFactory"/> based on <see cref="IViewFactory"/> implementation
    /// </summary>
    /// <param name="uniqueId">The local service IDescription.UniqueID</param>
    /// <param name="configuration">The LocalService configuration (from App.config)</param>
    public Scene3DViewFactory(Identifier uniqueId, ConfigurationElement configuration)
    {
      // Only the unique id is carried into the description; the three other fields stay empty and
      // the configuration element is not read.
      _Descriptor = new LocalServiceDescription(uniqueId.ToString(), "", "", "");
    }




    #region IViewFactory Members

    /// <summary>
    /// Create <see cref="Scene3DView"/> instance
    /// </summary>
    /// <returns>Instance of implemented <see cref="IView"/> object</returns>
    public IView Create()
    {
      // Every call returns a new view, so each caller gets its own instance.
      IView pointcloudView = new Scene3DView();

      return pointcloudView;
    }

    #endregion

    #region IUIObjectFactory Members
    /// <summary>
    /// Is asking factory if it has capability to create object with specified interface
    /// </summary>
    /// <param name="interfaceImplemented"></param>
    /// <returns>True if factory can create such type of object</returns>
    public Boolean CanCreateUIObject(String interfaceImplemented)
    {
      Assembly ass = Assembly.GetExecutingAssembly();
      // The type is found by assembly-qualified name in this same assembly, so renaming or moving
      // Scene3DView without changing this string makes the lookup return null.
      String instanceAssemblyName = "SelviZa.UISample.PceControls.Viewer.Scene3DView, " + ass.FullName;
      // Type.GetType returns null rather than throwing when the name does not resolve, and the
      // next line would then throw.
      Type instanceType = Type.GetType(instanceAssemblyName);
      // Interface names match without regard to case.
      if (instanceType.GetInterface(interfaceImplemented, true) != null)
        return true;
      else
        return false;
    }

    /// <summary>
    /// Is asking factory if it has capability to create object with specified interface
    /// </summary>
    /// <param name="interfacesImplemented"></param>
    /// <returns>True if factory can create such type of object</returns>
    public Boolean CanCreateUIObject(System.Collections.Generic.IList<String> interfacesImplemented)
    {
      Assembly ass = Assembly.GetExecutingAssembly();
      String instanceAssemblyName = "SelviZa.UISample.PceControls.Viewer.Scene3DView, " + ass.FullName;
      Type instanceType = Type.GetType(instanceAssemblyName);

      // All listed interfaces must be implemented; the first one missing ends the check with
      // false.
      foreach (var interfaceImplemented in interfacesImplemented)
      {
        if (instanceType.GetInterface(interfaceImplemented, true) == null)
          return false;
      }
      // An empty list gives true.
      return true;
    }
    #endregion
    #region ILocalService Members
    /// <summary>
    /// Gets the registration information of the local service.
    /// </summary>
    /// <value>The ILocalServiceDescription instance.</value>
    public ILocalServiceDescription LocalServiceDescription
    {
      get
      {
        return _Descriptor;
      }
    }
    #endregion

    #region Private variables

    /// <summary>
    /// The service description
    /// </summary>
    private LocalServiceDescription _Descriptor;
    #endregion

  }; //end of class
} // end of namespace
