using System;
using System.Xml;
using TaskModel;
using Xunit;

namespace ImportConverter.Tests
{
    public class ImportJobTests
    {
        [Fact]
        public void ClonedStationJobStartsEmptyAndTakesChildJobs()
        {
            ICyImportJob station = CyJobFactory.CreateJob("Station-1", CyJobType.Station);
            station.AddChildJob(CyJobFactory.CreateJob("/data/old.zfs", CyJobType.Scan));

            // The clone gets no child jobs from the station.
            ICyImportJob clone = (ICyImportJob)((ICloneable)station).Clone();

            Assert.Empty(clone.ChildJobs);
            clone.AddChildJob(CyJobFactory.CreateJob("/data/north.zfs", CyJobType.Scan));
            // Each holds one child and reports two, so adding to the clone left the station's
            // count as it was.
            Assert.Equal(2, clone.FileCount());
            Assert.Equal(2, station.FileCount());
        }

        [Fact]
        public void ScanJobLoadedWithoutTheLevelledAttributeStaysLevelled()
        {
            XmlDocument document = new XmlDocument();
            // The element has no levelled attribute, so the default must be levelled.
            document.LoadXml("<ImportableScan Name=\"north\"><SrcFileName>/data/north.zfs</SrcFileName></ImportableScan>");
            ICyImportJob scan = CyJobFactory.CreateJob(CyJobType.Scan);

            scan.FromXml(document.DocumentElement);

            Assert.Equal("/data/north.zfs", scan.FullFileName);
            Assert.True(scan.IsScanLevelled);
        }
    }
}
