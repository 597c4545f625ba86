/*
 * Builds Scene3DController instances for the UI framework and, through reflection, reports whether
 * that controller type implements interfaces named by a caller. The type is resolved by its
 * assembly-qualified name in the executing assembly, so the checks reflect the real controller
 * type. A descriptor holding the service id is made once in the constructor and handed out
 * unchanged afterwards.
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
    public sealed class Scene3DControllerFactory : IControllerFactory, IUIObjectFactory, ILocalService
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every read of LocalServiceDescription
        /// sees the same object.
        /// </summary>
        private LocalServiceDescription _Descriptor;

        /// <summary/>
        public Scene3DControllerFactory(Identifier uniqueId, ConfigurationElement configuration)
        {
            // Only the id differs between instances; the remaining three arguments are fixed empty
            // values.
            _Descriptor =
                new LocalServiceDescription(uniqueId,
                                             "",
                                             (Identifier)"",
                                             (Identifier)"");
        }

        #region IControllerFactory Members

        /// <summary/>
        public IController Create()
        {
            // Each call returns a new controller with no caching, so two calls never share state.
            return new Scene3DController();
        }

        #endregion

        #region ILocalService Members

        /// <summary/>
        public bool CanCreateUIObject(string interfaceImplemented)
        {
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Joining the type's full name with this assembly's full name makes Type.GetType look
            // only in this assembly.
            string typeName = "SelviZa.UISample.PceControls.Viewer.Scene3DController, " + currentAssembly.FullName;
            System.Type givenType = System.Type.GetType(typeName);
            // The true flag makes the name match case-insensitive, so "icontroller" finds
            // IController, which the type must implement because Create returns it as one.
            System.Type givenInterface = givenType.GetInterface(interfaceImplemented, true);

            return (givenInterface != null);
        }

        /// <summary/>
        public bool CanCreateUIObject(IList<string> interfacesImplemented)
        {
            // Check, whether all interface types are implemented
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string typeName = "SelviZa.UISample.PceControls.Viewer.Scene3DController, " + currentAssembly.FullName;
            System.Type givenType = System.Type.GetType(typeName);
            foreach (String s in interfacesImplemented)
            {
                // Stops at the first name the type lacks; an empty list never enters the loop and
                // returns true.
                if (givenType.GetInterface(s, true) == null) return false;
            }
            return true;
        }

        /// <summary/>
        public ILocalServiceDescription LocalServiceDescription
        {
            get { return _Descriptor; }
        }

        #endregion

    }
}
