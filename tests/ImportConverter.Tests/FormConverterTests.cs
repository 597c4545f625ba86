using System;
using System.Linq;
using System.Windows.Forms;
using TaskModel;
using Xunit;

namespace ImportConverter.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which matters because XDG_DATA_HOME is
    /// process-wide.
    /// </summary>
    [Collection("Screen")]
    public class FormConverterTests
    {
        [Fact]
        public void FormOpensWithTheSavedProjectTree()
        {
            using (TestFolder folder = new TestFolder())
            {
                // The default project file lies in the local application data folder, which Mono
                // takes from XDG_DATA_HOME.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder.Path);
                try
                {
                    ICyViewModel viewModel = new ViewModel();
                    ICyImportTask task = CyTaskFactory.CreateTask(folder.File("t", "t.cbc"));
                    task.AddJob(CyJobFactory.CreateJob(folder.File("north.zfs"), CyJobType.Scan));
                    viewModel.DataModels[0].AddTask(task);
                    // Saved without a path, so it goes to the default project file that the form
                    // loads when it opens.
                    viewModel.SaveProjectFile();

                    using (FormConverter form = new FormConverter())
                    {
                        form.Show();
                        // Lets the form handle pending messages so the tree is filled before it is
                        // read.
                        Application.DoEvents();

                        TreeView tree = form.Controls.OfType<MultiSelectTreeview.MultiSelectTreeview>().Single();
                        Assert.Equal("Project1", tree.Nodes.Cast<TreeNode>().Single().Text);
                        Assert.Equal("t.cbc", tree.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
                        Assert.Equal("north.zfs", tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
                        Assert.Equal(8, tree.ImageList.Images.Count);
                        form.Close();
                    }
                }
                finally
                {
                    // Cleared in finally so later tests in the process do not look in the deleted
                    // folder.
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                }
            }
        }
    }
}
