/*
 * Adds scan-world setup data to an import job: instrument height, a flag for whether a
 * transformation exists, setup info and a setup report text.
 */
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportScanWorldJob : ICyImportJob
    {
        double InstrumentHt { get; set; }
        bool HasTransformation { get; set; }
        CySetupInfo SwInfo { get; set; }
        string SetupReport { get; set; }
    }
}
