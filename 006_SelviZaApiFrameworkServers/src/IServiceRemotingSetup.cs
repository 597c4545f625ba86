namespace SelviZa.ApiFramework.Servers
{
// ReSharper disable RedundantEmptySummaryTag -- Needed  for RG-Toolbox
   /// <summary>
   /// Sets up remoting for a service
   /// </summary>
// ReSharper restore RedundantEmptySummaryTag
   public interface IServiceRemotingSetup : IRemotingSetup
   {
      /// <summary>
      /// Sets up remoting for a service on tear down of the remoting whilst the service can still be used locally.
      /// </summary>
      void TeardownRemoting();
   }
}
