/*
 * Defines the model that holds the import tasks. Tasks can be added, deleted, found by file name
 * or fetched by index, and one job's options can be applied across the model.
 */
using System.Collections.Generic;
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyDataModel
    {
        void AddTask(ICyImportTask task);
        void DeleteTask(ICyImportTask task);
        ICyImportTask FindTask(string fileName);
        ICyImportTask GetTask(int index);
        void ApplyOptions(ICyImportJob jobSrc);
        bool ShowWarning();
        int FileCount();
        string GetHintFilter();
        IList<ICyImportTask> Tasks { get; }
        string Name { set; }

    }
}
