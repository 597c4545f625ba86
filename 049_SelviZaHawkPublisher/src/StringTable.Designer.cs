using System;

namespace SelviZa.HawkPublisher
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    internal class StringTable {
        
        private static System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        private static System.Globalization.CultureInfo _debugCulture;
        
        internal StringTable()
        {
        }

        internal static global::System.Object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.HawkPublisher.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo CultureForDebug
        {
            get
            {
                if (object.ReferenceEquals(_debugCulture, null))
                {
                    return new System.Globalization.CultureInfo("");
                }
                return _debugCulture;
            }
            set
            {
                _debugCulture = value;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                if (object.ReferenceEquals(_resourceCulture, null))
                {
                    return global::System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Author
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Author");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple AuthorCompany
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","AuthorCompany");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Cancel
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Cancel");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple CancelButton
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","CancelButton");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ClientCompany
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ClientCompany");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ClientName
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ClientName");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple CloudStatisticsMsg
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","CloudStatisticsMsg");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Comment
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Comment");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Converting
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Converting");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Copyright
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Copyright");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple CouldnotCreatePCIFmt
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","CouldnotCreatePCIFmt");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple CycloneWorkFile
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","CycloneWorkFile");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple CyloneIIWarning
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","CyloneIIWarning");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple DeleteButtonTitle
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","DeleteButtonTitle");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple DeleteFile
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","DeleteFile");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Export
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Export");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ExportComplete
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ExportComplete");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Exporting
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Exporting");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ExportPointCloud
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ExportPointCloud");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ExportPointCloudInfo
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ExportPointCloudInfo");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ExportTitle
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ExportTitle");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ExportWorkFile
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ExportWorkFile");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ExportWorkFileInfo
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ExportWorkFileInfo");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple FailCreateHawkFileFmt
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","FailCreateHawkFileFmt");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple FileExists
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","FileExists");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple FileExistsConfirmOverWrite
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","FileExistsConfirmOverWrite");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple FilesExistTitle
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","FilesExistTitle");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple HawkWorkFilePublished
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","HawkWorkFilePublished");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple HawkWorkFilePublished3Fmt
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","HawkWorkFilePublished3Fmt");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple HawkWorkFilesPublishedMsg
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","HawkWorkFilesPublishedMsg");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Hyperlink
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Hyperlink");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Keywords
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Keywords");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple NoUnicode
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","NoUnicode");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Ok
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Ok");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple OverWriteButton
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","OverWriteButton");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PciFileFilter
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","PciFileFilter");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PciFileTitle
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","PciFileTitle");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PointCloudLocation
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","PointCloudLocation");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ProjectFolder
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ProjectFolder");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ProjectName
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","ProjectName");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple SelectFolder
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","SelectFolder");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Title
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","Title");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple UnifyRequired
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","UnifyRequired");
            }
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple UpdateButton
        {
            get
            {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly,"StringTable","UpdateButton");
            }
        }

        internal class ResourceNames
        {
            internal const string Author = @"Author";
            internal const string AuthorCompany = @"AuthorCompany";
            internal const string Cancel = @"Cancel";
            internal const string CancelButton = @"CancelButton";
            internal const string ClientCompany = @"ClientCompany";
            internal const string ClientName = @"ClientName";
            internal const string CloudStatisticsMsg = @"CloudStatisticsMsg";
            internal const string Comment = @"Comment";
            internal const string Converting = @"Converting";
            internal const string Copyright = @"Copyright";
            internal const string CouldnotCreatePCIFmt = @"CouldnotCreatePCIFmt";
            internal const string CycloneWorkFile = @"CycloneWorkFile";
            internal const string CyloneIIWarning = @"CyloneIIWarning";
            internal const string DeleteButtonTitle = @"DeleteButtonTitle";
            internal const string DeleteFile = @"DeleteFile";
            internal const string Export = @"Export";
            internal const string ExportComplete = @"ExportComplete";
            internal const string Exporting = @"Exporting";
            internal const string ExportPointCloud = @"ExportPointCloud";
            internal const string ExportPointCloudInfo = @"ExportPointCloudInfo";
            internal const string ExportTitle = @"ExportTitle";
            internal const string ExportWorkFile = @"ExportWorkFile";
            internal const string ExportWorkFileInfo = @"ExportWorkFileInfo";
            internal const string FailCreateHawkFileFmt = @"FailCreateHawkFileFmt";
            internal const string FileExists = @"FileExists";
            internal const string FileExistsConfirmOverWrite = @"FileExistsConfirmOverWrite";
            internal const string FilesExistTitle = @"FilesExistTitle";
            internal const string HawkWorkFilePublished = @"HawkWorkFilePublished";
            internal const string HawkWorkFilePublished3Fmt = @"HawkWorkFilePublished3Fmt";
            internal const string HawkWorkFilesPublishedMsg = @"HawkWorkFilesPublishedMsg";
            internal const string Hyperlink = @"Hyperlink";
            internal const string Keywords = @"Keywords";
            internal const string NoUnicode = @"NoUnicode";
            internal const string Ok = @"Ok";
            internal const string OverWriteButton = @"OverWriteButton";
            internal const string PciFileFilter = @"PciFileFilter";
            internal const string PciFileTitle = @"PciFileTitle";
            internal const string PointCloudLocation = @"PointCloudLocation";
            internal const string ProjectFolder = @"ProjectFolder";
            internal const string ProjectName = @"ProjectName";
            internal const string SelectFolder = @"SelectFolder";
            internal const string Title = @"Title";
            internal const string UnifyRequired = @"UnifyRequired";
            internal const string UpdateButton = @"UpdateButton";
        }

        internal static string Format (string resourceId, params object[] args)
            {
                return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
            }

        internal static string FormatDebug (string resourceId, params object[] args)
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
            }

        internal static string AuthorFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Author.ResourceId, Culture), new object[] { });
            }

        internal static string AuthorFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Author.ResourceId, overrideCulture), new object[] { });
            }

        internal static string AuthorFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Author.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string AuthorCompanyFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(AuthorCompany.ResourceId, Culture), new object[] { });
            }

        internal static string AuthorCompanyFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(AuthorCompany.ResourceId, overrideCulture), new object[] { });
            }

        internal static string AuthorCompanyFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(AuthorCompany.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string CancelFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Cancel.ResourceId, Culture), new object[] { });
            }

        internal static string CancelFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Cancel.ResourceId, overrideCulture), new object[] { });
            }

        internal static string CancelFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Cancel.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string CancelButtonFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(CancelButton.ResourceId, Culture), new object[] { });
            }

        internal static string CancelButtonFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(CancelButton.ResourceId, overrideCulture), new object[] { });
            }

        internal static string CancelButtonFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(CancelButton.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ClientCompanyFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ClientCompany.ResourceId, Culture), new object[] { });
            }

        internal static string ClientCompanyFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ClientCompany.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ClientCompanyFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ClientCompany.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ClientNameFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ClientName.ResourceId, Culture), new object[] { });
            }

        internal static string ClientNameFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ClientName.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ClientNameFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ClientName.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string CloudStatisticsMsgFormat(object arg0, object arg1, object arg2)
            {
                return string.Format(Culture, ResourceManager.GetString(CloudStatisticsMsg.ResourceId, Culture), new object[] { arg0, arg1, arg2 });
            }

        internal static string CloudStatisticsMsgFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0, object arg1, object arg2)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(CloudStatisticsMsg.ResourceId, overrideCulture), new object[] { arg0, arg1, arg2 });
            }

        internal static string CloudStatisticsMsgFormatDebug(object arg0, object arg1, object arg2)
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(CloudStatisticsMsg.ResourceId, CultureForDebug), new object[] { arg0, arg1, arg2 });
            }

        internal static string CommentFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Comment.ResourceId, Culture), new object[] { });
            }

        internal static string CommentFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Comment.ResourceId, overrideCulture), new object[] { });
            }

        internal static string CommentFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Comment.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ConvertingFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Converting.ResourceId, Culture), new object[] { });
            }

        internal static string ConvertingFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Converting.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ConvertingFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Converting.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string CopyrightFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Copyright.ResourceId, Culture), new object[] { });
            }

        internal static string CopyrightFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Copyright.ResourceId, overrideCulture), new object[] { });
            }

        internal static string CopyrightFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Copyright.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string CouldnotCreatePCIFmtFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(CouldnotCreatePCIFmt.ResourceId, Culture), new object[] { });
            }

        internal static string CouldnotCreatePCIFmtFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(CouldnotCreatePCIFmt.ResourceId, overrideCulture), new object[] { });
            }

        internal static string CouldnotCreatePCIFmtFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(CouldnotCreatePCIFmt.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string CycloneWorkFileFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(CycloneWorkFile.ResourceId, Culture), new object[] { });
            }

        internal static string CycloneWorkFileFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(CycloneWorkFile.ResourceId, overrideCulture), new object[] { });
            }

        internal static string CycloneWorkFileFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(CycloneWorkFile.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string CyloneIIWarningFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(CyloneIIWarning.ResourceId, Culture), new object[] { });
            }

        internal static string CyloneIIWarningFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(CyloneIIWarning.ResourceId, overrideCulture), new object[] { });
            }

        internal static string CyloneIIWarningFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(CyloneIIWarning.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string DeleteButtonTitleFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(DeleteButtonTitle.ResourceId, Culture), new object[] { });
            }

        internal static string DeleteButtonTitleFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(DeleteButtonTitle.ResourceId, overrideCulture), new object[] { });
            }

        internal static string DeleteButtonTitleFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(DeleteButtonTitle.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string DeleteFileFormat(object arg0)
            {
                return string.Format(Culture, ResourceManager.GetString(DeleteFile.ResourceId, Culture), new object[] { arg0 });
            }

        internal static string DeleteFileFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(DeleteFile.ResourceId, overrideCulture), new object[] { arg0 });
            }

        internal static string DeleteFileFormatDebug(object arg0)
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(DeleteFile.ResourceId, CultureForDebug), new object[] { arg0 });
            }

        internal static string ExportFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Export.ResourceId, Culture), new object[] { });
            }

        internal static string ExportFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Export.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ExportFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Export.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ExportCompleteFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ExportComplete.ResourceId, Culture), new object[] { });
            }

        internal static string ExportCompleteFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ExportComplete.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ExportCompleteFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ExportComplete.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ExportingFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Exporting.ResourceId, Culture), new object[] { });
            }

        internal static string ExportingFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Exporting.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ExportingFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Exporting.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ExportPointCloudFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ExportPointCloud.ResourceId, Culture), new object[] { });
            }

        internal static string ExportPointCloudFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ExportPointCloud.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ExportPointCloudFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ExportPointCloud.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ExportPointCloudInfoFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ExportPointCloudInfo.ResourceId, Culture), new object[] { });
            }

        internal static string ExportPointCloudInfoFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ExportPointCloudInfo.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ExportPointCloudInfoFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ExportPointCloudInfo.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ExportTitleFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ExportTitle.ResourceId, Culture), new object[] { });
            }

        internal static string ExportTitleFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ExportTitle.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ExportTitleFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ExportTitle.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ExportWorkFileFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ExportWorkFile.ResourceId, Culture), new object[] { });
            }

        internal static string ExportWorkFileFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ExportWorkFile.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ExportWorkFileFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ExportWorkFile.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ExportWorkFileInfoFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ExportWorkFileInfo.ResourceId, Culture), new object[] { });
            }

        internal static string ExportWorkFileInfoFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ExportWorkFileInfo.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ExportWorkFileInfoFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ExportWorkFileInfo.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string FailCreateHawkFileFmtFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(FailCreateHawkFileFmt.ResourceId, Culture), new object[] { });
            }

        internal static string FailCreateHawkFileFmtFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(FailCreateHawkFileFmt.ResourceId, overrideCulture), new object[] { });
            }

        internal static string FailCreateHawkFileFmtFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(FailCreateHawkFileFmt.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string FileExistsFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(FileExists.ResourceId, Culture), new object[] { });
            }

        internal static string FileExistsFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(FileExists.ResourceId, overrideCulture), new object[] { });
            }

        internal static string FileExistsFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(FileExists.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string FileExistsConfirmOverWriteFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(FileExistsConfirmOverWrite.ResourceId, Culture), new object[] { });
            }

        internal static string FileExistsConfirmOverWriteFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(FileExistsConfirmOverWrite.ResourceId, overrideCulture), new object[] { });
            }

        internal static string FileExistsConfirmOverWriteFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(FileExistsConfirmOverWrite.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string FilesExistTitleFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(FilesExistTitle.ResourceId, Culture), new object[] { });
            }

        internal static string FilesExistTitleFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(FilesExistTitle.ResourceId, overrideCulture), new object[] { });
            }

        internal static string FilesExistTitleFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(FilesExistTitle.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string HawkWorkFilePublishedFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(HawkWorkFilePublished.ResourceId, Culture), new object[] { });
            }

        internal static string HawkWorkFilePublishedFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(HawkWorkFilePublished.ResourceId, overrideCulture), new object[] { });
            }

        internal static string HawkWorkFilePublishedFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(HawkWorkFilePublished.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string HawkWorkFilePublished3FmtFormat(object arg0)
            {
                return string.Format(Culture, ResourceManager.GetString(HawkWorkFilePublished3Fmt.ResourceId, Culture), new object[] { arg0 });
            }

        internal static string HawkWorkFilePublished3FmtFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(HawkWorkFilePublished3Fmt.ResourceId, overrideCulture), new object[] { arg0 });
            }

        internal static string HawkWorkFilePublished3FmtFormatDebug(object arg0)
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(HawkWorkFilePublished3Fmt.ResourceId, CultureForDebug), new object[] { arg0 });
            }

        internal static string HawkWorkFilesPublishedMsgFormat(object arg0)
            {
                return string.Format(Culture, ResourceManager.GetString(HawkWorkFilesPublishedMsg.ResourceId, Culture), new object[] { arg0 });
            }

        internal static string HawkWorkFilesPublishedMsgFormat(global::System.Globalization.CultureInfo overrideCulture, object arg0)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(HawkWorkFilesPublishedMsg.ResourceId, overrideCulture), new object[] { arg0 });
            }

        internal static string HawkWorkFilesPublishedMsgFormatDebug(object arg0)
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(HawkWorkFilesPublishedMsg.ResourceId, CultureForDebug), new object[] { arg0 });
            }

        internal static string HyperlinkFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Hyperlink.ResourceId, Culture), new object[] { });
            }

        internal static string HyperlinkFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Hyperlink.ResourceId, overrideCulture), new object[] { });
            }

        internal static string HyperlinkFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Hyperlink.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string KeywordsFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Keywords.ResourceId, Culture), new object[] { });
            }

        internal static string KeywordsFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Keywords.ResourceId, overrideCulture), new object[] { });
            }

        internal static string KeywordsFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Keywords.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string NoUnicodeFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(NoUnicode.ResourceId, Culture), new object[] { });
            }

        internal static string NoUnicodeFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(NoUnicode.ResourceId, overrideCulture), new object[] { });
            }

        internal static string NoUnicodeFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(NoUnicode.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string OkFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Ok.ResourceId, Culture), new object[] { });
            }

        internal static string OkFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Ok.ResourceId, overrideCulture), new object[] { });
            }

        internal static string OkFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Ok.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string OverWriteButtonFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(OverWriteButton.ResourceId, Culture), new object[] { });
            }

        internal static string OverWriteButtonFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(OverWriteButton.ResourceId, overrideCulture), new object[] { });
            }

        internal static string OverWriteButtonFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(OverWriteButton.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string PciFileFilterFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(PciFileFilter.ResourceId, Culture), new object[] { });
            }

        internal static string PciFileFilterFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(PciFileFilter.ResourceId, overrideCulture), new object[] { });
            }

        internal static string PciFileFilterFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(PciFileFilter.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string PciFileTitleFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(PciFileTitle.ResourceId, Culture), new object[] { });
            }

        internal static string PciFileTitleFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(PciFileTitle.ResourceId, overrideCulture), new object[] { });
            }

        internal static string PciFileTitleFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(PciFileTitle.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string PointCloudLocationFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(PointCloudLocation.ResourceId, Culture), new object[] { });
            }

        internal static string PointCloudLocationFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(PointCloudLocation.ResourceId, overrideCulture), new object[] { });
            }

        internal static string PointCloudLocationFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(PointCloudLocation.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ProjectFolderFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ProjectFolder.ResourceId, Culture), new object[] { });
            }

        internal static string ProjectFolderFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ProjectFolder.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ProjectFolderFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ProjectFolder.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string ProjectNameFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(ProjectName.ResourceId, Culture), new object[] { });
            }

        internal static string ProjectNameFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(ProjectName.ResourceId, overrideCulture), new object[] { });
            }

        internal static string ProjectNameFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(ProjectName.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string SelectFolderFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(SelectFolder.ResourceId, Culture), new object[] { });
            }

        internal static string SelectFolderFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(SelectFolder.ResourceId, overrideCulture), new object[] { });
            }

        internal static string SelectFolderFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(SelectFolder.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string TitleFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(Title.ResourceId, Culture), new object[] { });
            }

        internal static string TitleFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(Title.ResourceId, overrideCulture), new object[] { });
            }

        internal static string TitleFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(Title.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string UnifyRequiredFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(UnifyRequired.ResourceId, Culture), new object[] { });
            }

        internal static string UnifyRequiredFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(UnifyRequired.ResourceId, overrideCulture), new object[] { });
            }

        internal static string UnifyRequiredFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(UnifyRequired.ResourceId, CultureForDebug), new object[] { });
            }

        internal static string UpdateButtonFormat()
            {
                return string.Format(Culture, ResourceManager.GetString(UpdateButton.ResourceId, Culture), new object[] { });
            }

        internal static string UpdateButtonFormat(global::System.Globalization.CultureInfo overrideCulture)
            {
                return string.Format(overrideCulture, ResourceManager.GetString(UpdateButton.ResourceId, overrideCulture), new object[] { });
            }

        internal static string UpdateButtonFormatDebug()
            {
                return string.Format(CultureForDebug, ResourceManager.GetString(UpdateButton.ResourceId, CultureForDebug), new object[] { });
            }
    }
}
