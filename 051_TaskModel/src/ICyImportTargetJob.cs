/*
 * Adds target scan information to an import job, and lays out a fixed header of unsigned fields
 * for a target file.
 */
using SelviZa.Cyclone.Scan;
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportTargetJob : ICyImportJob
    {
        TargetScanInfo TargetInfo { get; set; }
    }


    /// <summary>
    /// Structs are laid out sequentially by default, so field order and types fix the header's
    /// shape. Reordering or retyping a field changes any binary read or write built on it.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct TARGETFILEHEADER
    {
        public ushort tfType;
        public uint tfSize;
        public uint tgWidth;
        public uint tgHeight;
        public ushort bfReserved1;
        public uint bfReserved2;
        public uint bfReserved3;
        public uint bfReserved4;
        public uint bfReserved5;
    }
}
