using System.Linq;
using TaskModel;
using Xunit;

namespace ImportConverter.Tests
{
    public class ProjectFileTests
    {
        [Fact]
        public void SavedProjectLoadsBackWithTheSameTasksAndJobs()
        {
            using (TestFolder folder = new TestFolder())
            {
                ICyViewModel viewModel = new ViewModel();
                ICyDataModel model = viewModel.DataModels[0];
                ICyImportTask scans = CyTaskFactory.CreateTask(folder.File("scans", "scans.cbc"));
                scans.AddJob(CyJobFactory.CreateJob(folder.File("north.zfs"), CyJobType.Scan));
                ICyImportJob image = CyJobFactory.CreateJob(folder.File("north.raw"), CyJobType.Image);
                // Non-default options, to show that they survive saving and loading.
                image.ImportOptions.SubSample = true;
                image.ImportOptions.SubSamplePower = 3;
                scans.AddJob(image);
                model.AddTask(scans);
                // A C10 project whose database the HxiCom stand-in reads as holding no project.
                ICyImportTask site = CyTaskFactory.CreateTask(folder.File("site", "site.cbc"));
                // The project job points at the test folder itself.
                site.AddJob(CyJobFactory.CreateJob(folder.Path, CyJobType.Project));
                model.AddTask(site);
                viewModel.SaveProjectFile(folder.File("project.xml"));

                ICyViewModel loaded = new ViewModel();
                loaded.LoadProjectFile(folder.File("project.xml"));

                // A fresh view model loads one data model, named Project1.
                Assert.Equal(new[] { "Project1" }, loaded.DataModels.Select(m => ((ICySelectableObject)m).Name));
                var tasks = loaded.DataModels[0].Tasks;
                Assert.Equal(new[] { scans.CbcFileName, site.CbcFileName }, tasks.Select(t => t.CbcFileName));
                Assert.Equal(new[] { folder.File("north.zfs"), folder.File("north.raw") }, tasks[0].Jobs.Select(j => j.FullFileName));
                // Job types are stored as well as file names.
                Assert.Equal(new[] { CyJobType.Scan, CyJobType.Image }, tasks[0].Jobs.Select(j => j.JobType).ToArray());
                Assert.True(tasks[0].Jobs[1].ImportOptions.SubSample);
                Assert.Equal(3, tasks[0].Jobs[1].ImportOptions.SubSamplePower);
                ICyImportJob project = tasks[1].Jobs.Single();
                Assert.True(project.IsProjectJob);
                Assert.Equal(folder.Path, project.FullFileName);
                // No child jobs are read back for this project.
                Assert.Empty(project.ChildJobs);
            }
        }
    }
}
