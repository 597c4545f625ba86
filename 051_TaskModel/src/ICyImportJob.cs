/*
 * Describes one importable item: its file names, its import options and its place in a tree of
 * jobs through a parent and children. It also reads itself from XML and writes itself to XML. The
 * Is... flags let callers test the kind of a job without casting it.
 */
using SelviZa.LinearAlgebra;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportJob : ICySelectableObject
    {
        IImportOptions ImportOptions { get; }
        string FullFileName { get; set; }
        string OutputFileName { get; set; }
        string Name { get; set; }
        string ZfsMetadata { get; set; }
        CyJobType JobType { get; }
        /// <summary>
        /// ParentJob is set separately from ChildJobs, so this interface does not keep the two
        /// links in step. That is left to the code that uses it.
        /// </summary>
        ICyImportJob ParentJob { get; set; }

        void FromXml(XmlNode root);
        /// <summary>
        /// Takes the parent element as an argument and returns an element, unlike SaveProjectToXml,
        /// which takes the document.
        /// </summary>
        XmlElement ToXml(XmlElement parentNode);
        string XmlHeader();
        bool HasChildJob();
        void AddChildJob(ICyImportJob job);
        void RemoveChildJob(ICyImportJob job);
        int FileCount();

        /// <summary>
        /// The list can be replaced as a whole, besides the AddChildJob and RemoveChildJob calls
        /// for single children.
        /// </summary>
        IList<ICyImportJob> ChildJobs { get; set; }

        string OriginalField { get; set; }
        string RenamedField { get; set; }
        string ColorExtFile { get; set; }
        bool IsScanLevelled { get; set; }
        Transform WorldTransform { get; set; }

        bool IsFileJob { get; }
        bool IsProjectJob { get; }
        bool IsStationJob { get; }
        bool IsScanWorldJob { get; }
        bool IsScanJob { get; }
        bool IsImageJob { get; }
        bool IsCubeImageJob { get; }
        bool IsTargetJob { get; }
        bool IsAutoTargetJob { get; }
        bool IsC10File { get; }

    }
}
