/*
 * Adds a project's control points and a node-creation flag to an import job. Also gathers the
 * string keys that name the importable kinds and the stored settings.
 */
using SelviZa.Cyclone.Scan;
using System.Collections.Generic;
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportProjectJob : ICyImportJob
    {
        IList<ControlPointInfo> ControlPoints { get; set; }
        /// <summary>
        /// Nullable, so "not set" is a third state besides true and false.
        /// </summary>
        bool? CreateNode { get; set; }
    }
    public static class StringConstant
    {
        public const string ImportableScan = "ImportableScan";
        public const string ImportableProject = "ImportableProject";
        public const string ImportableImage = "ImportableImage";
		public const string ImportableCubeImage = "ImportableCubeImage";
        public const string ImportableStation = "ImportableStation";
        public const string ImportableTarget = "ImportableTarget";
        public const string ImportableAutoTarget = "ImportableAutoTarget";
        /// <summary>
        /// The value uses a lowercase w, unlike the constant's name. Code that compares stored text
        /// must use the value.
        /// </summary>
        public const string ImportableScanWorld = "ImportableScanworld";
        public const string Project = "Project";
        public const string DstFileName = "DstFilename";
        public const string SrcFileName = "SrcFileName";
        /// <summary>
        /// ProjectName and Name hold the same text, so the two keys cannot be told apart in stored
        /// data.
        /// </summary>
        public const string ProjectName = "Name";
        public const string Name = "Name";
        public const string SubSample = "SubSample";
        /// <summary>
        /// The value is "FindAutoTargets", the IImportOptions property name, not the constant's own
        /// name.
        /// </summary>
        public const string FindTarget = "FindAutoTargets";
        public const string ProjectPath = "ProjectPath";
        public const string CreateNode = "CreateNode";
        public const string ImportOption = "ImportOption";
        public const string IsScanLevelled = "IsScanLevelled";
    }
}
