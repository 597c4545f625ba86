namespace CyLicenseMgr
{
    // Internal interface for checker implementation;
    // Requests are dispatched to checker based on checker type    
    public interface ICheckerInterfaceInternal
    {
        /// <summary>
        /// Key and version are the encoded forms produced by EncryptString. A nonzero result means
        /// the licence was loaded.
        /// </summary>
        int LoadLicense(double[] key, double[] ver);                
        void UnloadLicense(double[] key);
        /// <summary>
        /// A positive result means the licence is held.
        /// </summary>
        int HasLicense(double[] key);

        void AddLicenseFilePath(string path);

        void SetBetaKey(double[] key);

        /// <summary>
        /// Called on a 30 second timer to keep the session alive.
        /// </summary>
        void IncreaseCounter();        
    }    
}
