using System.Linq;
using System.Xml;
using TaskModel;
using Xunit;

namespace ImportConverter.Tests
{
    public class AutoTargetSaveTests
    {
        /// <summary>
        /// A station with one scan world that holds a scan and an auto target.
        /// </summary>
        private static ICyImportJob Station(string scanFile, ICyImportJob autoTarget)
        {
            ICyImportJob station = CyJobFactory.CreateJob("Station-1", CyJobType.Station);
            ICyImportJob scanWorld = CyJobFactory.CreateJob("ScanWorld-1", CyJobType.ScanWorld);
            scanWorld.AddChildJob(CyJobFactory.CreateJob(scanFile, CyJobType.Scan));
            scanWorld.AddChildJob(autoTarget);
            station.AddChildJob(scanWorld);
            return station;
        }

        private static ICyImportJob AutoTarget(ICyImportJob station)
        {
            return station.ChildJobs[0].ChildJobs.SingleOrDefault(j => j.IsAutoTargetJob);
        }

        [Fact]
        public void SavingAStationTwiceWritesItsAutoTargetsBothTimes()
        {
            using (TestFolder folder = new TestFolder())
            {
                ICyImportJob autoTarget = CyJobFactory.CreateJob("AT1", CyJobType.AutoTarget);
                autoTarget.OutputFileName = folder.File("t", "AT1.tif");
                ICyImportJob station = Station(folder.File("north.zfs"), autoTarget);
                station.ChildJobs[0].ImportOptions.FindAutoTargets = true;

                foreach (string cbc in new[] { folder.File("t", "first.cbc"), folder.File("t", "second.cbc") })
                {
                    // Written as the converter writes a task's .cbc.
                    XmlDocument doc = XmlUtils.CreateDocument("Project");
                    station.ToXml(doc.DocumentElement);
                    System.IO.Directory.CreateDirectory(folder.File("t"));
                    doc.Save(cbc);

                    ICyImportTask written = CyTaskFactory.CreateTask(cbc);
                    written.ReadCbcFile();
                    ICyImportJob loaded = AutoTarget(written.Jobs.Single());
                    Assert.NotNull(loaded);
                    Assert.Equal(folder.File("t", "AT1.tif"), loaded.OutputFileName);
                }
                Assert.Same(autoTarget, AutoTarget(station));
            }
        }
    }
}
