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
  /// Possibility to create Scene3D data model
  /// </summary>
  public sealed class Scene3DDataModelFactory : IDataModelFactory
  {
    /// <summary>
    /// Creates a new instance of <see cref="Scene3DDataModel"/> based on <see cref="IDataModelFactory"/> implementation
    /// </summary>
    /// <param name="uniqueId">The local service IDescription.UniqueID</param>
    /// <param name="configuration">The LocalService configuration (from App.config)</param>
    public Scene3DDataModelFactory(Identifier uniqueId, ConfigurationElement configuration)
    {
      // Only the unique id is carried into the description; the three other fields stay empty and
      // the configuration element is not read.
      _Descriptor = new LocalServiceDescription(uniqueId.ToString(), "", "", "");
    }




    #region IDataModelFactory Members

    /// <summary>
    /// Create <see cref="Scene3DDataModel"/> instance
    /// </summary>
    /// <returns>Instance of implemented <see cref="IDataModel"/> object</returns>
    public IDataModel Create()
    {
      // Every call returns a new, empty model with no point cloud store or metadata table, so
      // callers never share state through this factory.
      IDataModel pointcloudDataModel = new Scene3DDataModel();
      return pointcloudDataModel;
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
      // Scene3DDataModel without changing this string makes the lookup return null.
      String instanceAssemblyName = "SelviZa.UISample.PceControls.Viewer.Scene3DDataModel, " + ass.FullName;
      // Type.GetType returns null rather than throwing when the name does not resolve, and the
      // next line would then throw a NullReferenceException.
      Type instanceType = Type.GetType(instanceAssemblyName);
      // The second argument makes the interface name match ignore case; a null name makes
      // GetInterface throw.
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
      // Same lookup as the single-name overload, so the type-name string must be kept in step with
      // it.
      Assembly ass = Assembly.GetExecutingAssembly();
      String instanceAssemblyName = "SelviZa.UISample.PceControls.Viewer.Scene3DDataModel, " + ass.FullName;
      Type instanceType = Type.GetType(instanceAssemblyName);

      // Every listed interface must be implemented; the first one missing ends the check with
      // false.
      foreach (var interfaceImplemented in interfacesImplemented)
      {
        if (instanceType.GetInterface(interfaceImplemented, true) == null)
          return false;
      }
      // An empty list gives true, as no interface was required.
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
