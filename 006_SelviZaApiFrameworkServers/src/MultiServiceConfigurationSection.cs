namespace SelviZa.ApiFramework.Servers
{
   using System.Collections;
   using System.Collections.Generic;
   using System.Configuration;

   /// <summary>
   /// Represent the configuration section that relates to multiple services.
   /// </summary>
   public class MultiServiceConfigurationSection : ConfigurationSection, IEnumerable<IServiceConfigurationElement>
   {
      /// <summary>
      ///    The name of the configuration section that defines a service.
      /// </summary>
      private const string _Services = "";

      /// <summary>
      ///    Gets the list of services as defined in configuration
      /// </summary>
      [ConfigurationProperty("", IsRequired = true, IsDefaultCollection = true), ConfigurationCollection(typeof (ServiceConfigurationElementCollection), AddItemName = "service")]
      public virtual ServiceConfigurationElementCollection Services
      {
         // The property name is empty and the collection is the default one, so the service
         // elements sit directly inside the section instead of under a wrapper element.
         get { return (ServiceConfigurationElementCollection) this[_Services]; }
      }

      /// <summary>
      /// Returns an enumerator that iterates through a collection.
      /// </summary>
      /// <returns>
      /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
      /// </returns>
      public IEnumerator<IServiceConfigurationElement> GetEnumerator()
      {
         // The cast goes through the collection's own typed enumeration, so callers see
         // IServiceConfigurationElement and not the raw ConfigurationElement objects.
         return ((IEnumerable<IServiceConfigurationElement>) Services).GetEnumerator();
      }

      /// <summary>
      /// Returns an enumerator that iterates through a collection.
      /// </summary>
      /// <returns>
      /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
      /// </returns>
      IEnumerator IEnumerable.GetEnumerator()
      {
         // This untyped path enumerates the same collection in the same order as the typed one.
         return Services.GetEnumerator();
      }
   }
}
