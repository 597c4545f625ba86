/*
 * Builds Scene3DMainFrame views for the UI framework and, through reflection, reports whether that
 * frame type implements interfaces named by a caller. The frame type is resolved by its
 * assembly-qualified name in the executing assembly on every check. A descriptor carrying the
 * service id is made in the constructor and handed out unchanged afterwards.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Services.Utilities;
using SelviZa.UISample.Framework;
using SelviZa.UISample.Framework.Interfaces;

namespace SelviZa.UISample.PceControls.Viewer
{
    /// <summary/>
    public sealed class Scene3DMainFrameFactory : IViewFactory, IUIObjectFactory, ILocalService
    {
        /// <summary>
        /// Assigned only in the constructor, so the property below always returns the same
        /// descriptor.
        /// </summary>
        private LocalServiceDescription _Descriptor;

        /// <summary/>
        public Scene3DMainFrameFactory(Identifier uniqueId, ConfigurationElement configuration)
        {
            // Passes the string form of the id; the remaining three arguments are fixed empty
            // values.
            _Descriptor =
                new LocalServiceDescription( uniqueId.ToString(),
                                             "",
                                             (Identifier)"",
                                             (Identifier)"");
        }

        #region IViewFactory Members

        /// <summary/>
        public IView Create()
        {
            // A new frame is made for each call, so each caller gets its own view.
            Scene3DMainFrame theNewObject = new Scene3DMainFrame();
            return theNewObject;
        }

        #endregion

        #region ILocalService Members

        /// <summary/>
        public bool CanCreateUIObject(string interfaceImplemented)
        {
            // Check, whether an interface is implemented
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The frame's full name joined with this assembly's full name pins the lookup to this
            // assembly.
            string typeName = "SelviZa.UISample.PceControls.Viewer.Scene3DMainFrame, " + currentAssembly.FullName;
            System.Type givenType = System.Type.GetType(typeName);
            // Matching ignores case, so "iview" and "IView" both succeed if the frame implements
            // IView, as Create requires.
            System.Type givenInterface = givenType.GetInterface(interfaceImplemented, true);

            if (givenInterface == null) return false;
            return true;
        }
        /// <summary/>
        public bool CanCreateUIObject(IList<string> interfacesImplemented)
        {
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string typeName = "SelviZa.UISample.PceControls.Viewer.Scene3DMainFrame, " + currentAssembly.FullName;
            System.Type givenType = System.Type.GetType(typeName);
            foreach (String s in interfacesImplemented)
            {
                // Any single missing interface returns false at once; an empty list returns true.
                if (givenType.GetInterface(s, true) == null) return false;
            }
            return true;
        }

        /// <summary/>
        public ILocalServiceDescription LocalServiceDescription
        {
            // Exposes the descriptor built in the constructor without copying it.
            get { return _Descriptor; }
        }

        #endregion
    }
}
