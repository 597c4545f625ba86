#region

using System.Collections.Generic;
using System.Xml;

#endregion

namespace TaskModel.TaskModel
{
    /// <summary>
    ///     Class CyImportCubeImageJob.
    /// </summary>
    /// <seealso cref="TaskModel.CyImportJob" />
    /// <seealso cref="TaskModel.TaskModel.ICyImportCubeImageJob" />
    internal class CyImportCubeImageJob : CyImportJob, ICyImportCubeImageJob
    {
        /// <summary>
        ///     Initialises a new instance of the CyImportCubeImageJob class
        /// </summary>
        public CyImportCubeImageJob(string name)
            : base(name, CyJobType.CubeImage)
        {
            // FileNames holds this cube's image files apart from ChildJobs, which are what ToXml
            // writes.
            FileNames = new List<string>();
        }

        #region Methods and Functions

        /// <summary>
        ///     write job information into xml node
        /// </summary>
        /// <param name="parentNode">parent xml node</param>
        /// <returns>The xml element</returns>
        public override XmlElement ToXml(XmlElement parentNode)
        {
            // The cube element itself is never written; its child jobs are appended directly under
            // parentNode, and null is returned.
            foreach (ICyImportJob job in ChildJobs)
            {
                job.ToXml(parentNode);
            }
            return null;
        }

        public override void FromXml(XmlNode root)
        {
            throw new System.Exception("Internal Exception: Unexpected call.");
        }

        /// <summary>
        /// Adds a file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void AddFileName(string fileName)
        {
            FileNames.Add(fileName);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the file names.
        /// </summary>
        /// <value>The file names.</value>
        public IList<string> FileNames { get; set; }

        #endregion
    }
}
