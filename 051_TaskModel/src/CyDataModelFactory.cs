using System.Reflection;

namespace TaskModel
{
    /// <summary>
    ///     The factory to create datamodel
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CyDataModelFactory
    {
        /// <summary>
        ///     Create a clean data model
        /// </summary>
        /// <returns>An empty data model</returns>
        public static ICyDataModel CreateDataModel()
        {
            // Each call returns a new model with no tasks and no name.
            return new DataModel();
        }
    }
}
