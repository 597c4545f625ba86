/*
 * Public entry point that builds the license manager from license file paths and a CheckerType.
 * The enum below selects the checker. Each call replaces the manager's shared static checker,
 * license table and timer.
 */
using System.Collections.Generic;
using System.Reflection;

using SelviZa.ImportConverter.BaseUtils;
using CyLicenseMgr;

namespace CyLicenseMgr
{    
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public static class LicenseMgrFactory
    {
        public static ICyLicenseMgrInterface CreateLicenseMgr(List<string> startupPath, CheckerType helperType)
        {            
            return new SelviZa.ImportConverter.BaseUtils.CyLicenseMgr(startupPath, helperType);
        }              
    }         


    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public enum CheckerType
    {
        BatchConverter,
        CycloneBatchConverter,
        CycloneIITopo,
    }

    
}
