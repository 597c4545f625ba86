/*
 * Adds auto-target data to an import job, and a way to write an intensity file from a thumbnail of
 * short samples.
 */
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportAutoTargetJob : ICyImportJob 
    {
        AutoTargetInfo InfoOfAutoTarget { get; set; }
        void WriteIntensityFile(string intensityName, short[] thumbnail);

    }
}
