/*
 * Manages the import jobs tied to one file named by CbcFileName, whose directory also serves as
 * the work folder for data files. Jobs are loaded from XML either by ReadCbcFile, which loads that
 * file, or by ProjectFromXml(root), which takes the file name from the Name attribute. Both walk
 * the children of a Project element and let CyJobFactory create one job per recognised element
 * name. SaveProjectToXml writes the same structure back. The other members add jobs without
 * duplicates, remove jobs, pass import options to all jobs, count files, and create, test or empty
 * the work folder.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Xml;


using SelviZa.Cyclone.Scan;

namespace TaskModel
{
    internal class CyImportTask : ICyImportTask
    {
        public CyImportTask(string cbcFileName)
        {
            Jobs = new List<ICyImportJob>();
            CbcFileName = cbcFileName;
        }

        public string CbcFileName { get; set; }                 // full file name waeh file

        public IList<ICyImportJob> Jobs { get; set; }


        /// <summary>
        /// Duplicates are decided by FindJob. A job with the same file name (ignoring case) and the
        /// same Name as one already in the list is not added, and no error is raised.
        /// </summary>
        public void AddJob(ICyImportJob job)
        {
            if (FindJob(job) == null)
            {
                Jobs.Add(job);
            }
        }

        public void DeleteJob(ICyImportJob job)
        {
            Jobs.Remove(job);
        }

        /// <summary>
        /// File names are compared after ToUpper, while Name must match exactly. For example,
        /// "scan.ptx"/"S1" matches a stored "SCAN.PTX"/"S1" but not "SCAN.PTX"/"s1". jobother must
        /// be a CyImportJob because of the cast, and FullFileName must not be null on either side.
        /// </summary>
        public ICyImportJob FindJob(ICyImportJob jobother)
        {
            string fileName = jobother.FullFileName.ToUpper();
            string name = ((CyImportJob)jobother).Name;
            foreach (ICyImportJob job in Jobs)
            {
                if ((job.FullFileName.ToUpper() == fileName) && (job.Name == name))
                {
                    return job;
                }
            }
            return null;
        }

        /// <summary>
        /// Each job takes its options from jobSrc. If jobSrc is itself in the list, it applies its
        /// own options to itself.
        /// </summary>
        public void ApplyOptions(ICyImportJob jobSrc)
        {
            foreach (ICyImportJob job in Jobs)
            {
                job.ImportOptions.ApplyOptions(jobSrc.ImportOptions);
            }
        }

        /// <summary>
        /// The list is cleared only after the file has loaded. If loading fails, the current jobs
        /// are kept and the method returns without an error.
        /// </summary>
        public void ReadCbcFile()
        {
            string wdbFil = CbcFileName;
            XmlDocument xdoc = new XmlDocument();
            try
            {
                xdoc.Load(wdbFil);
                Jobs.Clear();
            }
            catch
            {
                return;
            }

            XmlNode root = xdoc.DocumentElement;
            // Passing false selects XmlUtils.FromXml for each job. If the root is not a Project
            // element, the list stays empty after the clear above.
            ProjectFromXml(root, false);
        }

        /// <summary>
        /// Any error while creating the folder is swallowed, so callers cannot tell whether the
        /// folder now exists.
        /// </summary>
        public void CreateDataFolder()
        {
            try
            {
                string folderPath = GetWorkFolder();
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
            }
            catch (Exception)
            {
            }

        }

        public string GetWorkFolder()
        {
            // The work folder is the directory of CbcFileName with a trailing separator added, so
            // file names can be appended to it directly.
            string folderPath = Path.GetDirectoryName(CbcFileName) + Path.DirectorySeparatorChar;
            return folderPath;
        }


        public bool HasFile()
        {
            // True only when the folder exists and holds at least one file directly in it.
            // Subfolders do not count.
            return (Directory.Exists(GetWorkFolder())) && Directory.GetFiles(GetWorkFolder()).Length > 0;
        }

        /// <summary>
        /// The folder is created first so that GetFiles does not fail on a missing folder. Only
        /// files directly in the folder are deleted, and the first failing delete ends the loop,
        /// leaving the remaining files in place.
        /// </summary>
        public void CleanFolder()
        {
            CreateDataFolder();

            string[] files = Directory.GetFiles(GetWorkFolder());

            try
            {
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            catch (Exception)
            {
            }

        }

        public int FileCount()
        {
            int count = 0;
            foreach (ICyImportJob job in Jobs)
            {
                // The total is the sum of each job's own FileCount.
                count += job.FileCount();
            }
            return count;
        }

        /// <summary>
        /// get the name
        /// </summary>
        public string Name
        {
            get
            {
                return Path.GetFileName(CbcFileName);
            }
        }

        /// <summary>
        /// tool tip
        /// </summary>
        public string ToolTip
        {
            get
            {
                return CbcFileName;
            }
        }
        /// <summary>
        /// Jobs whose SaveProjectToXml returns null are left out. The Name attribute holds the full
        /// CbcFileName, which ProjectFromXml(root) reads back. The element is returned without
        /// being attached, so the caller places it in xmlDoc.
        /// </summary>
        public XmlElement SaveProjectToXml(XmlDocument xmlDoc)
        {
           
            System.Xml.XmlElement root = xmlDoc.CreateElement("Project");
            root.SetAttribute("Name", CbcFileName);
            foreach (ICyImportJob job in Jobs)
            {
                ICySelectableObject jobImpl = (ICySelectableObject)job;
                XmlElement jobXML = jobImpl.SaveProjectToXml(xmlDoc);
                if (jobXML != null)
                {
                    root.AppendChild(jobXML);
                }
            }
            return root;
        }
        /// <summary>
        /// Import laserscan data abhängig vom JobType
        /// </summary>
        /// <param name="root"></param>
        /// <param name="bImportProject"></param>
        public void ProjectFromXml(XmlNode root, bool bImportProject)
        {
            // Anything but a Project element is ignored. Children whose name CyJobFactory maps to
            // CyJobType.None are skipped.
            if (root != null && root.Name == "Project")
            {
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Type of project
                   
                    CyJobType jobType = CyJobFactory.TypeFromString(node.Name);
                    if (jobType!= CyJobType.None)
                    {
                        ICyImportJob job = CyJobFactory.CreateJob(jobType);
                        // The flag selects how each job reads its element: XmlUtils.ProjectFromXml
                        // for an imported project, and XmlUtils.FromXml for a task file.
                        if (bImportProject)
                        {
                            XmlUtils.ProjectFromXml(job, node);
                        }
                        else
                        {
                            XmlUtils.FromXml(job, node);
                        }
                        // Jobs are appended without going through FindJob and without clearing the
                        // list first, so duplicates in the XML and any earlier jobs are kept.
                        Jobs.Add(job);
                    }
                }
            }
        }//ProjectFromXml

        /// <summary>
        /// liest eine neue Jobliste
        /// </summary>
        /// <param name="root"></param>
        public void ProjectFromXml(XmlNode root)
        {
            // CbcFileName is replaced by the Name attribute that SaveProjectToXml writes. root
            // must be an XmlElement for the cast.
            CbcFileName = ((XmlElement)root).GetAttribute("Name");
            ProjectFromXml(root, true);
        }
        public string Information()
        {
            // Each job's text is followed by an extra line break, which puts a blank line between
            // jobs.
            String info = "  " + CbcFileName + "\r\n";
            foreach (ICyImportJob job in Jobs)
            {
                ICySelectableObject job_item = (ICySelectableObject)job;
                string jinfo = job_item.Information();
                info = info + jinfo + "\r\n";
            }
            return info;
        }
        public SelectableObjectType ObjectType()
        {
            return SelectableObjectType.CbcFile;
        }

    }
}
