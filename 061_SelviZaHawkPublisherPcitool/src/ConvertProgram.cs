/*
 * Command-line converter for point-cloud files. Main logs its arguments, sets up logging and
 * AlrinorServices, then picks one of four PciConverter operations from the argument count and the
 * extension of the last argument. Two arguments ending in .PCG build a group file from a text list
 * of members; any other two-argument call re-saves a point cloud in another format. Three
 * arguments ending in .PCIX combine a point cloud and a second property file into an augmented
 * container; any other three-argument call saves a copy with a master location file as the
 * augmentation target. The exit code is 0 when the chosen operation returns, otherwise 100, 150 or
 * 200.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Servers;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.Hawk.Topo.PointClouds;
using SelviZa.PrivateUtilities;
using SelviZa.PointCloudEngine.Codecs.Pci.Client;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;

namespace SelviZa.HawkPublisher.Pcitool
{
    public class PciConverter
    {
        /// <summary>
        /// Static, so one writer instance is shared by every PciConverter.
        /// </summary>
        private static readonly GroupWriter _Writer = new GroupWriter();

        /// <summary>
        /// Opens both inputs, wraps each in an aggregate member and creates the augmented container
        /// at pcixFilename. The empty using body disposes the created container before the inputs'
        /// using blocks end. Only PcitFilename is checked here; PciFilename goes straight to
        /// PointCloudUtility.Open.
        /// </summary>
        public void CreatePCIX(string PciFilename, string PcitFilename, string pcixFilename)
        {
            if (PcitFilename == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("PcitFilename");
            }
            // An empty name and a missing file both raise the illegal-argument exception, while
            // null raises the separate null-argument one above.
            if ((PcitFilename == "") || (!File.Exists(PcitFilename)))
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("PcitFilename");
            }
            using (IRProperties3D pci = PointCloudUtility.Open(PciFilename))
            using (IRPropertyContainer pcit = PropertyUtility.Open(PcitFilename))
            {
                IRPropertyContainer[] containers = new IRPropertyContainer[] { pci, pcit };
                List<NVAggregateMemberSpecification> aggregateMembers = new List<NVAggregateMemberSpecification>();
                foreach (IRPropertyContainer container in containers)
                {
                    NVAggregateMemberSpecification specification = new NVAggregateMemberSpecification();
                    // Each member gets its own empty named-values set.
                    specification.AggregatedProperties = new NVElementaryNamedValues();
                    specification.Container = container;
                    aggregateMembers.Add(specification);
                }
                using (PointCloudUtility.CreateAugmentedPropertyContainer(pcixFilename, aggregateMembers, null))
                { }
            }
        }

        /// <summary>
        /// Opens inputFile for sequential reading and saves it to outputFile with a recovery file
        /// named recovery.dat. When masterLocationFile is given, the augmentation target is set to
        /// that file's absolute URL. The save result is fetched and disposed before the monitor,
        /// all inside the input's using block.
        /// </summary>
        public void SavePointCloudAs(string inputFile, string outputFile, string masterLocationFile)
        {
            NVElementaryNamedValuesEx readOptions = new NVElementaryNamedValuesEx();
            readOptions.AddField(WellKnownFields.SequentialAccessHint, true);
            using (IRPropertyContainer pc = PropertyUtility.Open(inputFile, readOptions))
            {
                NVElementaryNamedValuesEx writeOptions = new NVElementaryNamedValuesEx();
                writeOptions.AddField(PciOptions.RecoveryFileNameOption, "recovery.dat");
                // Main always passes a non-null third argument, so only other callers can skip
                // this branch.
                if (masterLocationFile != null)
                {
                    writeOptions.AddField(SelviZa.PointCloudEngine.Codecs.Categorization.Client.WellKnownFields.AugmentationTargetGeneral, new Identifier(UrlFileName.FileNameToAbsoluteUrl(masterLocationFile)));
                }
                using (IVProgressMonitor monitor = PropertyUtility.SaveAs(pc, outputFile, writeOptions).Monitor)
                using ((IDisposable)monitor.GetResult()) { }
            }
        }

        /// <summary>
        /// Splits on commas and parses each part with the invariant culture, so "1.5,2,3" gives
        /// {1.5, 2, 3} on any locale. An empty string yields one empty part, and Double.Parse
        /// throws FormatException on it.
        /// </summary>
        private static double[] ParseDoubleArray(string str)
        {
            char[] separator = new char[1] { ',' };
            string[] splitted = str.Split(separator);
            int count = splitted.Length;
            double[] result = new double[count];

            for (int index=0; index<count; ++index)
                result[index] = Double.Parse(splitted[index], CultureInfo.InvariantCulture);
            return result;
        }

        /// <summary>
        /// Reads the file as three-line records: a file name, then x,y,z, then four quaternion
        /// components. Extra values on a line are ignored, and fewer values cause
        /// IndexOutOfRangeException. If the line count is not a multiple of three, ReadLine returns
        /// null and Split throws NullReferenceException.
        /// </summary>
        private static IList<GroupMemberInfo> ReadPCIGR(string PcgrFilename)
        {
            List<GroupMemberInfo> list = new List<GroupMemberInfo>();
            using (StreamReader reader = new StreamReader(PcgrFilename))
            {
                while (!reader.EndOfStream)
                {
                    string filename = reader.ReadLine();
                    string coords = reader.ReadLine();
                    double[] dcoords = ParseDoubleArray(coords);
                    coords = reader.ReadLine();
                    double[] dquat = ParseDoubleArray(coords);

                    list.Add( new GroupMemberInfo(
                        filename, 
                        new Vector3D(dcoords[0], dcoords[1], dcoords[2]),
                        new Quaternion(dquat[0], dquat[1], dquat[2], dquat[3])
                        ));

                }
            }
            return list;
        }

        /// <summary>
        /// Builds the member list, then creates the group at the absolute URL of pcg through the
        /// shared writer, disposing the result at once.
        /// </summary>
        public void CreatePCG(string pcigr, string pcg)
        {
            IList<GroupMemberInfo> GroupMembers = null;
            GroupMembers = ReadPCIGR(pcigr);               

            using( _Writer.Create((Identifier)UrlFileName.FileNameToAbsoluteUrl(pcg), GroupMembers) )
            {
            }
        }

        /// <summary>
        /// Plain format change: sequential read, then SaveAs with default options.
        /// </summary>
        public void ConvertFile(string inputFile, string outputFile)
        {
            NVElementaryNamedValuesEx readOptions = new NVElementaryNamedValuesEx();
            readOptions.AddField(WellKnownFields.SequentialAccessHint, true);
            using (IRProperties3D point_cloud = PointCloudUtility.Open(inputFile, readOptions))
            {
                using (IVProgressMonitor monitor = PropertyUtility.SaveAs(point_cloud, outputFile).Monitor)
                using ((IDisposable)monitor.GetResult()){}
            }
        }

    }

    public static class ConvertProgram
    {
        /// <summary>
        /// Windows Forms calls such as MessageBox need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch
            {
                // SetCompatibleTextRenderingDefault throws if a window already exists; any failure
                // here ends the process with code 100.
                Environment.Exit(100);
            }

            int result = 0;
            try
            {
                // Loads the log4net settings from the application config before any logger is
                // used.
                XmlConfigurator.Configure();

                for (int i = 0; i < args.Length; i++)
                    LogManager.GetLogger("Main").Debug("arg[" + i + "] = \"" + args[i] + "\"");

                LanmeRel.Loggers.Add(new SelviZa.Exceptions.log4net.Logger());
                AlrinorServices.Initialize();

                PciConverter convert = new PciConverter();
                if (args.Length == 2)
                {
                    // ToUpper makes the test case-insensitive, so out.pcg and OUT.PCG both choose
                    // CreatePCG.
                    if (Path.GetExtension(args[1]).ToUpper() == ".PCG")
                    {
                        convert.CreatePCG(args[0], args[1]);
                    }
                    else
                    {
                        convert.ConvertFile(args[0], args[1]);
                    }
                }
                else if (args.Length == 3)
                {
                    if (Path.GetExtension(args[2]).ToUpper() == ".PCIX")
                    {
                        convert.CreatePCIX(args[0], args[1], args[2]);
                    }
                    else
                    {
                        convert.SavePointCloudAs(args[0], args[1], args[2]);
                    }
                }
                else
                    result = 150;

            }
            catch (Exception exception)
            {
                // Unwraps nested OperationFailedException and TargetInvocationException layers
                // down to the first other exception or the innermost one, so the message box shows
                // the underlying cause.
                while ((exception is SelviZa.ApiFramework.Core.OperationFailedException || exception is System.Reflection.TargetInvocationException) && exception.InnerException != null)
                {
                    exception = exception.InnerException;
                }

                MessageBox.Show(exception.Message + Environment.NewLine + exception.StackTrace);
                result = 200;
            }
            finally
            {
                Thread.Sleep(100);
                // Runs on success and on failure, after any message box has been closed.
                AlrinorServices.Terminate();
            }

            Application.Exit();
            // Application.Exit only closes forms; Environment.Exit ends the process with the
            // computed code.
            Environment.Exit(result);
        }
    }
}
