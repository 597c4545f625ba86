/*
 * Holds a resource reference and format arguments for a services error, rendering the message in a
 * chosen culture on demand, with UI, debug and machine culture shortcuts.
 */
using System;
using System.Runtime.Remoting.Lifetime;
using System.ServiceProcess;
using log4net;
using SelviZa.ApiFramework.Core;
using System.Threading;


namespace SelviZa.ApiFramework.Servers {
    public class ServicesErrorEventArgs : EventArgs {
        private SelviZa.Exceptions.ResourceInfoTuple _Resource;
        private Object [] _FormatArgs;

        internal ServicesErrorEventArgs (SelviZa.Exceptions.ResourceInfoTuple resource, params Object [] formatArgs) {
            _Resource = resource;
            _FormatArgs = formatArgs;
        }

        public String ToString (System.Globalization.CultureInfo cultureInfo) {
            System.Reflection.Assembly assembly = _Resource.Assembly;
            String appName = assembly.GetName ().Name;
            // The base name is the assembly's simple name, a dot and the resource file, so an
            // assembly named Foo with file Errors looks up Foo.Errors; a new ResourceManager is
            // built on each call.
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager (appName + "." + _Resource.ResourceFile, assembly);
            return String.Format (cultureInfo, resourceManager.GetString (_Resource.ResourceId, cultureInfo), _FormatArgs);
        }

        public override String ToString () {
            // Plain ToString renders in the current thread's UI culture.
            return ToUIString ();
        }

        public String ToUIString () {
            return ToString (System.Threading.Thread.CurrentThread.CurrentUICulture);
        }

        public String ToDebugString () {
            return ToString (SelviZa.Exceptions.LGException.DebugCulture);
        }

        public String ToMachineString () {
            return ToString (SelviZa.Exceptions.LGException.MachineCulture);
        }
    }
}
