/*
 * Adapts the checker server from BatchConverterHelperLib to ICheckerInterfaceInternal. Each call
 * passes its double-array keys and paths straight through and returns the server's result
 * unchanged, so any failure comes from the server itself.
 */
using BatchConverterHelperLib;

namespace CyLicenseMgr 
{    
    public class CyCheckerMgrBatchConverter: ICheckerInterfaceInternal
    {
        /// <summary>
        /// Each adapter creates and holds one server instance. Every method goes through it, so the
        /// server's license state lives as long as this object.
        /// </summary>
        BatchConverterHelperLib.ICheckerServer mgr = new CheckerServerClass();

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
