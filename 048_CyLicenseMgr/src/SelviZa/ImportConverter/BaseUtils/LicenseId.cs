using System.Reflection;

namespace SelviZa.ImportConverter.BaseUtils
{
    /// <summary>
    /// The numeric values must stay fixed, because callers may store or pass them as numbers.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum LicenseId
    {
        /// <summary>
        /// Used only in debug mode
        /// </summary>
        Demo = -3,

        /// <summary>
        /// Used only in release mode, not permanently
        /// </summary>
        Dev = -2,

        /// <summary>
        /// Must never be loaded. LicenseCheck fails if it is present.
        /// </summary>
        Deq = -1,

        /// <summary>
        /// 0 - Extra addins license.
        /// </summary>
        BetaKey = 0,        

        /// <summary>
        /// 1 - Old demolicense
        /// </summary>
        HawkTopo = 1,

        //From 08.2008 new licenses                
        CYMODEL = 2,
        CYMODELPLUS = 3,
        CYSCAN = 4,
        CYSCANPLUS = 5,
        CYVIEWERPRO = 6,
        CYREGISTER = 7,
        CYSURVEY = 8,
        CYIMPORT = 9,
        CWALL = 10,
        CYBATCH = 11,
      
        //Since 05.2012
        CW_ACAD_PRO = 12,
        CW_ACAD_BAS = 13,
        CW_MSTN = 14,
        CW_SP3D = 15,
        CW_SPR = 16,
        CW_PDMS = 17,
        CW_PDMSR = 18,
        CW_ACAD_BEN = 19,        
        CW_MSTN_BEN = 20,
        /// <summary>
        /// Out of order only in the source. The value is what matters for the mapping in
        /// LicenseKeys.
        /// </summary>
        CYBATCH_R=21
    }
}
