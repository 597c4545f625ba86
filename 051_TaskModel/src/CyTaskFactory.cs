using System.Reflection;

namespace TaskModel
{
    /// <summary>
    ///     The task factory to generate a task
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CyTaskFactory
    {
        /// <summary>
        ///     create a new task using the name
        /// </summary>
        /// <param name="cbcFileName">The file name of the task</param>
        /// <returns>A new import task</returns>
        public static ICyImportTask CreateTask(string cbcFileName)
        {
            // An empty name is allowed; DataModel.ProjectFromXml creates tasks this way and fills
            // them from XML.
            return new CyImportTask(cbcFileName);
        }
    }
}
