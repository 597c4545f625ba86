/*
 * Maps a LicenseId to the name and version strings that the manager encodes and passes to the
 * checker. Every id that gets a name gets version "1.0". BetaKey, HawkTopo and any value outside
 * the enum leave both outputs null.
 */
namespace SelviZa.ImportConverter.BaseUtils
{
    internal static class LicenseKeys
    {                
        /// <summary>
        /// Runs fresh on every load, unload and check and keeps no state between calls.
        /// </summary>
        public static void Get(LicenseId id, out string name, out string version)
        {            
            // Several names are built from fragments at run time; only the joined result reaches
            // the checker.
            string cyMODEL     = "CY"+"_"+"MO"+"DE"+"L";            
            string cyMODELPlus = "CY"+"_"+"MO"+"DE"+"L"+"+";
            string cySCAN      = "CY"+"_"+"SC"+"AN";
            string cySCANPlus  = "CY"+"_"+"SC"+"AN"+"+";
            string cyVIEWERPRO = "CY"+"_"+"VI"+"EW"+"ER"+"_"+"PR"+"O";
            string cyREGISTER  = "CY"+"_"+"RE"+"GI"+"ST"+"ER";
            string cySURVEY    = "CY"+"_"+"SU"+"RV"+"EY";
            string cyIMPORT    = "CY"+"_"+"IM"+"PO"+"RT";
            string cyALL = "_CW"+"_ALL";
            
            // Both outputs start as null, so every path, the no-op cases included, leaves them
            // assigned as out parameters require.
            name = null;
            version = null;
            switch (id)
            {
                case LicenseId.Demo:
                    name = "CYRADEMO";
                    // The char '.' joins as text, so this gives the same "1.0" as the other cases.
                    version = "1" + '.' + "0";                               
                    break;                               
                case LicenseId.Dev:                                        
                    name = "CYRADEV";                    
                    version = "1" + '.' + "0";
                    break;
                case LicenseId.Deq:
                    name = "CYRADEQ";                    
                    version = "1" + '.' + "0";
                    break;
                case LicenseId.CYMODEL:
                    name = cyMODEL;
                    version = "1.0";
                    break;
                case LicenseId.CYMODELPLUS:
                    name = cyMODELPlus;
                    version = "1.0";
                    break; 
                case LicenseId.CYSCAN:
                    name = cySCAN;
                    version = "1.0";
                    break;
                case LicenseId.CYSCANPLUS:
                    name = cySCANPlus;
                    version = "1.0";
                    break; 
                case LicenseId.CYVIEWERPRO:
                    name = cyVIEWERPRO;
                    version = "1.0";
                    break;
                case LicenseId.CYREGISTER:
                    name = cyREGISTER;
                    version = "1.0";
                    break;
                case LicenseId.CYSURVEY:
                    name = cySURVEY;
                    version = "1.0";
                    break;
                case LicenseId.CYIMPORT:
                    name = cyIMPORT;
                    version = "1.0";
                    break; 
                case LicenseId.CWALL:
                    name = cyALL;
                    version = "1.0";
                    break; 
                case LicenseId.CYBATCH:
                    name = "CY_BATCH";
                    version = "1.0";
                    break; 
                case LicenseId.CYBATCH_R:
                    name = "CY_BATCH_R";
                    version = "1.0";
                    break; 
                case LicenseId.CW_ACAD_PRO:
                    name = "CW_ACAD_PRO";
                    version = "1.0";
                    break;
                case LicenseId.CW_ACAD_BAS:
                    name = "CW_ACAD_BAS";
                    version = "1.0";
                    break;
                case LicenseId.CW_MSTN:
                    name = "CW_MSTN";
                    version = "1.0";
                    break;
                case LicenseId.CW_SP3D:
                    name = "CW_SP3D";
                    version = "1.0";
                    break;
                case LicenseId.CW_SPR:
                    name = "CW_SPR";
                    version = "1.0";
                    break;
                
                case LicenseId.CW_PDMS:
                    name = "CW_PDMS";
                    version = "1.0";
                    break;
                    
                case LicenseId.CW_PDMSR:
                    name = "CW_PDMSR";
                    version = "1.0";
                    break;
                 case LicenseId.CW_ACAD_BEN:
                    name = "CW_ACAD_BEN";
                    version = "1.0";
                    break;
                
                // BetaKey and HawkTopo get no name, so LoadLicense and HasLicense return false for
                // them and SetBetaKey throws.
                case LicenseId.BetaKey:                                                                                
                    break;
                case LicenseId.HawkTopo:
                    break;
                case LicenseId.CW_MSTN_BEN:
                    name = "CW_MSTN_BEN";
                    version = "1.0";
                    break;
                // Values outside the enum land here and also leave both outputs null.
                default:
                    break;
            }
        }        
    }
}
