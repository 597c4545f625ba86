namespace SelviZa.ApiFramework.Servers
{
   using System;
   using System.Configuration;

   using Services;

   /// <summary>
   /// API for a component that manages service managers for a common Alrinor Services configuration definition.
   /// </summary>
   /// <remarks>See <see cref="SettingsConfigSectionGroup{TMainConfig}"/> and <see cref="MultiServiceConfigurationSection"/></remarks>
   public interface IAlrinorServicesWorker
   {
      /// <summary>
      /// Occurs when the client's worker stops due to an error where recovery isn't possible.
      /// </summary>
      event EventHandler Error;

      /// <summary>
      /// The configuration group name of the configuration section that relates to the client defined
      /// worker.
      /// </summary>
      string ConfigGroup { get; }

      /// <summary>
      /// Builds a service manager for the worker.
      /// </summary>
      /// <returns> A new service manager.</returns>
      /// <exception cref="ConfigurationErrorsException">The configuration is flawed and the service manager can't be built.</exception>
      IRRemotableServiceManager BuildServiceManager();

      /// <summary>
      /// Builds a service manager for the worker suitable for use in the same process as the caller.
      /// </summary>
      /// <returns> A new service manager.</returns>
      /// <exception cref="ConfigurationErrorsException">The configuration is flawed and the service manager can't be built.</exception>
      ILocalServiceManager BuildLocalServiceManager();

      /// <summary>
      /// Initializes the worker with the configuration.
      /// </summary>
      /// <param name="config">A section group that contains Alrinor specific services defined in
      /// configuration.</param>
      /// <param name="sharedConfiguration">The configuration shared by the services of the worker.</param>
      /// <exception cref="ConfigurationErrorsException">The configuration is not specified or is flawed.</exception>
      /// <exception cref="InvalidOperationException">
      /// The worker is already initialized. Can't initialize now. The
      /// worker must be terminated first.
      /// </exception>
      void Initialize(ConfigurationSectionGroup config, SharedServiceConfiguration sharedConfiguration);

      /// <summary>
      /// Terminates the worker.
      /// Any service managers that have been built will no longer function. They
      /// should be dropped and not terminated - indeed their terminate operations
      /// will throw a termination failed error.
      /// It is expected that any worker owner will mark service managers from this worker on
      /// termination to become no longer valid. The limitation of the <see cref="IServiceManager"/>
      /// is that it does not provide access to its owning worker.
      /// </summary>
      void Terminate();
   }
}
