using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using TaskModel.TaskModel;

namespace TaskModel
{
    /// <summary>
    /// Creator for the import job
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CyJobFactory
    {
        /// <summary>
        /// Create job for supported file format
        /// </summary>
        /// <param name="jobType"> The type of the job </param>
        /// <returns> An instance of the job </returns>
        public static ICyImportJob CreateJob(CyJobType jobType)
        {
            // An empty name gives a job whose Name and FullFileName are empty until they are set
            // or loaded from XML.
            return CreateJob("", jobType);
        }

        /// <summary>
        /// Create a job for supported file format
        /// </summary>
        /// <param name="name"> Name of the job </param>
        /// <param name="jobType"> The type of the job </param>
        /// <returns> A job of the type </returns>
        public static ICyImportJob CreateJob(string name, CyJobType jobType)
        {
            ICyImportJob job = null;
            switch (jobType)
            {
                // None, File and Scan share the plain job class; File and Scan differ only in
                // JobType.
                case CyJobType.None:
                case CyJobType.File:
                case CyJobType.Scan:
                    {
                        job = new CyImportJob(name, jobType);
                    }
                    break;

                case CyJobType.Target:
                    {
                        job = new CyImportTargetJob(name);
                    }
                    break;

                case CyJobType.AutoTarget:
                    job = new CyImportAutoTargetJob(name);
                    break;

                case CyJobType.Image:
                    {
                        job = new CyImportImageJob(name);
                    }
                    break;

                case CyJobType.CubeImage:
                    {
                        job = new CyImportCubeImageJob(name);
                    }
                    break;

                case CyJobType.ScanWorld:
                    {
                        job = new CyImportScanWorldJob(name);
                    }
                    break;

                // Project and Station share one class, which receives the type so it can tell them
                // apart.
                case CyJobType.Project:
                case CyJobType.Station:
                    {
                        job = new CyImportProjectJob(name, jobType);
                    }
                    break;

                // Types without their own class fall back to the plain job, so a new enum value
                // never yields null.
                default:
                    {
                        job = new CyImportJob(name, jobType);
                    }
                    break;
            }

            return job;
        }

        /// <summary>
        /// Job type from a string
        /// </summary>
        /// <param name="typeString">The xml element name of the job</param>
        /// <returns>The job type, None if unknown</returns>
        public static CyJobType TypeFromString(string typeString)
        {
            // These strings must match what CyImportJob.XmlHeader writes, so a saved job maps back
            // to its type; ImportableScan maps to Scan, so File jobs reload as Scan.
            switch (typeString)
            {
                case "ImportableScan":
                    return CyJobType.Scan;
                case "ImportableProject":
                    return CyJobType.Project;
                case "ImportableStation":
                    return CyJobType.Station;
                case "ImportableTarget":
                    return CyJobType.Target;
                case "ImportableAutoTarget":
                    return CyJobType.AutoTarget;
                case "ImportableImage":
                    return CyJobType.Image;
                case "ImportableCubeImage":
                    return CyJobType.CubeImage;
                case "ImportableScanworld":
                    return CyJobType.ScanWorld;
            }
            return CyJobType.None;
        }

        /// <summary>
        /// Query if the file is a RAW image
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns>True if it is a RAW image</returns>
        public static bool IsImage(string filename)
        {
            // Path.GetExtension returns an empty string for a name with no extension, so such
            // files match none of these checks.
            var ext = Path.GetExtension(filename).ToLower();
            return ext == ".raw" || ext == ".j2x";
        }

        /// <summary>
        /// Query if the file is a jpx image
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns>True if it is a jpx image</returns>
        public static bool IsExImage(string filename)
        {
            var ext = Path.GetExtension(filename).ToLower();
            return ext == ".jpx";
        }

        /// <summary>
        /// Query if the file is a zfs file
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns>True if it is a zfs file</returns>
        public static bool IsZfs(string filename)
        {
            var ext = Path.GetExtension(filename).ToLower();
            return ext == ".zfs";
        }

        /// <summary>
        /// Query if the file is a zfprj file
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns>True if it is a zfprj file</returns>
        public static bool IsZfPrj(string filename)
        {
            var ext = Path.GetExtension(filename).ToLower();
            return ext == ".zfprj";
        }

        /// <summary>
        /// Query if the file is a e57 scan file
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns>True if it is a e57 file</returns>
        public static bool IsE57(string filename)
        {
            var ext = Path.GetExtension(filename).ToLower();
            return ext == ".e57";
        }

        /// <summary>
        /// Query if the file is a C10 scan file
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns>True if it is a C10 file</returns>
        public static bool IsC10File(string filename)
        {
            // Any .bin file counts as a C10 scan; nothing but the extension is checked.
            var ext = Path.GetExtension(filename).ToLower();
            return ext == ".bin";
        }

        /// <summary>
        /// Query if the file is a HDS scan file
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns>True if it is a HDS scan file</returns>
        public static bool IsHdsFile(string filename)
        {
            var ext = Path.GetExtension(filename).ToLower();
            return ext == ".sc2" || ext == ".scan";
        }

        /// <summary>
        /// Reads the scan directories listed in a zf project file
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns>The scan directories of the project</returns>
        public static IList<string> LoadZfProjectFile(string filename)
        {
            IList<string> scanDirectories = new List<string>();
            var xmlDoc = new XmlDocument();
            // Turning off the resolver stops external DTDs and entities in the project file from
            // being fetched.
            xmlDoc.XmlResolver = null;
            string contents;
            using (var reader = new StreamReader(filename))
            {
                contents = reader.ReadToEnd();
                reader.Close();
            }

            xmlDoc.LoadXml(contents);

            if (xmlDoc.DocumentElement != null && xmlDoc.DocumentElement.ChildNodes.Count > 0)
            {
                // Only the first child of the root is inspected, and it must be the Scans element;
                // otherwise an empty list is returned.
                var scanRoot = (XmlElement)xmlDoc.DocumentElement.ChildNodes[0];
                if (scanRoot.Name == "Scans")
                {
                    foreach (XmlNode node in scanRoot.ChildNodes)
                    {
                        // Uses the first attribute called name on each scan node; nodes without
                        // one add nothing.
                        foreach (XmlAttribute attribute in node.Attributes)
                        {
                            if (attribute.Name == "name")
                            {
                                var name = attribute.Value;
                                // Scan folder names are relative to the folder that holds the
                                // project file.
                                var directory = Path.Combine(Path.GetDirectoryName(filename), name);
                                scanDirectories.Add(directory);
                                break;
                            }
                        }
                    }
                }
            }

            return scanDirectories;
        }
    }
}
