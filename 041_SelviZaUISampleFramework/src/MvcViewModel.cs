using System;

using System.Collections.Generic;
using System.Reflection;
using System.Xml.XPath;
using SelviZa.Exceptions;


namespace SelviZa.UISample.Framework
{
    /// <summary>
    /// Abstract implementation of viewmodel.
    /// Thie class wrap differents tasks:
    /// <list type="bullet">
    /// <item>Store reference of a controler.</item>
    /// <item>Export a DataModel contained in controler.</item>
    /// <item>Store all tools/interfaces.</item>
    /// </list>
    /// </summary>
    public abstract class MvcViewModel : IViewModel
    {
        /// <summary>
        /// Cached lazily from the controller; a value set that is not an MvcDataModel is stored as
        /// null.
        /// </summary>
        private MvcDataModel _ParentDataModel;
        private IController _Controller;
        private List<object> _ToolsState;
        private Dictionary<string, Type> _InterfaceImplementorTable;

		/// <summary>
		/// Initializes the specified controller.
		/// </summary>
		/// <param name="controller">The controller.</param>
        public void Initialize( IController controller )
        {
            _Controller = controller;
            // Initialize replaces both stores, so calling it again discards all registered tools.
            _ToolsState = new List<object>(10);
            _InterfaceImplementorTable = new Dictionary<string, Type>(10);
        }

        #region IViewModel Members

        /// <summary>
        /// Gets the parent data model.
        /// </summary>
        /// <value>The parent data model.</value>
        public IDataModel DataModel
        {
            get
            {
                if (_ParentDataModel == null)
                    _ParentDataModel = Controller.DataModel as MvcDataModel;
                return _ParentDataModel;
            }
            set
            {
                MvcDataModel mvcModel = value as MvcDataModel;
                _ParentDataModel = mvcModel;
            }
        }

        /// <summary>
        /// Gets the parent controller.
        /// </summary>
        /// <value>The parent controller.</value>
        public IController Controller
        {
            get
            {
                return _Controller;
            }
        }

        /// <summary>
        /// Gets the interface.
        /// </summary>
        /// <param name="interfaceNeeded">The interface needed.</param>
        /// <returns></returns>
        public object GetInterface(Type interfaceNeeded)
        {
            Type classType;
            object newItem;
            ConstructorInfo conInfo;
            Assembly assembly;
            object returnVal;

            // Check to see if we find already instantiated object in our store.
            foreach(object item in _ToolsState)
            {
                if (interfaceNeeded.IsAssignableFrom(item.GetType()))
                {
                    // matching interface implementor already created, return it.
                    returnVal = item;
                    return returnVal;
                }
            }

            // Check to see if table has the needed info.   
            if (_InterfaceImplementorTable.TryGetValue(interfaceNeeded.FullName, out classType))
            {
                // The implementor needs a public parameterless constructor; otherwise conInfo is
                // null and Invoke throws.
                conInfo = classType.GetConstructor(Type.EmptyTypes);
                newItem = conInfo.Invoke(new object[] { });
                AddInterface(newItem);
                return newItem;
            }

            // Finally, check if the calling assembly contains the needed implementation.
            // If so, add it to the look up table and keep it in our internal data structure.
            assembly = Assembly.GetCallingAssembly();
            foreach( Type type in assembly.GetTypes())
            {
                // The first matching class in GetTypes order is taken, and that order is not
                // defined. Abstract classes are skipped.
                if (type.IsClass && !type.IsAbstract && interfaceNeeded.IsAssignableFrom(type))
                {
                    conInfo = type.GetConstructor(Type.EmptyTypes);
                    newItem = conInfo.Invoke(new object[] { });
                    AddInterface(newItem);
                    // Add throws on a duplicate key, but the earlier table lookup has already
                    // returned in that case.
                    _InterfaceImplementorTable.Add(interfaceNeeded.FullName, type);

                    returnVal = newItem;
                    return returnVal;
                }
            }

            // if not found search through the whole AppDomain and find 
            // a matching type implementor and add it to the lookup table.
            Assembly[] assemblies = System.AppDomain.CurrentDomain.GetAssemblies();
            foreach( Assembly asmbly in assemblies)
            {
                // GetTypes can throw ReflectionTypeLoadException for assemblies whose dependencies
                // do not load.
                foreach (Type type in asmbly.GetTypes())
                {
                    if (type.IsClass && !type.IsAbstract && interfaceNeeded.IsAssignableFrom(type))
                    {
                        conInfo = type.GetConstructor(Type.EmptyTypes);
                        newItem = conInfo.Invoke(new object[] { });
                        AddInterface(newItem);
                        _InterfaceImplementorTable.Add(interfaceNeeded.FullName, type);

                        returnVal = newItem;
                        return returnVal;
                    }
                }
            }
            
            throw  SyroNo<IllegalArgumentException>.ConstructFromResource(
                StringTable.InvalidInterfaceQuery);
        }

	/// <summary>
	/// Adds the interface.
	/// </summary>
	/// <param name="interfaceToAdd">The interface to add.</param>
        public void AddInterface(object interfaceToAdd)
        {
            // At most one object per concrete type is kept: a new instance replaces the old one
            // with the same exact type, and subtypes are not replaced.
            foreach(object item in _ToolsState)
            {
                if (item.GetType().Equals(interfaceToAdd.GetType()))
                {
                    // Removing inside foreach is allowed only because break follows at once.
                    _ToolsState.Remove(item);
                    break;
                }
            }
            _ToolsState.Add(interfaceToAdd);
        }

		/// <summary>
		/// Removes the interface.
		/// </summary>
		/// <param name="toRemove">To remove.</param>
		/// <returns>True if found and remove, false otherwise.</returns>
        public bool RemoveInterface(object toRemove)
        {
            // Matches by Equals, and the table entry is kept, so the next GetInterface call builds
            // a new instance.
            return _ToolsState.Remove(toRemove);
        }

		/// <summary>
		/// Configures the viewmodel.
		/// </summary>
		/// <param name="configDoc">The config doc.</param>
        public virtual void Configure(IXPathNavigable configDoc)
        {
           
        }

        #endregion
    }
}
