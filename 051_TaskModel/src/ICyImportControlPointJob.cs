/*
 * Adds the control point information that an import job carries.
 */
using SelviZa.Cyclone.Scan;
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportControlPointJob : ICyImportJob
    {
        ControlPointInfo TargetInfo { get; set; }
    }
}
