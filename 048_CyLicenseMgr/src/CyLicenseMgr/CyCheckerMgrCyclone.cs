/*
 * Adapts the checker server from CycloneBatchConverterHelperLib to ICheckerInterfaceInternal. Each
 * call passes its arguments straight through and returns the server's result as is. LicenseFactory
 * uses this adapter for every checker type except BatchConverter.
 */
using CycloneBatchConverterHelperLib;

namespace CyLicenseMgr 
{    
    public class CyCheckerMgrCyclone: ICheckerInterfaceInternal
    {
        /// <summary>
        /// Each adapter creates and holds one server instance. Every forwarded call uses it, so
        /// loaded licenses live in this instance's server.
        /// </summary>
        CycloneBatchConverterHelperLib.ICheckerServer mgr = new CheckerServerClass();

        public int LoadLicense(double[] key, double[] ver)
        {                        
            return mgr.LoadLicense(key, ver);            
        }

        public void  UnloadLicense(double[] key)
        {            
            mgr.UnloadLicense(key);
        }

        public int HasLicense(double[] key)
        {            
            return mgr.HasLicense(key);            
        }

        public void AddLicenseFilePath(string path)
        {
            mgr.AddLicenseFilePath(path);
        }

        public void SetBetaKey(double[] key)
        {
            mgr.SetBetaKey(key);
        }

        public void IncreaseCounter()
        {
            mgr.IncreaseCounter();
        }
    }        
}
