using System.Reflection;
using TaskModel;

namespace ScanProjectMgr
{
    /// <summary>
    /// Creates the converter of a data model.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public static class DataModelConvertFactory
    {
        /// <summary>
        /// Creates a converter of the tasks of the data model; it is also the ThreadWorker that runs
        /// the conversion.
        /// </summary>
        public static IModelConvertTool CreateModelConvertTool(ICyDataModel dataModel, bool showProgressInHost)
        {
            return new DataModelConverter(dataModel, showProgressInHost);
        }
    }
}
