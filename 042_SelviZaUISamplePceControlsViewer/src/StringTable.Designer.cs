namespace SelviZa.UISample.PceControls.Viewer {
    using System.CodeDom.Compiler;

    [System.Diagnostics.DebuggerNonUserCode]
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class StringTable {

        internal StringTable() {
        }

        internal class ResourceNames {

            internal const string ApplicationTitle = "ApplicationTitle";

            internal const string Apply = "Apply";

            internal const string AssemblyLoadFailed = "AssemblyLoadFailed";

            internal const string AutoUpdateCheckButton = "AutoUpdateCheckButton";

            internal const string BytesAllocated = "BytesAllocated";

            internal const string CommaSeparatedInt = "CommaSeparatedInt";

            internal const string CreationFailed = "CreationFailed";

            internal const string DesiredFrameRate = "DesiredFrameRate";

            internal const string Dot = "Dot";

            internal const string DynamicLODRendering = "DynamicLODRendering";

            internal const string Float2Digits = "Float2Digits";

            internal const string ForceGC = "ForceGC";

            internal const string FrameRate = "FrameRate";

            internal const string FramesPerSecond = "FramesPerSecond";

            internal const string GenerationCollectionCount = "GenerationCollectionCount";

            internal const string Intensity = "Intensity";

            internal const string InteractiveFrameRate = "InteractiveFrameRate";

            internal const string InteractivePointsPerSecond = "InteractivePointsPerSecond";

            internal const string InvalidDataModel = "InvalidDataModel";

            internal const string InvalidInterfaceQuery = "InvalidInterfaceQuery";

            internal const string MainView = "MainView";

            internal const string MemoryPerfUpdateButtonTitle = "MemoryPerfUpdateButtonTitle";

            internal const string NavView = "NavView";

            internal const string PageTitleMemoryPerformance = "PageTitleMemoryPerformance";

            internal const string PageTitlePointLoadPerformance = "PageTitlePointLoadPerformance";

            internal const string PageTitlePointsInfo = "PageTitlePointsInfo";

            internal const string Point = "Point";

            internal const string PointCloud = "PointCloud";

            internal const string PointsLoaded = "PointsLoaded";

            internal const string PointsPerSecond = "PointsPerSecond";

            internal const string PointsStatisticsTitle = "PointsStatisticsTitle";

            internal const string PointStatistics = "PointStatistics";

            internal const string PropertyColumn = "PropertyColumn";

            internal const string PtbFileDescriptor = "PtbFileDescriptor";

            internal const string PtsFileDescriptor = "PtsFileDescriptor";

            internal const string RenderablesExplorer = "RenderablesExplorer";

            internal const string RenderingPerfGraphs = "RenderingPerfGraphs";

            internal const string Rgb = "Rgb";

            internal const string SifoBlockCount = "SifoBlockCount";

            internal const string StatusStrip = "StatusStrip";

            internal const string StillFrameTime = "StillFrameTime";

            internal const string StillPointsPerSecond = "StillPointsPerSecond";

            internal const string ToolCreationFailed = "ToolCreationFailed";

            internal const string ToolStrip1 = "ToolStrip1";

            internal const string UICommandCreationFailed = "UICommandCreationFailed";

            internal const string Value = "Value";

            internal const string View = "View";

            internal const string ViewNotInitialized = "ViewNotInitialized";
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ApplicationTitle {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.ApplicationTitle);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="ApplicationTitle"/>
        /// </summary>
        internal static string ApplicationTitleFormat() {
            return string.Format(Culture, ResourceManager.GetString(ApplicationTitle.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="ApplicationTitle"/>
        /// </summary>
        internal static string ApplicationTitleFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(ApplicationTitle.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="ApplicationTitle"/>
        /// </summary>
        internal static string ApplicationTitleFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(ApplicationTitle.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Apply {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.Apply);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="Apply"/>
        /// </summary>
        internal static string ApplyFormat() {
            return string.Format(Culture, ResourceManager.GetString(Apply.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Apply"/>
        /// </summary>
        internal static string ApplyFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(Apply.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Apply"/>
        /// </summary>
        internal static string ApplyFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(Apply.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple AssemblyLoadFailed {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.AssemblyLoadFailed);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="AssemblyLoadFailed"/>
        /// </summary>
        internal static string AssemblyLoadFailedFormat() {
            return string.Format(Culture, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="AssemblyLoadFailed"/>
        /// </summary>
        internal static string AssemblyLoadFailedFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="AssemblyLoadFailed"/>
        /// </summary>
        internal static string AssemblyLoadFailedFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(AssemblyLoadFailed.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple AutoUpdateCheckButton {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.AutoUpdateCheckButton);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="AutoUpdateCheckButton"/>
        /// </summary>
        internal static string AutoUpdateCheckButtonFormat() {
            return string.Format(Culture, ResourceManager.GetString(AutoUpdateCheckButton.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="AutoUpdateCheckButton"/>
        /// </summary>
        internal static string AutoUpdateCheckButtonFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(AutoUpdateCheckButton.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="AutoUpdateCheckButton"/>
        /// </summary>
        internal static string AutoUpdateCheckButtonFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(AutoUpdateCheckButton.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple BytesAllocated {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.BytesAllocated);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="BytesAllocated"/>
        /// </summary>
        internal static string BytesAllocatedFormat(object arg0) {
            return string.Format(Culture, ResourceManager.GetString(BytesAllocated.ResourceId, Culture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="BytesAllocated"/>
        /// </summary>
        internal static string BytesAllocatedFormat(System.Globalization.CultureInfo overrideCulture, object arg0) {
            return string.Format(overrideCulture, ResourceManager.GetString(BytesAllocated.ResourceId, overrideCulture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="BytesAllocated"/>
        /// </summary>
        internal static string BytesAllocatedFormatDebug(object arg0) {
            return string.Format(CultureForDebug, ResourceManager.GetString(BytesAllocated.ResourceId, CultureForDebug), arg0);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple CommaSeparatedInt {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.CommaSeparatedInt);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="CommaSeparatedInt"/>
        /// </summary>
        internal static string CommaSeparatedIntFormat(object arg0) {
            return string.Format(Culture, ResourceManager.GetString(CommaSeparatedInt.ResourceId, Culture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="CommaSeparatedInt"/>
        /// </summary>
        internal static string CommaSeparatedIntFormat(System.Globalization.CultureInfo overrideCulture, object arg0) {
            return string.Format(overrideCulture, ResourceManager.GetString(CommaSeparatedInt.ResourceId, overrideCulture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="CommaSeparatedInt"/>
        /// </summary>
        internal static string CommaSeparatedIntFormatDebug(object arg0) {
            return string.Format(CultureForDebug, ResourceManager.GetString(CommaSeparatedInt.ResourceId, CultureForDebug), arg0);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple CreationFailed {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.CreationFailed);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="CreationFailed"/>
        /// </summary>
        internal static string CreationFailedFormat() {
            return string.Format(Culture, ResourceManager.GetString(CreationFailed.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="CreationFailed"/>
        /// </summary>
        internal static string CreationFailedFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(CreationFailed.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="CreationFailed"/>
        /// </summary>
        internal static string CreationFailedFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(CreationFailed.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple DesiredFrameRate {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.DesiredFrameRate);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="DesiredFrameRate"/>
        /// </summary>
        internal static string DesiredFrameRateFormat() {
            return string.Format(Culture, ResourceManager.GetString(DesiredFrameRate.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="DesiredFrameRate"/>
        /// </summary>
        internal static string DesiredFrameRateFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(DesiredFrameRate.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="DesiredFrameRate"/>
        /// </summary>
        internal static string DesiredFrameRateFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(DesiredFrameRate.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Dot {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.Dot);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="Dot"/>
        /// </summary>
        internal static string DotFormat() {
            return string.Format(Culture, ResourceManager.GetString(Dot.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Dot"/>
        /// </summary>
        internal static string DotFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(Dot.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Dot"/>
        /// </summary>
        internal static string DotFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(Dot.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple DynamicLODRendering {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.DynamicLODRendering);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="DynamicLODRendering"/>
        /// </summary>
        internal static string DynamicLODRenderingFormat() {
            return string.Format(Culture, ResourceManager.GetString(DynamicLODRendering.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="DynamicLODRendering"/>
        /// </summary>
        internal static string DynamicLODRenderingFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(DynamicLODRendering.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="DynamicLODRendering"/>
        /// </summary>
        internal static string DynamicLODRenderingFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(DynamicLODRendering.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Float2Digits {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.Float2Digits);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="Float2Digits"/>
        /// </summary>
        internal static string Float2DigitsFormat(object arg0) {
            return string.Format(Culture, ResourceManager.GetString(Float2Digits.ResourceId, Culture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="Float2Digits"/>
        /// </summary>
        internal static string Float2DigitsFormat(System.Globalization.CultureInfo overrideCulture, object arg0) {
            return string.Format(overrideCulture, ResourceManager.GetString(Float2Digits.ResourceId, overrideCulture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="Float2Digits"/>
        /// </summary>
        internal static string Float2DigitsFormatDebug(object arg0) {
            return string.Format(CultureForDebug, ResourceManager.GetString(Float2Digits.ResourceId, CultureForDebug), arg0);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ForceGC {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.ForceGC);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="ForceGC"/>
        /// </summary>
        internal static string ForceGCFormat() {
            return string.Format(Culture, ResourceManager.GetString(ForceGC.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="ForceGC"/>
        /// </summary>
        internal static string ForceGCFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(ForceGC.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="ForceGC"/>
        /// </summary>
        internal static string ForceGCFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(ForceGC.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple FrameRate {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.FrameRate);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="FrameRate"/>
        /// </summary>
        internal static string FrameRateFormat() {
            return string.Format(Culture, ResourceManager.GetString(FrameRate.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="FrameRate"/>
        /// </summary>
        internal static string FrameRateFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(FrameRate.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="FrameRate"/>
        /// </summary>
        internal static string FrameRateFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(FrameRate.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple FramesPerSecond {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.FramesPerSecond);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="FramesPerSecond"/>
        /// </summary>
        internal static string FramesPerSecondFormat(object arg0) {
            return string.Format(Culture, ResourceManager.GetString(FramesPerSecond.ResourceId, Culture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="FramesPerSecond"/>
        /// </summary>
        internal static string FramesPerSecondFormat(System.Globalization.CultureInfo overrideCulture, object arg0) {
            return string.Format(overrideCulture, ResourceManager.GetString(FramesPerSecond.ResourceId, overrideCulture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="FramesPerSecond"/>
        /// </summary>
        internal static string FramesPerSecondFormatDebug(object arg0) {
            return string.Format(CultureForDebug, ResourceManager.GetString(FramesPerSecond.ResourceId, CultureForDebug), arg0);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple GenerationCollectionCount {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.GenerationCollectionCount);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="GenerationCollectionCount"/>
        /// </summary>
        internal static string GenerationCollectionCountFormat(object arg0, object arg1) {
            return string.Format(Culture, ResourceManager.GetString(GenerationCollectionCount.ResourceId, Culture), arg0, arg1);
        }

        /// <summary>Looks up a localized string similar to <see cref="GenerationCollectionCount"/>
        /// </summary>
        internal static string GenerationCollectionCountFormat(System.Globalization.CultureInfo overrideCulture, object arg0, object arg1) {
            return string.Format(overrideCulture, ResourceManager.GetString(GenerationCollectionCount.ResourceId, overrideCulture), arg0, arg1);
        }

        /// <summary>Looks up a localized string similar to <see cref="GenerationCollectionCount"/>
        /// </summary>
        internal static string GenerationCollectionCountFormatDebug(object arg0, object arg1) {
            return string.Format(CultureForDebug, ResourceManager.GetString(GenerationCollectionCount.ResourceId, CultureForDebug), arg0, arg1);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Intensity {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.Intensity);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="Intensity"/>
        /// </summary>
        internal static string IntensityFormat() {
            return string.Format(Culture, ResourceManager.GetString(Intensity.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Intensity"/>
        /// </summary>
        internal static string IntensityFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(Intensity.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Intensity"/>
        /// </summary>
        internal static string IntensityFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(Intensity.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple InteractiveFrameRate {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.InteractiveFrameRate);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="InteractiveFrameRate"/>
        /// </summary>
        internal static string InteractiveFrameRateFormat() {
            return string.Format(Culture, ResourceManager.GetString(InteractiveFrameRate.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="InteractiveFrameRate"/>
        /// </summary>
        internal static string InteractiveFrameRateFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(InteractiveFrameRate.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="InteractiveFrameRate"/>
        /// </summary>
        internal static string InteractiveFrameRateFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(InteractiveFrameRate.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple InteractivePointsPerSecond {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.InteractivePointsPerSecond);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="InteractivePointsPerSecond"/>
        /// </summary>
        internal static string InteractivePointsPerSecondFormat() {
            return string.Format(Culture, ResourceManager.GetString(InteractivePointsPerSecond.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="InteractivePointsPerSecond"/>
        /// </summary>
        internal static string InteractivePointsPerSecondFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(InteractivePointsPerSecond.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="InteractivePointsPerSecond"/>
        /// </summary>
        internal static string InteractivePointsPerSecondFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(InteractivePointsPerSecond.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple InvalidDataModel {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.InvalidDataModel);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="InvalidDataModel"/>
        /// </summary>
        internal static string InvalidDataModelFormat() {
            return string.Format(Culture, ResourceManager.GetString(InvalidDataModel.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="InvalidDataModel"/>
        /// </summary>
        internal static string InvalidDataModelFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidDataModel.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="InvalidDataModel"/>
        /// </summary>
        internal static string InvalidDataModelFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidDataModel.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple InvalidInterfaceQuery {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.InvalidInterfaceQuery);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="InvalidInterfaceQuery"/>
        /// </summary>
        internal static string InvalidInterfaceQueryFormat() {
            return string.Format(Culture, ResourceManager.GetString(InvalidInterfaceQuery.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="InvalidInterfaceQuery"/>
        /// </summary>
        internal static string InvalidInterfaceQueryFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(InvalidInterfaceQuery.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="InvalidInterfaceQuery"/>
        /// </summary>
        internal static string InvalidInterfaceQueryFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(InvalidInterfaceQuery.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple MainView {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.MainView);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="MainView"/>
        /// </summary>
        internal static string MainViewFormat() {
            return string.Format(Culture, ResourceManager.GetString(MainView.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="MainView"/>
        /// </summary>
        internal static string MainViewFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(MainView.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="MainView"/>
        /// </summary>
        internal static string MainViewFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(MainView.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple MemoryPerfUpdateButtonTitle {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.MemoryPerfUpdateButtonTitle);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="MemoryPerfUpdateButtonTitle"/>
        /// </summary>
        internal static string MemoryPerfUpdateButtonTitleFormat() {
            return string.Format(Culture, ResourceManager.GetString(MemoryPerfUpdateButtonTitle.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="MemoryPerfUpdateButtonTitle"/>
        /// </summary>
        internal static string MemoryPerfUpdateButtonTitleFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(MemoryPerfUpdateButtonTitle.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="MemoryPerfUpdateButtonTitle"/>
        /// </summary>
        internal static string MemoryPerfUpdateButtonTitleFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(MemoryPerfUpdateButtonTitle.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple NavView {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.NavView);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="NavView"/>
        /// </summary>
        internal static string NavViewFormat() {
            return string.Format(Culture, ResourceManager.GetString(NavView.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="NavView"/>
        /// </summary>
        internal static string NavViewFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(NavView.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="NavView"/>
        /// </summary>
        internal static string NavViewFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(NavView.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PageTitleMemoryPerformance {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PageTitleMemoryPerformance);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitleMemoryPerformance"/>
        /// </summary>
        internal static string PageTitleMemoryPerformanceFormat() {
            return string.Format(Culture, ResourceManager.GetString(PageTitleMemoryPerformance.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitleMemoryPerformance"/>
        /// </summary>
        internal static string PageTitleMemoryPerformanceFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PageTitleMemoryPerformance.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitleMemoryPerformance"/>
        /// </summary>
        internal static string PageTitleMemoryPerformanceFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PageTitleMemoryPerformance.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PageTitlePointLoadPerformance {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PageTitlePointLoadPerformance);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitlePointLoadPerformance"/>
        /// </summary>
        internal static string PageTitlePointLoadPerformanceFormat() {
            return string.Format(Culture, ResourceManager.GetString(PageTitlePointLoadPerformance.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitlePointLoadPerformance"/>
        /// </summary>
        internal static string PageTitlePointLoadPerformanceFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PageTitlePointLoadPerformance.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitlePointLoadPerformance"/>
        /// </summary>
        internal static string PageTitlePointLoadPerformanceFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PageTitlePointLoadPerformance.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PageTitlePointsInfo {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PageTitlePointsInfo);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitlePointsInfo"/>
        /// </summary>
        internal static string PageTitlePointsInfoFormat() {
            return string.Format(Culture, ResourceManager.GetString(PageTitlePointsInfo.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitlePointsInfo"/>
        /// </summary>
        internal static string PageTitlePointsInfoFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PageTitlePointsInfo.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PageTitlePointsInfo"/>
        /// </summary>
        internal static string PageTitlePointsInfoFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PageTitlePointsInfo.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Point {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.Point);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="Point"/>
        /// </summary>
        internal static string PointFormat() {
            return string.Format(Culture, ResourceManager.GetString(Point.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Point"/>
        /// </summary>
        internal static string PointFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(Point.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Point"/>
        /// </summary>
        internal static string PointFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(Point.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PointCloud {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PointCloud);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PointCloud"/>
        /// </summary>
        internal static string PointCloudFormat() {
            return string.Format(Culture, ResourceManager.GetString(PointCloud.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PointCloud"/>
        /// </summary>
        internal static string PointCloudFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PointCloud.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PointCloud"/>
        /// </summary>
        internal static string PointCloudFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PointCloud.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PointsLoaded {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PointsLoaded);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsLoaded"/>
        /// </summary>
        internal static string PointsLoadedFormat() {
            return string.Format(Culture, ResourceManager.GetString(PointsLoaded.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsLoaded"/>
        /// </summary>
        internal static string PointsLoadedFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PointsLoaded.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsLoaded"/>
        /// </summary>
        internal static string PointsLoadedFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PointsLoaded.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PointsPerSecond {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PointsPerSecond);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsPerSecond"/>
        /// </summary>
        internal static string PointsPerSecondFormat() {
            return string.Format(Culture, ResourceManager.GetString(PointsPerSecond.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsPerSecond"/>
        /// </summary>
        internal static string PointsPerSecondFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PointsPerSecond.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsPerSecond"/>
        /// </summary>
        internal static string PointsPerSecondFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PointsPerSecond.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PointsStatisticsTitle {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PointsStatisticsTitle);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsStatisticsTitle"/>
        /// </summary>
        internal static string PointsStatisticsTitleFormat() {
            return string.Format(Culture, ResourceManager.GetString(PointsStatisticsTitle.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsStatisticsTitle"/>
        /// </summary>
        internal static string PointsStatisticsTitleFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PointsStatisticsTitle.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PointsStatisticsTitle"/>
        /// </summary>
        internal static string PointsStatisticsTitleFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PointsStatisticsTitle.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PointStatistics {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PointStatistics);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PointStatistics"/>
        /// </summary>
        internal static string PointStatisticsFormat(object arg0, object arg1) {
            return string.Format(Culture, ResourceManager.GetString(PointStatistics.ResourceId, Culture), arg0, arg1);
        }

        /// <summary>Looks up a localized string similar to <see cref="PointStatistics"/>
        /// </summary>
        internal static string PointStatisticsFormat(System.Globalization.CultureInfo overrideCulture, object arg0, object arg1) {
            return string.Format(overrideCulture, ResourceManager.GetString(PointStatistics.ResourceId, overrideCulture), arg0, arg1);
        }

        /// <summary>Looks up a localized string similar to <see cref="PointStatistics"/>
        /// </summary>
        internal static string PointStatisticsFormatDebug(object arg0, object arg1) {
            return string.Format(CultureForDebug, ResourceManager.GetString(PointStatistics.ResourceId, CultureForDebug), arg0, arg1);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PropertyColumn {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PropertyColumn);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PropertyColumn"/>
        /// </summary>
        internal static string PropertyColumnFormat() {
            return string.Format(Culture, ResourceManager.GetString(PropertyColumn.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PropertyColumn"/>
        /// </summary>
        internal static string PropertyColumnFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PropertyColumn.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PropertyColumn"/>
        /// </summary>
        internal static string PropertyColumnFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PropertyColumn.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PtbFileDescriptor {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PtbFileDescriptor);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PtbFileDescriptor"/>
        /// </summary>
        internal static string PtbFileDescriptorFormat() {
            return string.Format(Culture, ResourceManager.GetString(PtbFileDescriptor.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PtbFileDescriptor"/>
        /// </summary>
        internal static string PtbFileDescriptorFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PtbFileDescriptor.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PtbFileDescriptor"/>
        /// </summary>
        internal static string PtbFileDescriptorFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PtbFileDescriptor.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple PtsFileDescriptor {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.PtsFileDescriptor);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="PtsFileDescriptor"/>
        /// </summary>
        internal static string PtsFileDescriptorFormat() {
            return string.Format(Culture, ResourceManager.GetString(PtsFileDescriptor.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PtsFileDescriptor"/>
        /// </summary>
        internal static string PtsFileDescriptorFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(PtsFileDescriptor.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="PtsFileDescriptor"/>
        /// </summary>
        internal static string PtsFileDescriptorFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(PtsFileDescriptor.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple RenderablesExplorer {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.RenderablesExplorer);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="RenderablesExplorer"/>
        /// </summary>
        internal static string RenderablesExplorerFormat() {
            return string.Format(Culture, ResourceManager.GetString(RenderablesExplorer.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="RenderablesExplorer"/>
        /// </summary>
        internal static string RenderablesExplorerFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(RenderablesExplorer.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="RenderablesExplorer"/>
        /// </summary>
        internal static string RenderablesExplorerFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(RenderablesExplorer.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple RenderingPerfGraphs {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.RenderingPerfGraphs);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="RenderingPerfGraphs"/>
        /// </summary>
        internal static string RenderingPerfGraphsFormat() {
            return string.Format(Culture, ResourceManager.GetString(RenderingPerfGraphs.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="RenderingPerfGraphs"/>
        /// </summary>
        internal static string RenderingPerfGraphsFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(RenderingPerfGraphs.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="RenderingPerfGraphs"/>
        /// </summary>
        internal static string RenderingPerfGraphsFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(RenderingPerfGraphs.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Rgb {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.Rgb);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="Rgb"/>
        /// </summary>
        internal static string RgbFormat() {
            return string.Format(Culture, ResourceManager.GetString(Rgb.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Rgb"/>
        /// </summary>
        internal static string RgbFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(Rgb.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Rgb"/>
        /// </summary>
        internal static string RgbFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(Rgb.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple SifoBlockCount {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.SifoBlockCount);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="SifoBlockCount"/>
        /// </summary>
        internal static string SifoBlockCountFormat(object arg0, object arg1, object arg2) {
            return string.Format(Culture, ResourceManager.GetString(SifoBlockCount.ResourceId, Culture), arg0, arg1, arg2);
        }

        /// <summary>Looks up a localized string similar to <see cref="SifoBlockCount"/>
        /// </summary>
        internal static string SifoBlockCountFormat(System.Globalization.CultureInfo overrideCulture, object arg0, object arg1, object arg2) {
            return string.Format(overrideCulture, ResourceManager.GetString(SifoBlockCount.ResourceId, overrideCulture), arg0, arg1, arg2);
        }

        /// <summary>Looks up a localized string similar to <see cref="SifoBlockCount"/>
        /// </summary>
        internal static string SifoBlockCountFormatDebug(object arg0, object arg1, object arg2) {
            return string.Format(CultureForDebug, ResourceManager.GetString(SifoBlockCount.ResourceId, CultureForDebug), arg0, arg1, arg2);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple StatusStrip {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.StatusStrip);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="StatusStrip"/>
        /// </summary>
        internal static string StatusStripFormat() {
            return string.Format(Culture, ResourceManager.GetString(StatusStrip.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="StatusStrip"/>
        /// </summary>
        internal static string StatusStripFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(StatusStrip.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="StatusStrip"/>
        /// </summary>
        internal static string StatusStripFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(StatusStrip.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple StillFrameTime {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.StillFrameTime);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="StillFrameTime"/>
        /// </summary>
        internal static string StillFrameTimeFormat() {
            return string.Format(Culture, ResourceManager.GetString(StillFrameTime.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="StillFrameTime"/>
        /// </summary>
        internal static string StillFrameTimeFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(StillFrameTime.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="StillFrameTime"/>
        /// </summary>
        internal static string StillFrameTimeFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(StillFrameTime.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple StillPointsPerSecond {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.StillPointsPerSecond);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="StillPointsPerSecond"/>
        /// </summary>
        internal static string StillPointsPerSecondFormat() {
            return string.Format(Culture, ResourceManager.GetString(StillPointsPerSecond.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="StillPointsPerSecond"/>
        /// </summary>
        internal static string StillPointsPerSecondFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(StillPointsPerSecond.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="StillPointsPerSecond"/>
        /// </summary>
        internal static string StillPointsPerSecondFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(StillPointsPerSecond.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ToolCreationFailed {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.ToolCreationFailed);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="ToolCreationFailed"/>
        /// </summary>
        internal static string ToolCreationFailedFormat(object arg0) {
            return string.Format(Culture, ResourceManager.GetString(ToolCreationFailed.ResourceId, Culture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="ToolCreationFailed"/>
        /// </summary>
        internal static string ToolCreationFailedFormat(System.Globalization.CultureInfo overrideCulture, object arg0) {
            return string.Format(overrideCulture, ResourceManager.GetString(ToolCreationFailed.ResourceId, overrideCulture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="ToolCreationFailed"/>
        /// </summary>
        internal static string ToolCreationFailedFormatDebug(object arg0) {
            return string.Format(CultureForDebug, ResourceManager.GetString(ToolCreationFailed.ResourceId, CultureForDebug), arg0);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ToolStrip1 {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.ToolStrip1);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="ToolStrip1"/>
        /// </summary>
        internal static string ToolStrip1Format() {
            return string.Format(Culture, ResourceManager.GetString(ToolStrip1.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="ToolStrip1"/>
        /// </summary>
        internal static string ToolStrip1Format(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(ToolStrip1.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="ToolStrip1"/>
        /// </summary>
        internal static string ToolStrip1FormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(ToolStrip1.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple UICommandCreationFailed {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.UICommandCreationFailed);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="UICommandCreationFailed"/>
        /// </summary>
        internal static string UICommandCreationFailedFormat(object arg0) {
            return string.Format(Culture, ResourceManager.GetString(UICommandCreationFailed.ResourceId, Culture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="UICommandCreationFailed"/>
        /// </summary>
        internal static string UICommandCreationFailedFormat(System.Globalization.CultureInfo overrideCulture, object arg0) {
            return string.Format(overrideCulture, ResourceManager.GetString(UICommandCreationFailed.ResourceId, overrideCulture), arg0);
        }

        /// <summary>Looks up a localized string similar to <see cref="UICommandCreationFailed"/>
        /// </summary>
        internal static string UICommandCreationFailedFormatDebug(object arg0) {
            return string.Format(CultureForDebug, ResourceManager.GetString(UICommandCreationFailed.ResourceId, CultureForDebug), arg0);
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple Value {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.Value);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="Value"/>
        /// </summary>
        internal static string ValueFormat() {
            return string.Format(Culture, ResourceManager.GetString(Value.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Value"/>
        /// </summary>
        internal static string ValueFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(Value.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="Value"/>
        /// </summary>
        internal static string ValueFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(Value.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple View {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.View);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="View"/>
        /// </summary>
        internal static string ViewFormat() {
            return string.Format(Culture, ResourceManager.GetString(View.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="View"/>
        /// </summary>
        internal static string ViewFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(View.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="View"/>
        /// </summary>
        internal static string ViewFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(View.ResourceId, CultureForDebug));
        }

        internal static SelviZa.Exceptions.ResourceInfoTuple ViewNotInitialized {
            get {
                return new SelviZa.Exceptions.ResourceInfoTuple(typeof(StringTable).Assembly, "StringTable", StringTable.ResourceNames.ViewNotInitialized);
            }
        }

        /// <summary>Looks up a localized string similar to <see cref="ViewNotInitialized"/>
        /// </summary>
        internal static string ViewNotInitializedFormat() {
            return string.Format(Culture, ResourceManager.GetString(ViewNotInitialized.ResourceId, Culture));
        }

        /// <summary>Looks up a localized string similar to <see cref="ViewNotInitialized"/>
        /// </summary>
        internal static string ViewNotInitializedFormat(System.Globalization.CultureInfo overrideCulture) {
            return string.Format(overrideCulture, ResourceManager.GetString(ViewNotInitialized.ResourceId, overrideCulture));
        }

        /// <summary>Looks up a localized string similar to <see cref="ViewNotInitialized"/>
        /// </summary>
        internal static string ViewNotInitializedFormatDebug() {
            return string.Format(CultureForDebug, ResourceManager.GetString(ViewNotInitialized.ResourceId, CultureForDebug));
        }

        internal static string Format(string resourceId, params object[] args) {
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }

        internal static string FormatDebug(string resourceId, params object[] args) {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }

        private static System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        /// <summary>Returns an object that can be used for internal synchronizing operations, such as locking access to the resource manager or
        /// setting the static <see cref="Culture"/> and <see cref="CultureForDebug"/> properties.
        /// </summary>
        internal static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        /// <summary>Returns the cached resource manager used by this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new System.Resources.ResourceManager("SelviZa.UISample.PceControls.Viewer.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        private static System.Globalization.CultureInfo _debugCulture;

        /// <summary>Gets and sets the culture to use when the FormatDebug() methods are called. If <c>null</c>, the invariant culture
        /// will be used.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo CultureForDebug {
            get {
                if (object.ReferenceEquals(_debugCulture, null)) {
                    return new System.Globalization.CultureInfo("");
                }
                return _debugCulture;
            }
            set {
                _debugCulture = value;
            }
        }

        private static System.Globalization.CultureInfo _resourceCulture;

        /// <summary>Gets and sets the culture used in this class when FormatXyz() methods or ResourceManager.GetObject() calls are performed.
        /// If <c>null</c> the UI culture of the current thread will be used.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                if (object.ReferenceEquals(_resourceCulture, null)) {
                    return System.Globalization.CultureInfo.CurrentUICulture;
                }
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
    }
}
