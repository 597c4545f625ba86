using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ImportConverter.Properties;
using SelviZa.Cyclone.Scan;
using SelviZa.Exceptions;
using ScanProjectMgr;
using TaskModel;

namespace ImportConverter
{
    /// <summary>
    /// The main window: the tree of projects, their tasks (.cbc files) and jobs, with the commands
    /// that edit, save and convert them.
    /// </summary>
    public partial class FormConverter : Form
    {
        /// <summary>
        /// The scan and image files a task takes as jobs.
        /// </summary>
        private const string ScanFileFilter = "Scan files (*.bin;*.sc2;*.scan;*.zfs;*.e57)|*.bin;*.sc2;*.scan;*.zfs;*.e57|Image files (*.raw;*.j2x)|*.raw;*.j2x";

        private readonly ICyViewModel _ViewModel = new ViewModel();

        /// <summary>
        /// The conversion that is running, or null.
        /// </summary>
        private ThreadWorker _Worker;
        /// <summary>
        /// This thread runs _Worker and is joined when the window closes.
        /// </summary>
        private Thread _ConvertThread;

        public FormConverter()
        {
            InitializeComponent();
            Text = Resources.CycloneImportConverter;
            toolStripButtonAddC10Project.Text = Resources.AddC10Project;
            toolStripButtonAddFile.Text = Resources.AddFile;
            toolStripButtonCreateProject.Text = Resources.CreateProject;
            toolStripButtonDelete.Text = Resources.MenuDelete;
            toolStripButtonInformation.Text = Resources.MenuInformation;
            toolStripButtonSaveProject.Text = Resources.MenuSaveProject;
            toolStripButtonRunAll.Text = Resources.RunAll;
            toolStripButtonRunSelected.Text = Resources.RunSelected;
            treeViewProject.ImageList = new TreeViewImageHelper().CreateImageList();
        }

        private void FormConverter_Load(object sender, EventArgs e)
        {
            _ViewModel.LoadProjectFile();
            _ViewModel.LoadFilterSetting();
            _ViewModel.FillData(treeViewProject);
            UpdateCommands();
        }

        private void FormConverter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A running conversion is cancelled and waited for before the window goes.
            if (_Worker != null)
            {
                // SetCancel only asks the worker to stop. Join then blocks the UI thread until the
                // thread body returns.
                _Worker.SetCancel(true);
                _ConvertThread.Join();
            }
            // OkClose decides whether the window closes. Any running conversion has already been
            // cancelled by this point.
            e.Cancel = !_ViewModel.OkClose();
        }

