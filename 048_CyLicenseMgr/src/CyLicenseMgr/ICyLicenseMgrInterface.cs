/*
 * Public contract for the license manager. Callers load, unload and query licenses by LicenseId,
 * run a periodic check that throws on failure, and stop the manager to release everything.
 */
using System.Reflection;

using SelviZa.ImportConverter.BaseUtils;
using CyLicenseMgr;

namespace CyLicenseMgr
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyLicenseMgrInterface
    {        
        bool LoadLicense(LicenseId id);
        void UnloadLicense(LicenseId id);
        bool HasLicense(LicenseId id);
        void LicenseCheck();        
        void Stop();
    }    
}
