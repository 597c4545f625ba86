/*
 * Picks the checker adapter for a CheckerType. BatchConverter gets its own adapter, and every
 * other value, CycloneIITopo included, gets the Cyclone adapter.
 */
namespace CyLicenseMgr
{
    public class LicenseFactory
    {
        public static ICheckerInterfaceInternal CreateChecker(CheckerType helperType)
        {                        
            if (helperType == CheckerType.BatchConverter )
            {
                return new CyCheckerMgrBatchConverter();                
            }
            else
            {
                return new CyCheckerMgrCyclone();
            }
        }
    }
}
