/*
 * Keeps the list of projects (data models) that the converter edits, saves them as an XML project
 * file, and mirrors them into a tree view whose node Tags hold the model, task or job objects.
 * Loading rebuilds each model from its XML element, then rereads the station, scan world, image,
 * scan and target hierarchy of every project job through C10ProjectMgr. Tree operations walk up
 * node parents to find the owning task or model. Edits set Changed, which drives the save prompt
 * in OkClose. Combined models for processing are built by collecting tasks as dictionary keys, so
 * each task appears once.
 */
using System;
using System.Collections.Generic;
using TaskModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using SelviZa.Cyclone.Scan;
using static SelviZa.Cyclone.Utils.HxiCom;
using SelviZa.Cyclone;
using SelviZa.LinearAlgebra;

namespace ImportConverter
{
    /// <summary>
    /// Interface holds all the functionality of the view part
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyViewModel
    {
        IList<ICyDataModel> DataModels { get; }

        ICyDataModel AddDataModel();

        void DeleteDataModel(ICyDataModel model);

        string FindUniqueName();

        void SaveProjectFile();

        void SaveProjectFile(string fileName);

        void LoadProjectFile();

        void LoadProjectFile(string fileName);

        bool Changed { get; set; }

        void LoadFilterSetting();

        bool OkClose();

        string GetWorkFile(string cbcFileName);

        void ShowInformation(string msg);

        void FillData(TreeView treeView);

        void FillData(TreeNode node, ICyImportTask task);

        void FillData(TreeNode treeView, ICyDataModel model);

        void OnDelete(TreeView treeViewProject, TreeNode node);

        /// <summary>
        /// Gets a data model that contains all the import tasks of all data model
        /// </summary>
        /// <returns></returns>
        ICyDataModel GetAllDataModel();

        /// <summary>
        /// Gets a data model that contains all the import tasks from the selected nodes.
        /// </summary>
        /// <param name="selectedNodes"></param>
        /// <returns></returns>
        ICyDataModel GetSelectedDataModel(List<TreeNode> selectedNodes);

        /// <summary>
        /// Returns false, and changes nothing, when the model already has a task for the normalized
        /// file.
        /// </summary>
        bool AddFile(TreeNode parentNode, string file);
    }

    public class ViewModel : ICyViewModel 
    {
        /// <summary>
        /// Construction Function
        /// </summary>
        public ViewModel()
        {
            // The constructor adds one named model, so a new view model never starts with an empty
            // list.
            DataModels = new List<ICyDataModel>();
            AddDataModel();
        }

        public ICyDataModel AddDataModel()
        {
            ICyDataModel dataModel = CyDataModelFactory.CreateDataModel();
            // The name is assigned before the model joins the list, so FindUniqueName does not
            // compare against the model itself.
            dataModel.Name = FindUniqueName();
            DataModels.Add(dataModel);
            return dataModel;
        }

