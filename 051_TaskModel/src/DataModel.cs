#region

using System;
using System.Collections.Generic;
using System.Xml;

#endregion

namespace TaskModel
{
    /// <summary>
    ///     Interface to all the data stored in the project. This is through this interface that the
    ///     project can interact with the data. All the navigation informations are present in this module, as well
    ///     as all the adding, deleting and modifying functionality of the project. The data model provides the option
    ///     of dynamically changing the view at any stage of the implementation.
    /// </summary>
    internal class DataModel : ICyDataModel, ICySelectableObject
    {
        /// <summary>
        ///     Initialises a new instance of the DataModel class
        /// </summary>
        public DataModel()
        {
            Tasks = new List<ICyImportTask>();
        }

        #region Properties

        public IList<ICyImportTask> Tasks { get; private set; }

        #endregion

        #region Methods and Functions

        public void AddTask(ICyImportTask task)
        {
            Tasks.Add(task);
        }

        public void DeleteTask(ICyImportTask task)
        {
            Tasks.Remove(task);
        }

        public ICyImportTask FindTask(string fileName)
        {
            foreach (ICyImportTask task in Tasks)
            {
                // File names are matched without regard to case, and the first match wins; a null
                // fileName throws.
                if (task.CbcFileName.ToUpper() == fileName.ToUpper())
                {
                    return task;
                }
            }
            return null; // not found
        }

        public ICyImportTask GetTask(int index)
        {
            return Tasks[index];
        }

        /// <summary>
        ///     Applies the options to existing tasks
        /// </summary>
        /// <param name="jobSrc">The ICyImportJob providing the options</param>
        public void ApplyOptions(ICyImportJob jobSrc)
        {
            // Each task must be a CyImportTask; any other implementation throws
            // InvalidCastException.
            foreach (CyImportTask task in Tasks)
            {
                task.ApplyOptions(jobSrc);
            }
        }

        /// <summary>
        /// if there is a task contains any files
        /// </summary>
        /// <returns>True if any task contains a file</returns>
        public bool ShowWarning()
        {
            // Returns true as soon as one task has a file; an empty model returns false.
            bool found = false;
            foreach (CyImportTask task in Tasks)
            {
                if (task.HasFile())
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        public int FileCount()
        {
            int total = 0;
            foreach (CyImportTask task in Tasks)
            {
                total += task.FileCount();
            }
            return total;
        }

        public string GetHintFilter()
        {
            return CyGlobalZfsSettingFactory.GetGlobalZfsSetting().GetHintFilter();
        }
        #endregion

        #region Properties

        public string Name { get; set; }

        #endregion

        #region Methods and Functions

        #region Implementation of ICySelectableObject

        public string ToolTip
        {
            get { return Name; }
        }

        public XmlElement SaveProjectToXml(XmlDocument xmlDoc)
        {
            XmlElement xmlParams = xmlDoc.CreateElement("Project");
            xmlParams.SetAttribute("Name", Name);

            foreach (ICyImportTask task in Tasks)
            {
                var obj = (ICySelectableObject)task;
                xmlParams.AppendChild(obj.SaveProjectToXml(xmlDoc));
            }
            return xmlParams;
        }

        public void ProjectFromXml(XmlNode root)
        {
            // Name is read before the null check, so a null or non-element root throws here.
            Name = ((XmlElement)root).GetAttribute("Name");
            if ((root != null) && (root.Name == "Project"))
            {
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Every child node becomes a task, whatever its element name; the empty name
                    // is replaced by what the task loads.
                    ICyImportTask task = CyTaskFactory.CreateTask("");
                    var obj = (ICySelectableObject)task;
                    obj.ProjectFromXml(node);
                    AddTask(task);
                }
            }
        }

        public string Information()
        {
            // One header line with the name, followed by the lines each task reports.
            string informations = Name + "\r\n";
            foreach (ICyImportTask task in Tasks)
            {
                var obj = (ICySelectableObject)task;
                string info = obj.Information();
                informations += info;
            }
            return informations;
        }

        public SelectableObjectType ObjectType()
        {
            return SelectableObjectType.Project;
        }

        #endregion

        #endregion
    }
}
