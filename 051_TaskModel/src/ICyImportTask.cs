/*
 * Describes one import task tied to a named source file, with its list of jobs. It can read that
 * file, create, name and clean a work folder, and report whether files exist and how many.
 */
using System.Collections.Generic;
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportTask : ICySelectableObject
    {
        string CbcFileName { get; set; }
        IList<ICyImportJob> Jobs { get; set; }

        void AddJob(ICyImportJob job);
        void DeleteJob(ICyImportJob job);
        ICyImportJob FindJob(ICyImportJob job);
        void ApplyOptions(ICyImportJob jobSrc);
        void ReadCbcFile();
        void CreateDataFolder();
        string GetWorkFolder();
        bool HasFile();
        int FileCount();
        void CleanFolder();
    }


}
