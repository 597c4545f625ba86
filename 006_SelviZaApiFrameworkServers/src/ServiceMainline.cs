/*
 * Entry point for running as a Windows service: it reads /nosuffix and /cd from the arguments,
 * then passes the services from GetServices to ServiceBase.Run, which blocks until they stop.
 * Subclasses can override ProcessArgs, GetServices or ServiceName.
 */
using System;
using System.IO;
using System.ServiceProcess;

namespace SelviZa.ApiFramework.Servers {
    public class ServiceMainline {
        private readonly String _ServiceName;
        private Boolean _UseSuffix = true;

        public ServiceMainline (String serviceName) {
            _ServiceName = serviceName;
        }

        protected virtual String ServiceName {
            get {
                return _ServiceName;
            }
        }

        protected Boolean UseSuffix {
            get {
                return _UseSuffix;
            }
            set {
                _UseSuffix = value;
            }
        }


        protected void ProcessChangeDir (String [] args) {
            // Stopping one short of the end guarantees /cd has a following value, so a trailing
            // /cd is ignored; matching is case-sensitive and only the first /cd counts.
            for (int i = 0; i < args.Length - 1; i++) {
                if (args [i].Equals ("/cd")) {
                    String directory = args [i + 1];
                    // Quotes are stripped only when something lies between them: "logs" in quotes
                    // becomes logs, while a bare pair of quotes is kept as is.
                    if (directory.StartsWith (@"""") && directory.EndsWith (@"""") && directory.Length > 2) {
                        directory = directory.Substring (1, directory.Length - 2);
                    }

                    Directory.SetCurrentDirectory (directory);
                    break;
                }
            }
        }

        protected void ProcessUseSuffix (String [] args) {
            for (int i = 0; i < args.Length; i++) {
                if (args [i].Equals ("/nosuffix")) {
                    UseSuffix = false;
                    break;
                }
            }
        }

        protected virtual void ProcessArgs (String [] args) {
            ProcessUseSuffix (args);
            ProcessChangeDir (args);
        }

        protected virtual ServiceBase [] GetServices () {
            // UseSuffix reflects /nosuffix here because Mainline runs ProcessArgs before
            // GetServices.
            return new ServiceBase [] { new Service (ServiceName, UseSuffix) };
        }

        public virtual void Mainline (String [] args) {
            ProcessArgs (args);
            ServiceBase.Run (GetServices ());
        }
    }
}
