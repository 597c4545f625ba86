/*
 * Configuration section holding the default collection of remote service manager client elements,
 * each written with the remoteServiceManager element name, and enumerable over them.
 */
using System;
using System.Configuration;
using System.Collections.Generic;

namespace SelviZa.ApiFramework.Servers {
    public class MultiServiceManagerClientConfigurationSection : ConfigurationSection, IEnumerable <ServiceManagerClientConfigurationElement> {
        private const String _Managers = @"";

        [ConfigurationProperty (_Managers, IsDefaultCollection = true, IsRequired = true)]
        [ConfigurationCollection (typeof (ServiceManagerClientConfigurationElementCollection), AddItemName = "remoteServiceManager")]
        public virtual ServiceManagerClientConfigurationElementCollection Managers {
            get {
                return (ServiceManagerClientConfigurationElementCollection) this [_Managers];
            }
        }

        public IEnumerator <ServiceManagerClientConfigurationElement> GetEnumerator () {
            // The typed enumerator comes from casting the collection to IEnumerable of the element
            // type; the non-generic enumerator below delegates to the collection directly.
            return ((IEnumerable <ServiceManagerClientConfigurationElement>) Managers).GetEnumerator ();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () {
            return Managers.GetEnumerator ();
        }
    }
}
