using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using CyLicenseMgr;
using ImpScanIO;
using SelviZa.Exceptions;
using SelviZa.ImportConverter.BaseUtils;
using TaskModel;

namespace ScanProjectMgr
{
    /// <summary>
    /// Converts the import tasks of a data model. For each task it hands the data of every job to
    /// the scan readers and writers, puts the outputs into the task's work folder and writes the
    /// task's .cbc job list there.
    /// </summary>
    internal class DataModelConverter : ThreadWorker, IModelConvertTool
    {
        /// <summary>
        /// The same text as the NoLicense resource of ImportConverter.
        /// </summary>
        private const string NoLicense = "You have no user license for this kind of data. Please contact the service!";

        private readonly ICyDataModel _DataModel;
        private ICyLicenseMgrInterface _LicenseMgr;
        private int _JobCount;
        private int _JobsDone;

        public DataModelConverter(ICyDataModel dataModel, bool showProgressInHost)
            : base(showProgressInHost)
        {
            _DataModel = dataModel;
        }

        public string ErrorMessage { get; private set; }

        public void InitConvert(object host)
        {
            Host = host;
            ErrorMessage = null;
            CheckLicense();
        }

        /// <summary>
        /// Loads the licence of each kind of data in the model from the licence manager and throws
        /// LicensingException (with the NoLicense text) if one is not held.
        /// </summary>
        private void CheckLicense()
        {
            List<string> licensePaths = new List<string> { AppDomain.CurrentDomain.BaseDirectory };
            _LicenseMgr = LicenseMgrFactory.CreateLicenseMgr(licensePaths, CheckerType.CycloneBatchConverter);
            foreach (LicenseId id in RequiredLicenses())
            {
                if (!_LicenseMgr.LoadLicense(id) || !_LicenseMgr.HasLicense(id))
                {
                    ReleaseLicense();
                    throw new LicensingException(NoLicense);
                }
            }
        }

        /// <summary>
        /// The batch licence covers the scanner's own data (C10 projects and scans); data of other
        /// kinds needs the import licence as well.
        /// </summary>
        private IList<LicenseId> RequiredLicenses()
        {
            List<LicenseId> ids = new List<LicenseId> { LicenseId.CYBATCH };
            foreach (ICyImportTask task in _DataModel.Tasks)
            {
                foreach (ICyImportJob job in task.Jobs)
                {
                    if (!job.IsProjectJob && !job.IsC10File && !ids.Contains(LicenseId.CYIMPORT))
                    {
                        ids.Add(LicenseId.CYIMPORT);
                    }
                }
            }
            return ids;
        }

        private void ReleaseLicense()
        {
            if (_LicenseMgr != null)
            {
                _LicenseMgr.Stop();
                _LicenseMgr = null;
            }
        }

        public override void Run()
        {
            try
            {
                _JobCount = Math.Max(1, _DataModel.FileCount());
                _JobsDone = 0;
                foreach (ICyImportTask task in _DataModel.Tasks)
                {
                    if (IsCanceled())
                    {
                        return;
                    }
                    ConvertTask(task);
                }
                if (!IsCanceled())
                {
                    ReportProgress(100, null);
                }
            }
            finally
            {
                ReleaseLicense();
            }
        }

        /// <summary>
        /// Converts the jobs of the task and writes its .cbc; a cancelled task gets no .cbc.
        /// </summary>
        private void ConvertTask(ICyImportTask task)
        {
            task.CreateDataFolder();
            string workFolder = task.GetWorkFolder();
            HashSet<string> outputs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (ICyImportJob job in task.Jobs)
            {
                ConvertJob(job, workFolder, outputs);
            }
            if (IsCanceled())
            {
                return;
            }

            XmlDocument doc = XmlUtils.CreateDocument("Project");
            foreach (ICyImportJob job in task.Jobs)
            {
                job.ToXml(doc.DocumentElement);
            }
            doc.Save(task.CbcFileName);
        }

        /// <summary>
        /// Converts the job and its child jobs. A job that fails adds a line to ErrorMessage and gets
        /// no output, so the .cbc leaves it out; the other jobs go on.
        /// </summary>
        private void ConvertJob(ICyImportJob job, string workFolder, HashSet<string> outputs)
        {
            job.OutputFileName = null;
            if (IsCanceled())
            {
                return;
            }
            ReportProgress(_JobsDone * 100 / _JobCount, job.Name);
            try
            {
                if (((job.IsScanJob || job.IsFileJob) && job.ImportOptions.ImportScans)
                    || (job.IsTargetJob && job.ImportOptions.ImportTargets))
                {
                    ConvertScan(job, OutputFile(workFolder, Path.GetFileNameWithoutExtension(job.FullFileName) + ".ptb", outputs));
                }
                else if (job.IsImageJob && job.ImportOptions.ImportImages)
                {
                    string output = OutputFile(workFolder, Path.GetFileName(job.FullFileName), outputs);
                    File.Copy(job.FullFileName, output, true);
                    job.OutputFileName = output;
                }
            }
            catch (Exception e)
            {
                ErrorMessage += job.FullFileName + ": " + e.Message + Environment.NewLine;
            }
            _JobsDone++;

            if (job.HasChildJob())
            {
                foreach (ICyImportJob childJob in job.ChildJobs)
                {
                    ConvertJob(childJob, workFolder, outputs);
                }
            }
        }

        /// <summary>
        /// Hands the scan data of the job column by column from the reader to the writer.
        /// </summary>
        private void ConvertScan(ICyImportJob job, string output)
        {
            using (ScanColumnReader reader = new ScanColumnReader(job.FullFileName))
            using (ImpPtbWriter writer = new ImpPtbWriter(output, reader.ColumnCount))
            {
                for (int column = 0; column < reader.ColumnCount; column++)
                {
                    if (IsCanceled())
                    {
                        return;
                    }
                    writer.WriteColumn(reader.ReadColumn(column));
                }
            }
            job.OutputFileName = output;
        }

        /// <summary>
        /// The output file of that name in the work folder; a name already used in the task gets a
        /// number ("scan_2.ptb").
        /// </summary>
        private static string OutputFile(string workFolder, string fileName, HashSet<string> outputs)
        {
            string output = Path.Combine(workFolder, fileName);
            for (int i = 2; !outputs.Add(output); i++)
            {
                output = Path.Combine(workFolder, Path.GetFileNameWithoutExtension(fileName) + "_" + i + Path.GetExtension(fileName));
            }
            return output;
        }
    }
}
