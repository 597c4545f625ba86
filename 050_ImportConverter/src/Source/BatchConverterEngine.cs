using System;
using System.IO;
using System.Windows.Forms;
using SelviZa.Exceptions;
using ScanProjectMgr;
using TaskModel;

namespace ImportConverter.Source
{
    /// <summary>
    /// Runs the conversion of a project file without user interaction.
    /// </summary>
    class BatchConverterEngine
    {
        /// <summary>
        /// The result code of the last execution.
        /// </summary>
        private static int ErrorCode;
 

        /// <summary>
        /// Loads the given project file and converts its data.
        /// </summary>
        /// <returns>0 if the operation succeeded, 1 if the operation was canceled and 2 if an exception
        /// occured</returns>
        public static int Start(string fileName,bool showProgressInHost)
        {
            string msg = "";
            ICyDataModel dataModel = null;
            try
            {
                // Creates an ICyViewModel object for use; this is needed both for the command line 

                // and user interface implementations
                ICyViewModel viewModel = new ViewModel();

                // ----- Import or Convert Project -----
                // Load the project and convert its data
                viewModel.LoadProjectFile(fileName);
                dataModel = viewModel.GetAllDataModel();
                var converter = DataModelConvertFactory.CreateModelConvertTool(dataModel, showProgressInHost);
                converter.InitConvert(null);
                // A converter that is not a ThreadWorker fails the cast and returns 2.
                var worker = (ThreadWorker)converter;
                worker.SetCancel(false);
                worker.Run();
                // Cancellation is raised as an exception so it takes the same cleanup path as a
                // cancel thrown earlier.
                if (worker.IsCanceled())
                {
                    throw new CanceledOperationException();
                }
                // The converter can finish without throwing yet report an error; non-empty text
                // means code 2.
                msg = converter.ErrorMessage;
                if (!string.IsNullOrEmpty(msg))
                {
                    ErrorCode = 2;
                }


            }
            catch (CanceledOperationException)
            {
                // Cleanup errors are swallowed so a cancellation still returns 1. dataModel is
                // null if cancellation came before it was obtained.
                try
                {
                    if (dataModel != null)
                    {
                        foreach (var task in dataModel.Tasks)
                        {
                            task.CleanFolder();
                        }
                    }
                    
                }
                catch (Exception )
                {
                }
              
                ErrorCode = 1;//cancel
            }
            catch (Exception e)
            {
               
                ErrorCode = 2;

                msg = e.Message;
            }




            // Only failures write a file: the error text goes beside the project under the same
            // name with a .txt extension, so "D:\jobs\site.prj" gives "D:\jobs\site.txt".
            if (ErrorCode == 2)
            {
                string errorfile = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName)+".txt");
                // A failed write is ignored so the result code is still returned.
                try
                {
                    using (StreamWriter errorstream = new StreamWriter(errorfile))
                    {
                        errorstream.WriteLine(msg);
                    }
                }
                catch (Exception)
                {
                }
            }

            return ErrorCode;
        }
    }
}
