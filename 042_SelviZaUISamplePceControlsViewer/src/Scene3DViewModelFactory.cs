/*
 * Builds Scene3DViewModel instances for the UI framework and, through reflection, reports whether
 * that view model type implements interfaces named by a caller. Each check resolves the type anew
 * from its assembly-qualified name in the executing assembly. A descriptor holding the service id
 * is built in the constructor and returned unchanged by the descriptor property.
 */
using System;
using System.Collections.Generic;
using SelviZa.UISample.Framework;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Services.Utilities;
using SelviZa.ApiFramework.Core;
using SelviZa.RenderingSample;
using System.Configuration;
using System.Reflection;
using SelviZa.UISample.Framework.Interfaces;

namespace SelviZa.UISample.PceControls.Viewer
{
    /// <summary/>
    public sealed class Scene3DViewModelFactory : IViewModelFactory, IUIObjectFactory, ILocalService
    {
        /// <summary>
        /// Written once by the constructor; later reads all return this object.
        /// </summary>
        private LocalServiceDescription _Descriptor;

        /// <summary/>
        public Scene3DViewModelFactory(Identifier uniqueId,
            ConfigurationElement configuration)
        {
            // The id is passed as a string, and the other three arguments are fixed empty values.
            _Descriptor =
                new LocalServiceDescription(uniqueId.ToString(),
                                             "",
                                             (Identifier)"",
                                             (Identifier)"");
        }

        #region IViewModelFactory Members

        /// <summary/>
        public IViewModel Create()
        {
            // Returns a fresh view model each time, so no state is shared between callers.
            Scene3DViewModel theNewObject = new Scene3DViewModel();
            return theNewObject;
        }

        #endregion

        #region ILocalService Members

        /// <summary/>
        public bool CanCreateUIObject(string interfaceImplemented)
        {
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The assembly-qualified name limits Type.GetType to the type in this assembly.
            string typeName = "SelviZa.UISample.PceControls.Viewer.Scene3DViewModel, " + currentAssembly.FullName;
            System.Type givenType = System.Type.GetType(typeName);
            // The true flag ignores case, so "iviewmodel" matches IViewModel, which the type must
            // implement because Create returns it as one.
            System.Type givenInterface = givenType.GetInterface(interfaceImplemented, true);

            return (givenInterface != null);
        }
        /// <summary/>
        public bool CanCreateUIObject(IList<string> interfacesImplemented)
        {
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string typeName = "SelviZa.UISample.PceControls.Viewer.Scene3DViewModel, " + currentAssembly.FullName;
            System.Type givenType = System.Type.GetType(typeName);
            foreach (String s in interfacesImplemented)
            {
                // All names must match; one failure returns false, and an empty list returns true.
                if (givenType.GetInterface(s, true) == null) return false;
            }
            return true;
        }


        /// <summary/>
        public ILocalServiceDescription LocalServiceDescription
        {
            // Returns the descriptor made in the constructor.
            get { return _Descriptor; }
        }

        #endregion
    }
}
