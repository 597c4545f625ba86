// Stands in for the COM type library CycloneBatchConverterHelperLib (the licence checker server that 048 CyLicenseMgr
// uses). The real checker is not available: this one holds no licence and grants none, ever.
namespace CycloneBatchConverterHelperLib
{
    public interface ICheckerServer
    {
        int LoadLicense(double[] key, double[] ver);
        void UnloadLicense(double[] key);
        int HasLicense(double[] key);
        void AddLicenseFilePath(string path);
        void SetBetaKey(double[] key);
        void IncreaseCounter();
    }

    public class CheckerServerClass : ICheckerServer
    {
        /// <summary>
        /// No licence can be loaded: returns 0, which the caller reads as failure.
        /// </summary>
        public int LoadLicense(double[] key, double[] ver)
        {
            return 0;
        }

        public void UnloadLicense(double[] key)
        {
        }

        /// <summary>
        /// No licence is held: returns 0.
        /// </summary>
        public int HasLicense(double[] key)
        {
            return 0;
        }

        public void AddLicenseFilePath(string path)
        {
        }

        public void SetBetaKey(double[] key)
        {
        }

        public void IncreaseCounter()
        {
        }
    }
}
