using System.Reflection;

namespace ScanProjectMgr
{
    /// <summary>
    /// A converter of the import tasks of a data model, as DataModelConvertFactory creates it.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface IModelConvertTool
    {
        /// <summary>
        /// Prepares the conversion: takes the host that shows its progress (null for none) and
        /// checks the licence for the kinds of data to convert; throws LicensingException if one
        /// is missing.
        /// </summary>
        void InitConvert(object host);

        /// <summary>
        /// The errors of the last run, one line per job that failed; null or empty if none.
        /// </summary>
        string ErrorMessage { get; }
    }
}