        bool NameExist(string projectName)
        {
            foreach(ICyDataModel dataModel in DataModels)
            {
                // The comparison ignores case, so names differing only in letter case count as
                // duplicates.
                if(String.Compare(((ICySelectableObject)dataModel).Name, projectName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public string FindUniqueName()
        {
            string projectName;
            int i = 1;
            while (true)
            {
                // Counts up from 1 until the name is free. For example, with resource text R and
                // existing models R1 and R3, i=1 is taken and i=2 is free, so the result is R2.
                projectName = ImportConverter.Properties.Resources.Project + i;
                if(!NameExist(projectName))
                {
                    break;
                }
                i++;
            }

            return projectName;
        }

        public void DeleteDataModel(ICyDataModel model)
        {
            foreach (ICyDataModel vmodel in DataModels)
            {
                // Matching is by reference. The loop breaks right after Remove because continuing
                // to enumerate a list changed during foreach would throw.
                if (model == vmodel)
                {
                    DataModels.Remove(model);
                    break;
                }
            }
        }


        public void SaveProjectFile()
        {
            SaveProjectFile(GetDefaultProjectFile());
        }

        public void SaveProjectFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                fileName = GetDefaultProjectFile();
            }

            // The root is named Project with one child per model; ProjectFromXml accepts only a
            // root with that name.
            XmlDocument doc = XmlUtils.CreateDocument("Project");
            XmlNode root = doc.DocumentElement;
            foreach (ICyDataModel model in DataModels)
            {
                ICySelectableObject vmodel = (ICySelectableObject)model;
                root.AppendChild(vmodel.SaveProjectToXml(doc));
            }

            // ensure directory exists
            if (!Directory.Exists(Path.GetDirectoryName(fileName)))
            {
                // The folder is created first because saving into a missing directory fails.
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            }

            doc.Save(fileName);
        }

        public void ProjectFromXml(XmlNode root)
        {           
            // A null root or one with another name adds nothing; the existing models are kept as
            // they are.
            if (root != null && root.Name == "Project")
            {
                foreach(XmlNode node in root.ChildNodes)
                {
                    ICyDataModel model = CyDataModelFactory.CreateDataModel();
                    ICySelectableObject vmodel = (ICySelectableObject)model;
                    vmodel.ProjectFromXml(node);

                    // fill info from c10project
                    ReadC10Project(model);

                    DataModels.Add(model);
                }
            }
        }

        /// <summary>
        /// One C10ProjectMgr serves every project job of the model and is disposed at the end. A
        /// failed load is ignored, and the job's children are still cleared. LoadC10JobTree then
        /// returns null without adding anything if the project name is not found, leaving the job
        /// with no children.
        /// </summary>
        private static void ReadC10Project(ICyDataModel model)
        {
            IList<ICyImportTask> tasks = model.Tasks;
            using (C10ProjectMgr projMgr = new C10ProjectMgr())
            {
                foreach (ICyImportTask task in tasks)
                {
                    foreach (ICyImportJob job in task.Jobs)
                    {
                        if (job.IsProjectJob)
                        {
                            try
                            {
                                projMgr.LoadProjects(job.FullFileName);
                            }
                            catch (Exception)
                            {
                            }

                            // Clearing first keeps a reload from duplicating the children already
                            // read from XML.
                            job.ChildJobs.Clear();
                            LoadC10JobTree(projMgr, job);
                        }
                    }
                }
            }
        }

        public void LoadProjectFile()
        {
            LoadProjectFile(GetDefaultProjectFile());
        }

        public void LoadProjectFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                fileName = GetDefaultProjectFile();
            }

            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as DTDs referenced by the file are not
            // fetched while loading.
            doc.XmlResolver = null;
            try
            {
                doc.Load(fileName);

                // Models are cleared only after the load succeeds, so a missing or unreadable file
                // leaves the current models untouched and the method returns silently.
                DataModels.Clear();
            }
            catch (FileNotFoundException)
            {
                // not need handle this exception, just return
                return;
            }
            catch
            {
                // do nothing
                return;
            }

            XmlNode root = doc.DocumentElement;
            ProjectFromXml(root);
        }

        #region Public Property
        public bool Changed
        {
            get;
            set;
        }
        #endregion

