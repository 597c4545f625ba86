namespace SelviZa.ApiFramework.Servers
{
   /// <summary>
   ///    <para>
   ///       Service configurations should implement this type for generic configuration of
   ///       Alrinor Services service managers such as <see cref="MultiServiceConfigurationSection"/>.
   ///    </para>
   ///    <para>For instance, specialized configuration can be used like:
   ///       <code>
   ///          &lt;services>
   ///          &lt;service
   ///          assemblyName=&quot;SomeAssemblyName&quot;
   ///          serviceClassName=&quot;SomeServiceClass&quot;
   ///          name=&quot;SomeName&quot;
   ///          &gt;
   ///          &lt;serviceConfig
   ///          specificValue1=&quot;101&quot;
   ///          specificValue2=&quot;230&quot;
   ///          specificValue3=&quot;FooBar&quot;
   ///          /&gt;
   ///          &lt;/service&gt;
   ///          &lt;/services&gt;
   ///       </code>
   ///    </para>
   /// </summary>
   public interface IServiceConfigurationElement
   {
      /// <summary>
      ///    Configured class name for the service.
      /// </summary>
      string ClassName { get; }

      /// <summary>
      ///    A name for a service instance previously configured with the service/@name attribute.
      /// </summary>
      string UniqueId { get; }
      
      /// <summary>
      /// This is set on each service element so that all services share the loader-wide suffix and
      /// location; it can be null when no shared configuration has been applied.
      /// </summary>
      SharedServiceConfiguration SharedConfiguration { get; set; }
   }
}
