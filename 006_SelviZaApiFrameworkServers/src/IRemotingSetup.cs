namespace SelviZa.ApiFramework.Servers
{
// ReSharper disable RedundantEmptySummaryTag -- Needed  for RG-Toolbox
   /// <summary>
   /// Sets up remoting for this module
   /// </summary>
// ReSharper restore RedundantEmptySummaryTag
   public interface IRemotingSetup
   {
      /// <summary>
      /// Sets up remoting
      /// </summary>
      void SetupRemoting();
   }
}