        public void LoadFilterSetting()
        {
            try
            {
                // Indexes 0 to 4 receive the five stored filter settings in order. An exception at
                // any step leaves the later settings, including the include setting, unapplied.
                IList<ZfsFilter> filter = CyGlobalZfsSettingFactory.GetGlobalZfsSetting().Filter;
                filter[0].FromString(Properties.Settings.Default.FilterSetting);
                filter[1].FromString(Properties.Settings.Default.FilterSetting2);
                filter[2].FromString(Properties.Settings.Default.FilterSetting3);
                filter[3].FromString(Properties.Settings.Default.FilterSetting4);
                filter[4].FromString(Properties.Settings.Default.FilterSetting5);
                CyGlobalZfsSettingFactory.GetGlobalZfsSetting().IncludeZfsFromString(Properties.Settings.Default.IncludeZfsSetting);
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// Always returns true, so closing is never blocked; answering No discards unsaved changes.
        /// </summary>
        public bool OkClose()
        {
            if (Changed)
            {
                DialogResult result = MessageBox.Show(Properties.Resources.ConfirmSave, "", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    SaveProjectFile();
                }
                
            }

            return true;
        }

        public IList<ICyDataModel> DataModels { get; private set; }

        public string GetDefaultProjectFile()
        {
            // The default project file is the resource-defined file name inside the user's local
            // application data folder.
            string profile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string defaultProjectFile = Path.Combine(profile, ImportConverter.Properties.Resources.DefaultProjectFile);
            return defaultProjectFile;
        }

        /// <summary>
        /// Moves a file into a folder named after itself, unless it is already there. For
        /// C:\data\scan\scan.cbc, the last folder "scan" equals the file name without extension, so
        /// the path is returned unchanged. For C:\data\scan.cbc, "data" differs, so
        /// C:\data\scan\scan.cbc is returned.
        /// </summary>
        public string GetWorkFile(string cbcFileName)
        {
            string workFolder = Path.GetDirectoryName(cbcFileName);
            int last = -1;
            int current = 0;
            do
            {
                // Each pass starts just after the previous separator, so current ends at the start
                // of the last folder name. For C:\data\scan, last runs 2, 7, -1 and current ends
                // at 8, giving "scan".
                current = last + 1;
                last = workFolder.IndexOf(Path.DirectorySeparatorChar, current);
                
            }while (last > 0);

            string folderName = workFolder.Substring(current);
            if (String.Compare(folderName, Path.GetFileNameWithoutExtension(cbcFileName), StringComparison.OrdinalIgnoreCase) == 0)
            {
                return cbcFileName;
            }
            else
            {
                // Builds folder + separator + file name without extension, then adds the full file
                // name inside that folder.
                string workFile = Path.GetDirectoryName(cbcFileName) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(cbcFileName);
                return Path.Combine(workFile, Path.GetFileName(cbcFileName));
            }
        }

        public void ShowInformation(string msg)
        {
            FormReport r = new FormReport();
            r.SetText(msg);
            r.ShowDialog();
        }

        /// <summary>
        /// Tasks are used as dictionary keys so a task reachable from several models is added once.
        /// The new model is not added to DataModels.
        /// </summary>
        public ICyDataModel GetAllDataModel()
        {
            Dictionary<ICyImportTask, int> tasks = new Dictionary<ICyImportTask, int>();
            foreach (ICyDataModel model in DataModels)
            {
                foreach (ICyImportTask task in model.Tasks)
                {
                    tasks[task] = 1;
                }
            }

            ICyDataModel dataModel = CyDataModelFactory.CreateDataModel();
            foreach (KeyValuePair<ICyImportTask, int> task in tasks)
            {
                dataModel.AddTask(task.Key);
            }

            return dataModel;
        }

        #region Tree View Related
        /// <summary>
        /// Rebuilds the whole tree and selects the first model node. With exactly one model, that
        /// node is selected again and the tree gets focus.
        /// </summary>
        public void FillData(TreeView treeView)
        {
            treeView.Nodes.Clear();
            bool select = false;
            foreach (ICyDataModel model in DataModels)
            {
                ICySelectableObject vModel = (ICySelectableObject)model;
                TreeNode modelNode = treeView.Nodes.Add(vModel.Name);
                modelNode.Tag = model;
                modelNode.ImageIndex = TreeViewImageHelper.GetImageIndex(modelNode.Tag);
                FillData(modelNode, model);

                if (!select)
                {
                    treeView.SelectedNode = modelNode;
                    select = true;
                }
            }

            if (treeView.Nodes.Count == 1)
            {
                treeView.SelectedNode = treeView.Nodes[0];
                treeView.Focus();
            }
        }

        /// <summary>
        /// Depth-first and recursive. Each job gets a node under the given node, and its own child
        /// jobs are added under that new node.
        /// </summary>
        public void AddChildNode(IList<ICyImportJob> childJobs, TreeNode node)
        {
            //Check whether we have any child jobs added
            foreach (ICyImportJob job in childJobs)
            {
               TreeNode jobNode = FillData(node, (ICySelectableObject)job);
               if (job.HasChildJob())
               {
                 AddChildNode(job.ChildJobs, jobNode);
               }
            }    
        }

        /// <summary>
        /// Returns the created node so callers such as AddChildNode can attach children beneath it.
        /// </summary>
        public TreeNode FillData(TreeNode node, ICySelectableObject job)
        {
            ICySelectableObject vJob = job;

            TreeNode jobNode = node.Nodes.Add(vJob.Name);
            jobNode.Tag = job;
            jobNode.ImageIndex = TreeViewImageHelper.GetImageIndex(jobNode.Tag);

            return jobNode;
        }

        /// <summary>
        /// Adds only the task's direct jobs; nested child jobs are not added here.
        /// </summary>
        public void FillData(TreeNode node, ICyImportTask task)
        {
            foreach (ICyImportJob job in task.Jobs)
            {
                ICySelectableObject vJob = job;
                FillData(node, vJob);
            }
        }

        public void FillData(TreeNode treeView, ICyDataModel model)
        {
            // Existing children are cleared first, so refilling a model node does not duplicate
            // its task nodes.
            treeView.Nodes.Clear();
            bool select = false;
            foreach (ICyImportTask task in model.Tasks)
            {
                ICySelectableObject vTask = task;
                TreeNode taskNode = treeView.Nodes.Add(vTask.Name);
                taskNode.Tag = task;
                taskNode.ImageIndex = TreeViewImageHelper.GetImageIndex(taskNode.Tag);

                FillData(taskNode, task);

                if (!select)
                {
                    select = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks the node itself, then each ancestor. It returns null when no node up to the root
        /// holds a task, as for a model node.
        /// </summary>
        private static ICyImportTask GetCurrentTask(TreeNode node)
        {
            while(node != null)
            {
                if (node.Tag is ICyImportTask)
                {
                    break;
                }
                node = node.Parent;
            }
            if (node == null)
            {
                return null;
            }
            return (ICyImportTask)node.Tag;
        }

        private static ICyDataModel GetCurrentModel(TreeNode node)
        {
            while (node != null)
            {
                if (node.Tag is ICyDataModel)
                {
                    break;
                }
                node = node.Parent;
            }
            if (node == null)
            {
                return null;
            }
            return (ICyDataModel)node.Tag;
        }

        /// <summary>
        /// The node's Tag selects the action. A task is removed from its model, a job from its
        /// enclosing task, and a null Tag or a model removes the whole model. Each case removes the
        /// node and sets Changed, and the neighbouring node is then selected.
        /// </summary>
        public void OnDelete(TreeView treeViewProject, TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            ICyDataModel model = GetCurrentModel(node);
            // The neighbour is taken before Remove, because a detached node has no siblings. It is
            // null when the node was the only child.
            TreeNode next = node.NextNode ?? node.PrevNode;
            if (node.Tag is ICyImportTask)
            {
                model.DeleteTask((ICyImportTask)(node.Tag));
                node.Remove();
                Changed = true;
            }
            if (node.Tag is ICyImportJob)
            {
                ICyImportTask task = GetCurrentTask(node);
                task.DeleteJob((ICyImportJob)(node.Tag));
                node.Remove();
                Changed = true;
            }
            if (node.Tag == null || node.Tag is ICyDataModel)
            {
                DeleteDataModel(model);
                node.Remove();
                Changed = true;
            }
            ((MultiSelectTreeview.MultiSelectTreeview)treeViewProject).SelectedNode = next;
        }

        /// <summary>
        /// A model node contributes all its tasks. Any other node contributes its enclosing task.
        /// The dictionary keys keep a task only once when both it and its jobs are selected.
        /// </summary>
        public ICyDataModel GetSelectedDataModel(List<TreeNode> selectedNodes)
        {
            Dictionary<ICyImportTask, int> tasks = new Dictionary<ICyImportTask, int>();
            foreach (TreeNode node in selectedNodes)
            {
                if (node.Tag is ICyDataModel)
                {
                    ICyDataModel model = (ICyDataModel)(node.Tag);
                    foreach (ICyImportTask task in model.Tasks)
                    {
                        tasks[task] = 1;
                    }
                }
                // Add task to model
                ICyImportTask vTask = GetCurrentTask(node);
                if (vTask != null)
                {
                    tasks[vTask] = 1;
                }
            }
            ICyDataModel dataModel = CyDataModelFactory.CreateDataModel();
            foreach(KeyValuePair<ICyImportTask, int> task in tasks)
            {
                dataModel.AddTask(task.Key);
            }

            return dataModel;
        }

        public bool AddFile(TreeNode parentNode, string file)
        {
            // The parent node must lie under a model node; the path is normalized by GetWorkFile
            // before the lookup, so the normalized path identifies the task.
            ICyDataModel currentModel = GetCurrentModel(parentNode);
            string cbcFileName = GetWorkFile(file);
            
            if (currentModel.FindTask(cbcFileName) == null)
            {
                ICyImportTask task = CyTaskFactory.CreateTask(cbcFileName);
                
                currentModel.AddTask(task);

                // fill in current node
                ICySelectableObject vTask = task;
                // Only the task node is added, without job nodes, and its parent is expanded so it
                // shows at once.
                TreeNode taskNode = parentNode.Nodes.Add(vTask.Name);
                taskNode.Tag = task;
                taskNode.ImageIndex = TreeViewImageHelper.GetImageIndex(taskNode.Tag);
                parentNode.Expand();
                Changed = true;
                return true;
            }

            return false;
        }

        public static ICyImportJob CreateC10JobTree(C10ProjectMgr projMgr, string projName)
        {
            ICyImportJob projectJob = CyJobFactory.CreateJob(projName, CyJobType.Project);
            // Returns null when the manager has no project of that name or the project has no
            // station list.
            return LoadC10JobTree(projMgr, projectJob);
        }

        /// <summary>
        /// Converts degrees to radians (90 becomes π/2), builds rotations about X, Y and Z,
        /// composes them as q3 * (q2 * q1), and returns the unit form of the product.
        /// </summary>
        private static Quaternion SetFromEulerAngles(double t1, double t2, double a)
        {
            t1 = Math.PI * t1 / 180.0;
            t2 = Math.PI * t2 / 180.0;
            a = Math.PI * a / 180.0;

            Quaternion q1 = new Quaternion(Vector3D.XAxis, t1);
            Quaternion q2 = new Quaternion(Vector3D.YAxis, t2);
            Quaternion q3 = new Quaternion(Vector3D.ZAxis, a);

            Quaternion ret = q3 * (q2 * q1);
            ret = ret.UnitVector();

            return ret;
        } 
        
        /// <summary>
        /// Fills the given project job in place and returns it, or returns null when the project is
        /// not found or has no stations. The tree runs from stations to scan worlds, and from scan
        /// worlds to images, a cube job, scans and targets.
        /// </summary>
        public static ICyImportJob LoadC10JobTree(C10ProjectMgr projMgr, ICyImportJob projJob)
        {
            ICySelectableObject vProjObj = (ICySelectableObject)projJob;
            ProjectNode projNode = projMgr.FindProject(vProjObj.Name);
            if (projNode == null)
            {
                return null;
            }
            List<StationNode> stationNodes = projNode.GetStations();
            if (stationNodes == null)
            {
                return null;
            }

            // ControlPoints is always replaced, with an empty list when the project has no control
            // points.
            var controlList = projNode.GetControlPoints();
            IList<ControlPointInfo> targetInfoList = new List<ControlPointInfo>();
            if (controlList != null)
            {
                foreach (var control in controlList)
                {
                    targetInfoList.Add(control.TargetInfo);
                }
            }

            ((ICyImportProjectJob)projJob).ControlPoints = targetInfoList;
            
            foreach (StationNode stationNode in stationNodes)
            {
                ICyImportJob stationJob = CyJobFactory.CreateJob(((ObjNode)stationNode).Name, CyJobType.Station);
                List<ScanWorldNode> scanWorldNodes = stationNode.GetScanWorlds();
                if (scanWorldNodes != null)
                {
                    foreach (ScanWorldNode scanWorldNode in scanWorldNodes)
                    {
                        ICyImportJob scanWorldJob = CyJobFactory.CreateJob(((ObjNode)scanWorldNode).Name, CyJobType.ScanWorld);
                        
                        //Set the global swInfo for sw
                        StationTransform info = scanWorldNode.GetStationTransform();

                        Quaternion q = SetFromEulerAngles(info.TiltEast, info.TiltNorth, info.Azimuth);

                        // The translation uses Height plus InstrumentHt, placing the origin at
                        // instrument height, with scale 1.
                        Transform worldTransform = new Transform(q, new Vector3D(info.Easting, info.Northing, info.Height + info.InstrumentHt), 1);

                        ICyImportScanWorldJob jobScanWorld = (ICyImportScanWorldJob)scanWorldJob;
                        jobScanWorld.InstrumentHt = info.InstrumentHt;
                        // The transform and setup info are stored only when the scan world is
                        // marked global; otherwise the computed transform is dropped and only the
                        // instrument height is kept.
                        jobScanWorld.HasTransformation = (scanWorldNode.IsTransformGlobal != 0);
                        if(jobScanWorld.HasTransformation)
                        {
                            scanWorldJob.WorldTransform = worldTransform;
                            jobScanWorld.SwInfo = new CySetupInfo(scanWorldNode.SwInfo, scanWorldNode.RegList);
                        }

                        if (!String.IsNullOrEmpty(scanWorldNode.SetupReport))
                        {
                            jobScanWorld.SetupReport = scanWorldNode.SetupReport;
                        }

                        List<ImageNode> imageNodes = scanWorldNode.GetImages();
                        if (imageNodes != null)
                        {
                            foreach (ImageNode imageNode in imageNodes)
                            {
                                // Image and scan job names drop the file extension, while target
                                // jobs keep the full node name.
                                string jobName = Path.GetFileNameWithoutExtension(((ObjNode)imageNode).Name);
                                string fileName = projMgr.GetFilepath((ObjNode)imageNode);
                                ICyImportJob imageJob = CyJobFactory.CreateJob(jobName, CyJobType.Image);
                                imageJob.FullFileName = fileName;

                                scanWorldJob.AddChildJob(imageJob);
                            }
                        }

                        List<ExImageNode> exImageNodes = scanWorldNode.GetExImages();
                        if (exImageNodes != null)
                        {
                            // One Cube job per scan world collects every external image path. It
                            // is added whenever the list is non-null, even if it has no entries.
                            ICyImportJob cubeJob = CyJobFactory.CreateJob("Cube", CyJobType.CubeImage);

                            TaskModel.TaskModel.ICyImportCubeImageJob jobCube = (cubeJob as TaskModel.TaskModel.ICyImportCubeImageJob);

                            foreach (ExImageNode exImageNode in exImageNodes)
                            {
                                string fileName = projMgr.GetFilepath((ObjNode)exImageNode);
                                if (jobCube != null)
                                {
                                    jobCube.AddFileName(fileName);
                                }
                            }

                            scanWorldJob.AddChildJob((ICyImportJob)jobCube);
                        }
                        
                        List<ScanNode> scanNodes = scanWorldNode.GetScans();
                        if (scanNodes != null)
                        {
                            foreach (ScanNode scanNode in scanNodes)
                            {
                                string jobName = Path.GetFileNameWithoutExtension(((ObjNode)scanNode).Name);
                                string fileName = projMgr.GetFilepath((ObjNode)scanNode);

                                ICyImportJob scanJob = CyJobFactory.CreateJob(jobName, CyJobType.Scan);
                                scanJob.FullFileName = fileName;

                                scanWorldJob.AddChildJob(scanJob);
                            }
                        }

                        List<TargetScanNode> targetScanNodes = scanWorldNode.GetTargetScans();
                        if (targetScanNodes != null)
                        {
                            foreach (TargetScanNode targetScanNode in targetScanNodes)
                            {
                                string jobName = ((ObjNode)targetScanNode).Name;
                                string fileName = projMgr.GetFilepath((ObjNode)targetScanNode);

                                ICyImportJob targetJob = CyJobFactory.CreateJob(jobName, CyJobType.Target);
                                targetJob.FullFileName = fileName;
                                ((ICyImportTargetJob)targetJob).TargetInfo = targetScanNode.TargetInfo; 

                                scanWorldJob.AddChildJob(targetJob);
                                
                            }
                        }

                        // Scan worlds without children are left out, and a station is added only
                        // if it kept at least one scan world.
                        if (scanWorldJob.HasChildJob())
                        {
                            stationJob.AddChildJob(scanWorldJob);
                        }
                    }

                    if (stationJob.HasChildJob())
                    {
                        projJob.AddChildJob(stationJob);
                    }
                }
            }
            return projJob;
        }

     }
}