        private void treeViewProject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateCommands();
        }

        private void UpdateCommands()
        {
            TreeNode node = treeViewProject.SelectedNode;
            // Adding a C10 project needs a task at or above the selected node. The other commands
            // need only a selection.
            toolStripButtonAddC10Project.Enabled = TaskOf(node) != null;
            toolStripButtonAddFile.Enabled = node != null;
            toolStripButtonDelete.Enabled = node != null;
            // Information is offered only for nodes whose tag is an ICySelectableObject.
            toolStripButtonInformation.Enabled = node != null && node.Tag is ICySelectableObject;
        }

        /// <summary>
        /// The node of the task that holds the node, or null.
        /// </summary>
        private static TreeNode TaskNodeOf(TreeNode node)
        {
            // Returns the node itself or its nearest ancestor tagged as a task. Returns null if
            // there is none.
            while (node != null && !(node.Tag is ICyImportTask))
            {
                node = node.Parent;
            }
            return node;
        }

        private static ICyImportTask TaskOf(TreeNode node)
        {
            TreeNode taskNode = TaskNodeOf(node);
            return taskNode == null ? null : (ICyImportTask)taskNode.Tag;
        }

        private void RefillTask(TreeNode taskNode)
        {
            // The task's child nodes are rebuilt from the task, so the jobs just added appear. The
            // model is then marked as changed.
            taskNode.Nodes.Clear();
            _ViewModel.FillData(taskNode, (ICyImportTask)taskNode.Tag);
            taskNode.Expand();
            _ViewModel.Changed = true;
        }

        private void toolStripButtonCreateProject_Click(object sender, EventArgs e)
        {
            ICyDataModel model = _ViewModel.AddDataModel();
            _ViewModel.Changed = true;
            _ViewModel.FillData(treeViewProject);
            // FillData rebuilds the root nodes, so the new project's node is found again by its
            // tag.
            foreach (TreeNode node in treeViewProject.Nodes)
            {
                if (node.Tag == model)
                {
                    treeViewProject.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// On a project: adds a task, named by the .cbc file chosen. On a task or its jobs: adds the
        /// scan or image files chosen as jobs of the task.
        /// </summary>
        private void toolStripButtonAddFile_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewProject.SelectedNode;
            TreeNode taskNode = TaskNodeOf(node);
            if (taskNode == null)
            {
                // The button is enabled only when a node is selected, so node is set here. With no
                // task above it, the climb ends at the root node, which is the project.
                while (node.Parent != null)
                {
                    node = node.Parent;
                }
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.Filter = Resources.CycloneCbcFilter;
                    // The .cbc file may be new or existing, so picking an existing one must not
                    // ask to overwrite it.
                    dialog.OverwritePrompt = false;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        _ViewModel.AddFile(node, dialog.FileName);
                    }
                }
                return;
            }

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = ScanFileFilter;
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                ICyImportTask task = (ICyImportTask)taskNode.Tag;
                foreach (string file in dialog.FileNames)
                {
                    // Files that IsImage accepts become image jobs. All other files become scan
                    // jobs.
                    CyJobType jobType = CyJobFactory.IsImage(file) ? CyJobType.Image : CyJobType.Scan;
                    task.AddJob(CyJobFactory.CreateJob(file, jobType));
                }
                RefillTask(taskNode);
            }
        }

        /// <summary>
        /// Adds the C10 project of the folder chosen, with its stations, scanworlds, scans, images and
        /// targets, as a job of the selected task.
        /// </summary>
        private void toolStripButtonAddC10Project_Click(object sender, EventArgs e)
        {
            TreeNode taskNode = TaskNodeOf(treeViewProject.SelectedNode);
            if (taskNode == null)
            {
                return;
            }
            string projectPath;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The trailing separator is removed before the path is checked and used.
                projectPath = dialog.SelectedPath.TrimEnd(Path.DirectorySeparatorChar);
            }
            if (String.IsNullOrEmpty(projectPath))
            {
                MessageBox.Show(this, Resources.PleaseSelectProjectFolder, Resources.CycloneImportConverter);
                return;
            }

            ICyImportJob projectJob = null;
            using (C10ProjectMgr projMgr = new C10ProjectMgr())
            {
                // Any failure while loading leaves projectJob null, which is reported below as a
                // missing project. The manager is disposed either way.
                try
                {
                    projMgr.LoadProjects(projectPath);
                    projectJob = ViewModel.CreateC10JobTree(projMgr, projectPath);
                }
                catch (Exception)
                {
                }
            }
            if (projectJob == null)
            {
                MessageBox.Show(this, Resources.ProjectDoNotExist, Resources.CycloneImportConverter);
                return;
            }
            ((ICyImportTask)taskNode.Tag).AddJob(projectJob);
            RefillTask(taskNode);
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Resources.DeleteConfirm, Resources.CycloneImportConverter, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // The loop walks a copy of the selection, so deleting nodes does not change the
            // sequence being iterated.
            foreach (TreeNode node in treeViewProject.SelectedNodes.ToArray())
            {
                // A node already removed with its parent is skipped.
                if (node.TreeView != null)
                {
                    _ViewModel.OnDelete(treeViewProject, node);
                }
            }
        }

        private void toolStripButtonInformation_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewProject.SelectedNode;
            ICySelectableObject item = node == null ? null : node.Tag as ICySelectableObject;
            if (item != null)
            {
                _ViewModel.ShowInformation(item.Information());
            }
        }

        private void toolStripButtonSaveProject_Click(object sender, EventArgs e)
        {
            _ViewModel.SaveProjectFile();
            // Saving clears the unsaved-changes mark.
            _ViewModel.Changed = false;
        }

        private void toolStripButtonRunAll_Click(object sender, EventArgs e)
        {
            Convert(_ViewModel.GetAllDataModel());
        }

        private void toolStripButtonRunSelected_Click(object sender, EventArgs e)
        {
            Convert(_ViewModel.GetSelectedDataModel(treeViewProject.SelectedNodes));
        }

        /// <summary>
        /// Converts the tasks of the model on a thread of its own, with its progress in the status
        /// bar. The conversion starts with the licence check of the data.
        /// </summary>
        private void Convert(ICyDataModel dataModel)
        {
            // When ShowWarning is true, any answer other than Yes stops the conversion.
            if (dataModel.ShowWarning()
                && MessageBox.Show(this, Resources.CBCFileExists, Resources.CycloneImportConverter, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            IModelConvertTool converter = DataModelConvertFactory.CreateModelConvertTool(dataModel, true);
            try
            {
                // A missing licence stops the conversion here, before any thread starts. Other
                // exceptions pass to the caller.
                converter.InitConvert(this);
            }
            catch (LicensingException)
            {
                MessageBox.Show(this, Resources.NoLicense, Resources.CycloneImportConverter);
                return;
            }

            // The convert tool must be a ThreadWorker, or this cast throws.
            ThreadWorker worker = (ThreadWorker)converter;
            worker.ProgressChanged += worker_ProgressChanged;
            // The run starts with the cancel flag cleared. Closing the window sets it.
            worker.SetCancel(false);
            _Worker = worker;
            // The tool strip stays disabled until ConvertDone, so no second conversion can start
            // meanwhile.
            toolStrip.Enabled = false;
            toolStripProgressBar.Value = 0;
            _ConvertThread = new Thread(() =>
                {
                    string error = null;
                    // An exception from Run is passed to ConvertDone as its message instead of
                    // ending the thread.
                    try
                    {
                        worker.Run();
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }
                    try
                    {
                        // ConvertDone touches controls, so it is queued on the UI thread.
                        BeginInvoke(new Action(() => ConvertDone(dataModel, converter, error)));
                    }
                    catch (InvalidOperationException)
                    {
                        // The window is gone.
                    }
                });
            // A background thread does not keep the process alive after the window closes.
            _ConvertThread.IsBackground = true;
            _ConvertThread.Start();
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value is clamped to 0..100, the bar's default range. For example, 120 shows as
            // 100.
            toolStripProgressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            // A state that is not a string clears the label.
            toolStripStatusLabel.Text = e.UserState as string ?? "";
        }

        /// <summary>
        /// Ends a conversion: a cancelled one leaves no files in the work folders, errors are shown.
        /// </summary>
        private void ConvertDone(ICyDataModel dataModel, IModelConvertTool converter, string error)
        {
            // The cancel state is read before _Worker is cleared.
            bool canceled = _Worker.IsCanceled();
            _Worker = null;
            toolStrip.Enabled = true;
            toolStripStatusLabel.Text = "";
            if (canceled)
            {
                // A cancelled run cleans every task folder and shows no error.
                foreach (ICyImportTask task in dataModel.Tasks)
                {
                    task.CleanFolder();
                }
                return;
            }
            // An exception from Run takes precedence over the tool's own error message.
            string message = error ?? converter.ErrorMessage;
            if (!String.IsNullOrEmpty(message))
            {
                _ViewModel.ShowInformation(message);
            }
        }
    }
}
