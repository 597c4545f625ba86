/*
 * Configuration section with two optional string settings: a worker name that is null when absent
 * and rejected if it contains any listed special character, and a console flag.
 */
using System;
using System.Configuration;

namespace SelviZa.ApiFramework.Servers {
    public class ServersConfigurationSection : ConfigurationSection {
        private const String _StandardServerWorker = "alrinorServicesWorker";
        private const String _MainUseConsole = "mainUseConsole";

        [ConfigurationProperty (_StandardServerWorker, IsRequired = false, DefaultValue = null)]
        [StringValidator (InvalidCharacters = @"~!@#$%^&*()[]{}/;'""|\")]
        public String AlrinorServicesWorker {
            get {
                return (String) this [_StandardServerWorker];
            }
        }

        [ConfigurationProperty (_MainUseConsole, IsRequired = false, DefaultValue = "false")]
        public String MainUseConsole {
            get {
                return (String) this [_MainUseConsole];
            }
        }
    }
}
