/*
 * Describes one piece of scan data to import and links it into a tree of jobs through ParentJob
 * and ChildJobs, with a source path, an output path, its own ImportOptions and a world transform.
 * The job is saved in two XML forms. ToXml and FromXml write and read an element named by
 * XmlHeader, and the output and colour paths are stored as bare file names that are rebuilt
 * against the XML document's folder. SaveProjectToXml and ProjectFromXml write the name, the
 * source path and a nested ImportOption element. FileCount and HasChildJob walk the tree for
 * Project, Station and ScanWorld jobs.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using SelviZa.LinearAlgebra;
using TaskModel.TaskModel;

#endregion

namespace TaskModel
{
    /// <summary>
    ///     Represents a part of an import task. An action (or job) is carried as part of processing of an import job.
    ///     Each job represents a piece of the data of a scan.
    /// </summary>
    internal class CyImportJob : ICyImportJob, ICySelectableObject, ICloneable
    {
        /// <summary>
        ///     Initialises a new instance of the CyImportJob class
        /// </summary>
        /// <param name="name">The file name or folder path of the job</param>
        /// <param name="jobType">The type of the job</param>
        public CyImportJob(string name, CyJobType jobType)
        {
            ChildJobs = new List<ICyImportJob>();
            ImportOptions = new ImportOptions();
            WorldTransform = Transform.Identity;
            IsScanLevelled = true;
            JobType = jobType;

            FullFileName = name;
            // Only Project jobs are marked as folders, so a Station job keeps IsFolder false.
            ImportOptions.IsFolder = IsProjectJob;

            // The constructor always derives Name from the path; FromXml and ProjectFromXml may
            // replace it later.
            NameFromPath();
        }

        /// <summary>
        ///     name from path
        /// </summary>
        private void NameFromPath()
        {
            // Station and ScanWorld jobs keep the whole string as their name. Other jobs keep only
            // the last path segment with its extension, for example "C:\data\scan01.bin" gives
            // "scan01.bin".
            if (IsStationJob || IsScanWorldJob)
            {
                Name = FullFileName;
            }
            else
            {
                Name = Path.GetFileName(FullFileName);
            }
        }

        #region Methods and Functions

        /// <summary>
        ///     Serialize to string
        /// </summary>
        /// <returns>All parameters in a string</returns>
        public override string ToString()
        {
            const char comma = ',';
            // Gives the source path, the numeric JobType value and the comma-separated options
            // string, for example "C:\s\a.bin,<type>,False,True,...". A comma inside the path is
            // not escaped.
            string value = FullFileName + comma + (int)JobType + comma + ImportOptions;
            return value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Use AddChildJob and RemoveChildJob rather than this list directly, so that ParentJob
        /// stays in step with membership.
        /// </summary>
        public IList<ICyImportJob> ChildJobs { get; set; }

        public IImportOptions ImportOptions { get; set; }

        public string FullFileName { get; set; }

        public ICyImportJob ParentJob { get; set; }

        public string OriginalField { get; set; }
        public string RenamedField { get; set; }
        public string ColorExtFile { get; set; }

        public CyJobType JobType { get; set; }

        public bool IsScanLevelled { get; set; }

        public Transform WorldTransform { get; set; }

        public string OutputFileName { get; set; }

        public bool IsFileJob
        {
            get { return (JobType == CyJobType.File); }
        }

        public bool IsProjectJob
        {
            get { return (JobType == CyJobType.Project); }
        }

        public bool IsStationJob
        {
            get { return (JobType == CyJobType.Station); }
        }

        public bool IsScanWorldJob
        {
            get { return (JobType == CyJobType.ScanWorld); }
        }

        public bool IsScanJob
        {
            get { return (JobType == CyJobType.Scan); }
        }

        public bool IsImageJob
        {
            get { return (JobType == CyJobType.Image); }
        }

        public bool IsCubeImageJob
        {
            get { return (JobType == CyJobType.CubeImage); }
        }

        public bool IsTargetJob
        {
            get { return (JobType == CyJobType.Target); }
        }

        public bool IsAutoTargetJob
        {
            get { return (JobType == CyJobType.AutoTarget); }
        }

        public bool IsC10File
        {
            // This is recomputed from FullFileName on each read, and is true for a ".bin"
            // extension in any letter case.
            get { return CyJobFactory.IsC10File(FullFileName); }
        }

        #endregion

        #region Methods and Functions

        public object Clone()
        {
            // Builds the copy through the constructor and then overwrites its fields. The copy
            // shares the same ImportOptions object and ParentJob, but gets an empty child list and
            // is not added to the parent's ChildJobs. IsScanLevelled is set to true rather than
            // copied. This method always constructs a plain CyImportJob.
            return new CyImportJob(FullFileName, JobType)
            {
                FullFileName = FullFileName,
                Name = Name,
                OutputFileName = OutputFileName,
                ImportOptions = ImportOptions,
                JobType = JobType,
                ParentJob = ParentJob,
                ChildJobs = new List<ICyImportJob>(),
                OriginalField = OriginalField,
                RenamedField = RenamedField,
                ColorExtFile = ColorExtFile,
                IsScanLevelled = true,
                WorldTransform = WorldTransform
            };
        }

        public virtual void FromXml(XmlNode root)
        {
            Name = ((XmlElement)root).GetAttribute("Name");
            string tmp;
            if (IsScanJob || IsFileJob)
            {
                // optional attribute 
                tmp = ((XmlElement)root).GetAttribute("SubSample");
                if (!string.IsNullOrEmpty(tmp))
                {
                    // SubSample is turned on only when the attribute is present. Otherwise
                    // SubSample and SubSamplePower keep their current values.
                    ImportOptions.SubSamplePower = XmlUtils.IntFromString(tmp);
                    ImportOptions.SubSample = true;
                }
                tmp = ((XmlElement)root).GetAttribute("FindAutoTargets");
                // default is false
                if (tmp != null)
                {
                    ImportOptions.FindAutoTargets = XmlUtils.BoolFromString(tmp);
                }
                tmp = ((XmlElement)root).GetAttribute("IsScanLevelled");
                // IsScanLevelled is read for any Scan or File job that carries the attribute,
                // although ToXml writes it only for ".bin" sources.
                if (!string.IsNullOrEmpty(tmp))
                {
                    IsScanLevelled = XmlUtils.BoolFromString(tmp);
                }
            }
            foreach (XmlNode node in root.ChildNodes)
            {
                switch (node.Name)
                {
                    case "DstFilename":
                        var projectPath = new Uri(root.BaseURI).LocalPath;
                        OutputFileName = Path.Combine(Path.GetDirectoryName(projectPath), Path.GetFileName(node.InnerText));
                        break;
                    case "ColorExt":
                        var colorPath = new Uri(root.BaseURI).LocalPath;
                        ColorExtFile = Path.Combine(Path.GetDirectoryName(colorPath), Path.GetFileName(node.InnerText));
                        break;
                    case "Original":
                        OriginalField = node.InnerText;
                        break;
                    case "Rename":
                        RenamedField = node.InnerText;
                        break;
                    case "SrcFileName":
                        FullFileName = node.InnerText;
                        break;
                    case "WorldTransform":
                        WorldTransform = XmlUtils.TransFromXml(node);
                        break;
                }
            }

            // Unlike NameFromPath, this fallback drops the extension, so "scan01.bin" becomes
            // "scan01".
            if (string.IsNullOrEmpty(Name))
            {
                Name = Path.GetFileNameWithoutExtension(FullFileName);
            }
        }

        /// <summary>
        ///     write job information into xml node
        /// </summary>
        /// <param name="parentNode">parent xml node</param>
        /// <returns>The xml element</returns>
        public virtual XmlElement ToXml(XmlElement parentNode)
        {
            var xmlDoc = parentNode.OwnerDocument;
            // A job without an output file writes nothing and returns null, so callers must allow
            // for a null result.
            if (string.IsNullOrEmpty(OutputFileName))
            {
                return null;
            }

            XmlElement root = xmlDoc.CreateElement(XmlHeader());
            // Only Scan, File and Image jobs write a Name attribute; the other types rely on their
            // element name and paths.
            if ((IsScanJob || IsFileJob) || IsImageJob)
            {
                root.SetAttribute("Name", Name);
            }

            if (IsScanJob || IsFileJob)
            {
                // optional parameter for optimization reason
                if (ImportOptions.SubSample)
                {
                    root.SetAttribute("SubSample", XmlUtils.StringFromInt(ImportOptions.SubSamplePower));
                }
                if (ImportOptions.FindAutoTargets)
                {
                    root.SetAttribute("FindAutoTargets", ImportOptions.FindAutoTargets.ToString());
                }
                // The levelling flag is written only for ".bin" sources.
                if (CyJobFactory.IsC10File(FullFileName))
                {
                    root.SetAttribute("IsScanLevelled", IsScanLevelled.ToString());
                }
            }

            XmlElement node = null;
            // Only the file name is written, which matches FromXml: it rebuilds the full path from
            // the folder of the XML document when the data is read back.
            string partilFileName = Path.GetFileName(OutputFileName);
            node = XmlUtils.CreateNode(xmlDoc, "DstFilename", partilFileName);
            root.AppendChild(node);

            node = XmlUtils.CreateNode(xmlDoc, "SrcFileName", FullFileName);
            root.AppendChild(node);

            if (!string.IsNullOrEmpty(ColorExtFile))
            {
                var pairs = new List<KeyValuePair<string, string>>();
                var colorExt = Path.GetFileName(ColorExtFile);
                pairs.Add(new KeyValuePair<string, string>("ColorExt", colorExt));
                XmlUtils.CreateNode(xmlDoc, root, pairs);
            }
            // An identity transform is left out, so on reading it the job keeps the Identity set
            // by its constructor.
            if (!WorldTransform.IsIdentity)
            {
                node = XmlUtils.CreateNode(xmlDoc, "WorldTransform", WorldTransform);
                root.AppendChild(node);
            }

            // The element is attached to the parent only after all of its attributes and children
            // are in place.
            parentNode.AppendChild(root);
            return root;
        }

        public virtual bool HasChildJob()
        {
            // Only these three types recurse in FileCount; a Scan job's ChildJobs are not counted.
            return (IsProjectJob || IsStationJob || IsScanWorldJob);
        }

        /// <summary>
        /// File, Scan and any unlisted type all map to "ImportableScan", so
        /// CyJobFactory.TypeFromString reads a saved File job back as Scan. A CubeImage job throws
        /// here.
        /// </summary>
        public string XmlHeader()
        {
            switch (JobType)
            {
                case CyJobType.File:
                    return "ImportableScan";
                case CyJobType.Project:
                    return "ImportableProject";
                case CyJobType.Station:
                    return "ImportableStation";
                case CyJobType.Scan:
                    return "ImportableScan";
                case CyJobType.Target:
                    return "ImportableTarget";
                case CyJobType.Image:
                    return "ImportableImage";
                case CyJobType.CubeImage:
                    throw new Exception("Internal Exception: Unexcepted job type!");
                case CyJobType.ScanWorld:
                    return "ImportableScanworld";
                case CyJobType.AutoTarget:
                    return "ImportableAutoTarget";
                default:
                    return "ImportableScan";
            }
        }

        public void AddChildJob(ICyImportJob job)
        {
            // ParentJob is set first so that the child already points to this job when it joins
            // the list.
            job.ParentJob = this;
            ChildJobs.Add(job);
        }

        public void RemoveChildJob(ICyImportJob job)
        {
            ChildJobs.Remove(job);
            job.ParentJob = null;
        }

        public int FileCount()
        {
            // Counts this job plus all its descendants. For example, a project with two stations
            // of three scans each gives 1 + 2 × (1 + 3) = 9.
            int fileCount = 1;

            if (HasChildJob())
            {
                foreach (CyImportJob job in ChildJobs)
                {
                    fileCount += job.FileCount();
                }
            }
            return fileCount;
        }

        #endregion

        #region Properties

        public string Name { get; set; }

        public string ZfsMetadata { get; set; }

        #endregion

        #region Methods and Functions

        #region Implementation of ICySelectableObject

        public virtual string ToolTip
        {
            // The tooltip shows the full source path, not Name.
            get { return FullFileName; }
        }

        public virtual XmlElement SaveProjectToXml(XmlDocument xmlDoc)
        {
            XmlElement xmlParams = xmlDoc.CreateElement(XmlHeader());
            // Unlike ToXml, this writes the Name attribute for every job type and does not write
            // the output file or the transform.
            xmlParams.SetAttribute("Name", Name);

            XmlElement node = XmlUtils.CreateNode(xmlDoc, "SrcFileName", FullFileName);
            xmlParams.AppendChild(node);

            // The cast requires ImportOptions to also implement ICySelectableObject, which the
            // ImportOptions class does.
            var options = (ICySelectableObject)ImportOptions;
            xmlParams.AppendChild(options.SaveProjectToXml(xmlDoc));
            return xmlParams;
        }

        public virtual void ProjectFromXml(XmlNode root)
        {
            Name = ((XmlElement)root).GetAttribute("Name");
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == "SrcFileName")
                {
                    FullFileName = node.InnerText;
                    // Name is read from the attribute first, so the path-based name is used only
                    // when that attribute was missing or empty.
                    if (string.IsNullOrEmpty(Name))
                    {
                        NameFromPath();
                    }
                }
                else if (node.Name == "ImportOption")
                {
                    var options = (ICySelectableObject)ImportOptions;
                    options.ProjectFromXml(node);
                }
            }
        }

        public virtual string Information()
        {
            long fileSize = 0;
            try
            {
                // If the file is missing or the path cannot be read, the exception is swallowed
                // and the size stays 0.
                var fileInfo = new FileInfo(FullFileName);
                fileSize = fileInfo.Length;
            }
            catch
            {
                // Continue
            }
            // Gives one indented line, for example "    C:\s\a.bin 1048576" followed by CRLF.
            return "    " + FullFileName + " " + fileSize + "\r\n";
        }

        public virtual SelectableObjectType ObjectType()
        {
            // Every job type reports Scan here unless a derived class overrides this.
            return SelectableObjectType.Scan;
        }

        #endregion

        #endregion
    }
}
