using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Servers;
using SelviZa.Exceptions;
using SelviZa.HawkPublisher.Pcitool;
using Xunit;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace Pcitool.Tests
{
    /// <summary>
    /// ConvertProgram.Main and PciConverter up to the licence checks, and the exe's config.
    /// Main shows a modal message box on every error (exit 200), so only its paths without one
    /// are run as a process.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// The exe is expected next to the test assembly.
        /// </summary>
        private static readonly string _Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SelviZa.HawkPublisher.Pcitool.exe");

        private readonly Workspace _Space = new Workspace();

        public void Dispose()
        {
            _Space.Dispose();
        }

        [Fact]
        public void WrongArgumentCountExits150()
        {
            // A single argument is the wrong count. The path is quoted so that spaces in it
            // survive.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + _Exe + "\" only-one-argument");
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            start.WorkingDirectory = _Space.Folder;
            using (Process process = Process.Start(start))
            {
                // Standard error is read to its end before waiting, so a full pipe cannot block
                // the child while the test waits for it.
                string errors = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                // The child's error output becomes the failure message.
                Assert.True(process.ExitCode == 150, errors);
            }
        }

        [Fact]
        public void EveryConversionEndsInTheLicenceRefusal()
        {
            PciConverter convert = new PciConverter();
            // None of the other inputs exist; the licence refusal comes before any of them would
            // be opened.
            File.WriteAllLines(_Space.PathOf("list.txt"), new[] { _Space.PathOf("a.pci"), "0,0,0", "0,0,0,1" });
            // The property file must exist, or CreatePCIX refuses it before its licence check (see
            // the next test).
            File.WriteAllText(_Space.PathOf("props.pcit"), "");

            Assert.Throws<LicensingException>(() => convert.CreatePCG(_Space.PathOf("list.txt"), _Space.PathOf("out.pcg")));
            Assert.Throws<LicensingException>(() => convert.ConvertFile(_Space.PathOf("in.scod"), _Space.PathOf("out.pci")));
            Assert.Throws<LicensingException>(() => convert.CreatePCIX(_Space.PathOf("cloud.pci"), _Space.PathOf("props.pcit"), _Space.PathOf("out.pcix")));
            Assert.Throws<LicensingException>(() => convert.SavePointCloudAs(_Space.PathOf("in.pci"), _Space.PathOf("out.pcit"), _Space.PathOf("master.pci")));
        }

        [Fact]
        public void PcixRefusesAMissingPropertyFileBeforeOpeningAnything()
        {
            PciConverter convert = new PciConverter();

            // A null name gives NullArgumentException, and an empty or absent file gives
            // IllegalArgumentException. The cloud does not exist either, so each of these checks
            // comes before it is opened.
            Assert.Throws<NullArgumentException>(() => convert.CreatePCIX(_Space.PathOf("cloud.pci"), null, _Space.PathOf("out.pcix")));
            Assert.Throws<IllegalArgumentException>(() => convert.CreatePCIX(_Space.PathOf("cloud.pci"), "", _Space.PathOf("out.pcix")));
            Assert.Throws<IllegalArgumentException>(() => convert.CreatePCIX(_Space.PathOf("cloud.pci"), _Space.PathOf("none.pcit"), _Space.PathOf("out.pcix")));
        }

        /// <summary>
        /// AlrinorServices.Initialize with the exe's config registers a service under each
        /// interface the commands' policy calls look up, and each is built from its entry.
        /// </summary>
        [Fact]
        public void ExeConfigRegistersTheServicesTheCommandsReach()
        {
            // ServiceTracker is internal, so it is reached by reflection.
            Type tracker = typeof(AlrinorServices).Assembly.GetType("SelviZa.ApiFramework.Servers.ServiceTracker", true);
            // A null from the lookup is read as no services.
            Func<Type, List<Identifier>> idsOf = type => ((IEnumerable<Identifier>)Workspace.CallStatic(tracker, "GetUniqueIdsOfTypeInfo", TypeInfoFactory.GetTypeInfo(type))
                ?? new Identifier[0]).ToList();

            // Terminating first drops any services registered earlier in the process, so only the
            // exe's config counts.
            AlrinorServices.Terminate();
            AlrinorServices.Initialize(ConfigurationManager.OpenExeConfiguration(_Exe));
            try
            {
                // The ids are compared in order.
                Assert.Equal(new[] { "SelviZa.PointCloudEngine.Codecs.Sample", "SelviZa.PointCloudEngine.Codecs.Sdb", "SelviZa.PointCloudEngine.Services.PciCodec" },
                    idsOf(typeof(IRReader)).Select(id => id.ToString()));
                Assert.Equal(new[] { "SelviZa.PointCloudEngine.Codecs.Sample", "SelviZa.PointCloudEngine.Services.PciCodec" },
                    idsOf(typeof(IRPropertyTranslator)).Select(id => id.ToString()));
                Assert.Equal(new[] { "SelviZa.PointCloudEngine.Services.AugmentedFactory" },
                    idsOf(typeof(IRAugmentedPropertyContainerFactory)).Select(id => id.ToString()));
                Assert.Equal(new[] { "SelviZa.PointCloudEngine.Services.GroupFactory" },
                    idsOf(typeof(IRPropertyContainerGroupFactory)).Select(id => id.ToString()));
                // Each registered id must also build a service from its config entry.
                foreach (Identifier id in idsOf(typeof(IRReader)).Concat(idsOf(typeof(IRPropertyContainerGroupFactory))).Concat(idsOf(typeof(IRAugmentedPropertyContainerFactory))))
                    Assert.NotNull(Workspace.CallStatic(tracker, "GetServiceById", id));
            }
            finally
            {
                // Terminating again keeps these registrations from reaching other tests.
                AlrinorServices.Terminate();
            }
        }
    }
}
