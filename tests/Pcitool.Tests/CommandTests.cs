using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.Hawk.Topo.PointClouds;
using SelviZa.HawkPublisher.Pcitool;
using SelviZa.PointCloudEngine.Codecs.Pci.Client;
using SelviZa.PointCloudEngine.Codecs.Sample;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.Services;
using SelviZa.PrivateUtilities;
using Xunit;

using ApiWellKnownFields = SelviZa.ApiFramework.Properties.WellKnownFields;
using AugmentationFields = SelviZa.PointCloudEngine.Codecs.Categorization.Client.WellKnownFields;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace Pcitool.Tests
{
    /// <summary>
    /// The four commands of PciConverter, each from behind the licence checks of
    /// PointCloudUtility/PropertyUtility.Open and the service managers: the steps that follow
    /// them are called as PropertyPolicy calls the service the exe's config registers for the
    /// location (reader.Read, translator.CopyProperties/Translate, the group and augmented
    /// container factories), with the commands' own arguments.
    /// </summary>
    public class CommandTests : IDisposable
    {
        private readonly Workspace _Space = new Workspace();

        public void Dispose()
        {
            _Space.Dispose();
        }

        /// <summary>The hints ConvertFile and SavePointCloudAs open the input with.</summary>
        private static NVElementaryNamedValuesEx SequentialHints()
        {
            NVElementaryNamedValuesEx hints = new NVElementaryNamedValuesEx();
            hints.AddField(ApiWellKnownFields.SequentialAccessHint, true);
            return hints;
        }

        private static void Finish(NVRunningTranslation translation)
        {
            using (IVProgressMonitor monitor = translation.Monitor)
            using ((IDisposable)monitor.GetResult())
            {
            }
        }

        /// <summary>
        /// CreatePCG: ReadPCIGR reads the list, then GroupWriter.Create opens each member and asks
        /// the group service for the group with each member's placement.
        /// </summary>
        [Fact]
        public void GroupFileFromATwoMemberListHoldsBothMembersWithTheirTransforms()
        {
            _Space.WritePci("a.pci", false, new[] { 1.0, 0.0, 0.0 }, new[] { 0.0, 0.0, 2.0 });
            _Space.WritePci("b.pci", false, new[] { 1.0, 1.0, 1.0 });
            // a: a quarter turn about z, then 10 along x; b: not turned, 5 up.
            File.WriteAllLines(_Space.PathOf("list.txt"), new[] {
                _Space.PathOf("a.pci"), "10,0,0", "0,0,0.70710678118654757,0.70710678118654757",
                _Space.PathOf("b.pci"), "0, 0, 5", "0,0,0,1" });

            IList<GroupMemberInfo> members = (IList<GroupMemberInfo>)Workspace.CallStatic(typeof(PciConverter), "ReadPCIGR", _Space.PathOf("list.txt"));
            List<NVAggregateMemberSpecification> aggregated = new List<NVAggregateMemberSpecification>();
            List<FieldDescription> optionalFields = new List<FieldDescription>();
            foreach (GroupMemberInfo member in members)
            {
                NVAggregateMemberSpecification specification = new NVAggregateMemberSpecification();
                specification.Container = (IRPropertyContainer)_Space.Codec.Read((Identifier)UrlFileName.FileNameToAbsoluteUrl(member.FileName), null);
                specification.AggregatedProperties = (NVElementaryNamedValues)Workspace.CallStatic(typeof(GroupWriter), "Placement", member);
                aggregated.Add(specification);
            }
            using (IRPropertyContainerGroup group = new GroupFactory((Identifier)"SelviZa.PointCloudEngine.Services.GroupFactory", null)
                .CreateGroupedProperties(_Space.Url("out.pcg"), aggregated, new[] { WellKnownFields.Location3DProperty }, optionalFields, null, null))
            {
                Assert.True(File.Exists(_Space.PathOf("out.pcg")));
                Assert.Equal(2, group.Aggregated.Count);
                Assert.Equal(new[] { new[] { 10.0, 1.0, 0.0 }, new[] { 10.0, 0.0, 2.0 }, new[] { 1.0, 1.0, 6.0 } }, Workspace.Points(group));
            }
        }

        /// <summary>
        /// ConvertFile: the .scod reader opens the cloud, and with no options and all its fields
        /// the policy has the .pci translator copy it.
        /// </summary>
        [Fact]
        public void ScodCloudSavedAsPciReadsBackTheSame()
        {
            double[][] points = { new[] { 1.5, -2.25, 3.0, 7 }, new[] { 1e6, 0.0, -7.125, -300 } };
            using (BinaryWriter writer = new BinaryWriter(File.Create(_Space.PathOf("in.scod"))))
            {
                foreach (double[] point in points)
                {
                    writer.Write(point[0]);
                    writer.Write(point[1]);
                    writer.Write(point[2]);
                    writer.Write((short)point[3]);
                }
            }

            using (IRProperties3D cloud = (IRProperties3D)new Service((Identifier)"SelviZa.PointCloudEngine.Codecs.Sample", null).Read(_Space.Url("in.scod"), SequentialHints()))
            {
                Finish(_Space.Codec.CopyProperties(cloud, _Space.Url("out.pci")));
            }

            using (IRProperties3D saved = (IRProperties3D)_Space.Codec.Read(_Space.Url("out.pci"), null))
            {
                Assert.Equal(points, Workspace.Points(saved));
            }
        }

        /// <summary>
        /// CreatePCIX: the cloud and its property file, as the first and second aggregate member,
        /// through the augmented container service.
        /// </summary>
        [Fact]
        public void PcixOfACloudAndItsPropertyFileReadsBackThePointsWithTheProperty()
        {
            _Space.WritePci("cloud.pci", false, new[] { 1.0, 2.0, 3.0 }, new[] { 4.0, 5.0, 6.0 });
            _Space.WritePci("props.pcit", true, new[] { 0.0, 0.0, 0.0, 11 }, new[] { 0.0, 0.0, 0.0, 22 });

            using (IRPropertyContainer pci = (IRPropertyContainer)_Space.Codec.Read(_Space.Url("cloud.pci"), null))
            using (IRPropertyContainer pcit = (IRPropertyContainer)_Space.Codec.Read(_Space.Url("props.pcit"), null))
            {
                List<NVAggregateMemberSpecification> aggregateMembers = new List<NVAggregateMemberSpecification>();
                foreach (IRPropertyContainer container in new[] { pci, pcit })
                {
                    NVAggregateMemberSpecification specification = new NVAggregateMemberSpecification();
                    specification.AggregatedProperties = new NVElementaryNamedValues();
                    specification.Container = container;
                    aggregateMembers.Add(specification);
                }
                using (IRAugmentedPropertyContainer augmented = new AugmentedFactory((Identifier)"SelviZa.PointCloudEngine.Services.AugmentedFactory", null)
                    .CreateAugmentedProperties(_Space.Url("out.pcix"), aggregateMembers, null))
                {
                    Assert.True(File.Exists(_Space.PathOf("out.pcix")));
                    Assert.Equal(new[] { new[] { 1.0, 2.0, 3.0, 11 }, new[] { 4.0, 5.0, 6.0, 22 } }, Workspace.Points(augmented));
                }
            }
        }

        /// <summary>
        /// SavePointCloudAs: with its options (recovery file, augmentation target) the policy has
        /// the translator of the output's format translate the cloud.
        /// </summary>
        [Fact]
        public void CloudSavedWithAMasterAsAPropertyFilePointsAtTheMaster()
        {
            _Space.WritePci("in.pci", true, new[] { 1.0, 2.0, 3.0, 5 });
            NVElementaryNamedValuesEx writeOptions = new NVElementaryNamedValuesEx();
            writeOptions.AddField(PciOptions.RecoveryFileNameOption, "recovery.dat");
            writeOptions.AddField(AugmentationFields.AugmentationTargetGeneral, new Identifier(UrlFileName.FileNameToAbsoluteUrl(_Space.PathOf("master.pci"))));

            using (IRPropertyContainer pc = (IRPropertyContainer)_Space.Codec.Read(_Space.Url("in.pci"), SequentialHints()))
            {
                Finish(_Space.Codec.Translate(pc, _Space.Url("out.pcit"), pc.PropertyType.Fields, pc.PropertyType.Fields, null, writeOptions));
            }

            using (IRPropertyContainer saved = (IRPropertyContainer)_Space.Codec.Read(_Space.Url("out.pcit"), null))
            {
                Assert.Equal(_Space.Url("master.pci"), saved.MasterLocation);
                Assert.Equal(new[] { WellKnownFields.IntensityProperty }, saved.PropertyType.Fields);
            }
        }
    }
}
