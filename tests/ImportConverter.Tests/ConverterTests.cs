using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ScanProjectMgr;
using TaskModel;
using Xunit;

namespace ImportConverter.Tests
{
    public class ConverterTests
    {
        /// <summary>
        /// Must match the report file's text exactly once trailing whitespace is trimmed.
        /// </summary>
        private const string NoLicense = "You have no user license for this kind of data. Please contact the service!";

        /// <summary>
        /// Creates a task for the cbc file with one scan job per input file and adds it to the
        /// model.
        /// </summary>
        private static ICyImportTask AddTask(ICyDataModel model, string cbcFileName, params string[] scanFiles)
        {
            ICyImportTask task = CyTaskFactory.CreateTask(cbcFileName);
            foreach (string scanFile in scanFiles)
            {
                task.AddJob(CyJobFactory.CreateJob(scanFile, CyJobType.Scan));
            }
            model.AddTask(task);
            return task;
        }

        /// <summary>
        /// Runs the converter as the program does after InitConvert, the licence check.
        /// </summary>
        private static IModelConvertTool RunConverter(ICyDataModel model, bool cancel)
        {
            IModelConvertTool converter = DataModelConvertFactory.CreateModelConvertTool(model, false);
            // Run is called directly, so the results can be checked as soon as it returns.
            ThreadWorker worker = (ThreadWorker)converter;
            worker.SetCancel(cancel);
            worker.Run();
            return converter;
        }

        [Fact]
        public void ConverterWritesTheOutputsAndTheCbcOfEachTask()
        {
            using (TestFolder folder = new TestFolder())
            {
                ICyDataModel model = CyDataModelFactory.CreateDataModel();
                // Each output must be at least as large as its input, so the inputs get different
                // sizes and extensions.
                ICyImportTask first = AddTask(model, folder.File("first", "first.cbc"), folder.DataFile("north.zfs", 150000), folder.DataFile("south.e57", 10));
                ICyImportTask second = AddTask(model, folder.File("second", "second.cbc"), folder.DataFile("east.bin", 70000));

                IModelConvertTool converter = RunConverter(model, false);

                Assert.True(string.IsNullOrEmpty(converter.ErrorMessage), converter.ErrorMessage);
                foreach (ICyImportTask task in new[] { first, second })
                {
                    ICyImportTask written = CyTaskFactory.CreateTask(task.CbcFileName);
                    written.ReadCbcFile();
                    Assert.Equal(task.Jobs.Select(j => j.FullFileName), written.Jobs.Select(j => j.FullFileName));
                    foreach (ICyImportJob job in written.Jobs)
                    {
                        // GetWorkFolder ends in a separator, so one is appended to the directory
                        // name before comparing.
                        Assert.Equal(task.GetWorkFolder(), Path.GetDirectoryName(job.OutputFileName) + Path.DirectorySeparatorChar);
                        Assert.True(new FileInfo(job.OutputFileName).Length >= new FileInfo(job.FullFileName).Length);
                    }
                }
                // The output keeps the input's base name with .ptb and lies in the folder of the
                // task's cbc file.
                Assert.Equal(folder.File("first", "north.ptb"), first.Jobs[0].OutputFileName);
            }
        }

        [Fact]
        public void FailedJobIsReportedAndLeftOutOfTheCbc()
        {
            using (TestFolder folder = new TestFolder())
            {
                ICyDataModel model = CyDataModelFactory.CreateDataModel();
                // The first input is never written, so that job fails while the second still
                // converts.
                ICyImportTask task = AddTask(model, folder.File("t", "t.cbc"), folder.File("missing.zfs"), folder.DataFile("here.zfs", 10));

                IModelConvertTool converter = RunConverter(model, false);

                // The error starts with the failing input path, then a colon and a space.
                Assert.StartsWith(folder.File("missing.zfs") + ": ", converter.ErrorMessage);
                ICyImportTask written = CyTaskFactory.CreateTask(task.CbcFileName);
                written.ReadCbcFile();
                // Only the job that converted is written into the cbc.
                Assert.Equal(new[] { folder.File("here.zfs") }, written.Jobs.Select(j => j.FullFileName));
            }
        }

        [Fact]
        public void SecondRunLeavesOutAJobWhoseInputWasRemoved()
        {
            using (TestFolder folder = new TestFolder())
            {
                ICyDataModel model = CyDataModelFactory.CreateDataModel();
                ICyImportTask task = AddTask(model, folder.File("t", "t.cbc"), folder.DataFile("x.zfs", 10), folder.DataFile("y.zfs", 20), folder.DataFile("z.e57", 30));
                // The first run converts all three, then the second run uses the same model after
                // y.zfs is deleted.
                RunConverter(model, false);
                File.Delete(folder.File("y.zfs"));

                IModelConvertTool converter = RunConverter(model, false);

                Assert.StartsWith(folder.File("y.zfs") + ": ", converter.ErrorMessage);
                ICyImportTask written = CyTaskFactory.CreateTask(task.CbcFileName);
                written.ReadCbcFile();
                // The remaining jobs keep their order.
                Assert.Equal(new[] { folder.File("x.zfs"), folder.File("z.e57") }, written.Jobs.Select(j => j.FullFileName));
            }
        }

        [Fact]
        public void CancelledConversionWritesNoCbc()
        {
            using (TestFolder folder = new TestFolder())
            {
                ICyDataModel model = CyDataModelFactory.CreateDataModel();
                ICyImportTask task = AddTask(model, folder.File("t", "t.cbc"), folder.DataFile("here.zfs", 10));

                // Cancel is set before Run, so no cbc may be created.
                RunConverter(model, true);

                Assert.False(File.Exists(task.CbcFileName));
            }
        }

        [Fact]
        public void BatchModeEndsInTheLicenceMessageWithExitCode2()
        {
            using (TestFolder folder = new TestFolder())
            {
                ICyViewModel viewModel = new ViewModel();
                AddTask(viewModel.DataModels[0], folder.File("t", "t.cbc"), folder.DataFile("here.zfs", 10));
                viewModel.SaveProjectFile(folder.File("site.xml"));

                // Runs the built program under mono in batch mode; without a licence it must stop
                // before any conversion.
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImportConverter.exe") + "\" /auto /input \"" + folder.File("site.xml") + "\"");
                start.UseShellExecute = false;
                start.RedirectStandardError = true;
                using (Process process = Process.Start(start))
                {
                    // Reads to the end before waiting, so a full error pipe cannot hold up the
                    // child process.
                    string errors = process.StandardError.ReadToEnd();
                    Assert.True(process.WaitForExit(60000));
                    Assert.True(process.ExitCode == 2, errors);
                }
                // The report lies next to the project file, with the same name and a .txt
                // extension.
                Assert.Equal(NoLicense, File.ReadAllText(folder.File("site.txt")).TrimEnd());
                Assert.False(File.Exists(folder.File("t", "t.cbc")));
            }
        }
    }
}
