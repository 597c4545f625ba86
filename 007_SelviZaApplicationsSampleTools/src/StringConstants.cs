/*
 * Supplies the fixed text the sample tools report as their Name and Guid, plus property names and
 * small formatting strings. Every member is a static read-only property returning a literal. The
 * values cannot change at run time, but they are not compile-time constants either, so they cannot
 * be used as case labels or attribute arguments. NavigateTool and SavePointsTool read their Name
 * and Guid from the matching pairs here.
 */
namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Internal, so only code in this assembly can read these values.
    /// </summary>
    internal static class StringConstants
    {
        #region nvServer Properties
        /// <summary>
        /// Property name keys. The @ prefix has no effect on these literals, which contain no
        /// backslashes or quotes. Changing a literal changes the key every caller uses.
        /// </summary>
        public static string Plane
        {
            get
            {
                return @"Plane";
            }
        }

        public static string FitStatistics
        {
            get
            {
                return @"FitStatistics";
            }
        }

        public static string BoundingBox
        {
            get
            {
                return @"BoundingBox";
            }
        }

        public static string OutlierTolerance
        {
            get
            {
                return @"OutlierTolerance";
            }
        }

        public static string PointStandardDeviation
        {
            get
            {
                return @"PointStandardDeviation";
            }
        }

        /// <summary>
        /// The nv-prefixed keys differ from the plain ones in case and prefix. NvBox3D returns
        /// nvBox3D, while its plain counterpart is BoundingBox, not Box3D.
        /// </summary>
        public static string NvPlane
        {
            get
            {
                return @"nvPlane";
            }
        }

        public static string NvFitStatistics
        {
            get
            {
                return @"nvFitStatistics";
            }
        }

        public static string NvBox3D
        {
            get
            {
                return @"nvBox3D";
            }
        }
        #endregion

        #region Tools
        /// <summary>
        /// Tool entries come in pairs: a name property and a Guid property. The Guid property holds
        /// a hyphenated GUID string, kept as text and not parsed here.
        /// </summary>
        public static string FitPlaneTool
        {
            get
            {
                return @"FitPlaneTool";
            }
        }

        /// <summary>
        /// The GUID strings mix upper- and lower-case hex groups as written. Copy them exactly,
        /// because .NET string equality is case-sensitive by default.
        /// </summary>
        public static string FitPlaneToolGuid
        {
            get
            {
                return @"554C064D-1D92-47fd-9654-B2C312C42892";
            }
        }

        public static string FencePointsTool
        {
            get
            {
                return @"FencePointsTool";
            }
        }

        public static string FencePointsToolGuid
        {
            get
            {
                return @"FE4E2421-23FB-4759-BA7A-60A2397E4967";
            }
        }

        public static string HideOutsideFenceTool
        {
            get
            {
                return @"HideOutsideFenceTool";
            }
        }

        public static string HideOutsideFenceToolGuid
        {
            get
            {
                return @"3008636B-693C-4ae2-94FF-F93F1AA17CA1";
            }
        }

        public static string ShowHiddenPointsTool
        {
            get
            {
                return @"ShowHiddenPointsTool";
            }
        }

        public static string ShowHiddenPointsToolGuid
        {
            get
            {
                return @"2D47583D-02AA-4e79-83E1-769A75609D90";
            }
        }

        public static string OpenPointsTool
        {
            get
            {
                return @"OpenPointsTool";
            }
        }

        public static string OpenPointsToolGuid
        {
            get
            {
                return @"8BE58132-B578-451a-9102-0503683F3626";
            }
        }

        public static string CloseTool
        {
            get
            {
                return @"CloseTool";
            }
        }

        public static string CloseToolGuid
        {
            get
            {
                return @"686486FC-827B-4e7b-BBBE-8B8D8537BE17";
            }
        }

        public static string SavePointsTool
        {
            get
            {
                return @"SavePointsTool";
            }
        }

        public static string SavePointsToolGuid
        {
            get
            {
                return @"A6FFCEA4-6CAF-4115-8F07-0B8B2A6F46EC";
            }
        }

        public static string CreatePointsTool
        {
            get
            {
                return @"CreatePointsTool";
            }
        }

        public static string CreatePointsToolGuid
        {
            get
            {
                return @"4E93233D-81D1-4672-BDFB-07052935F2B0";
            }
        }

        public static string PickPointTool
        {
            get
            {
                return @"PickPointTool";
            }
        }

        public static string PickPointToolGuid
        {
            get
            {
                return @"9DBE51DA-A534-41a0-B917-D6FDB20A4FE0";
            }
        }

        public static string TargetTool
        {
            get
            {
                return @"TargetTool";
            }
        }

        public static string TargetToolGuid
        {
            get
            {
                return @"535F3431-1A2B-4144-833C-6B8F3AC7535D";
            }
        }

        public static string NavigateTool
        {
            get
            {
                return @"NavigateTool";
            }
        }

        public static string NavigateToolGuid
        {
            get
            {
                return @"E135C87C-6E02-47f6-A359-097AF4D74B49";
            }
        }

        /// <summary>
        /// Returns the same text as NavigateTool, so the two are told apart only by their Guid
        /// properties.
        /// </summary>
        public static string PanoramicNavigateTool
        {
            get
            {
                return @"NavigateTool";
            }
        }

        public static string PanoramicNavigateToolGuid
        {
            get
            {
                return @"BC302C3D-ACD3-441f-9304-9F6C40B968B6";
            }
        }

        public static string NavigationPaneTool
        {
            get
            {
                return @"NavigationPaneTool";
            }
        }

        public static string NavigationPaneToolGuid
        {
            get
            {
                return @"7547EDB8-C87B-4c77-B013-6564805E612C";
            }
        }

        public static string GridControlHelperTool
        {
            get
            {
                return @"GridControlHelperTool";
            }
        }

        public static string GridControlHelperToolGuid
        {
            get
            {
                return @"E73E0DB1-2C70-491e-BD6D-6C6BA4709D30";
            }
        }

        /// <summary>
        /// Returns the same text as TargetTool, so ViewAllTool differs from it only by its Guid.
        /// </summary>
        public static string ViewAllTool
        {
            get
            {
                return @"TargetTool";
            }
        }

        public static string ViewAllToolGuid
        {
            get
            {
                return @"FF4BFD81-6541-469d-99F0-BD0601735E0A";
            }
        }

        /// <summary>
        /// A non-ASCII literal; the source file's encoding must keep this character intact.
        /// </summary>
        public static string DeltaSymbol
        {
            get
            {
                return @"Δ";
            }
        }

        /// <summary>
        /// A regular literal, not verbatim, so the escape becomes a line feed; with @ it would be a
        /// backslash followed by n. It is a bare line feed on every platform, unlike
        /// Environment.NewLine.
        /// </summary>
        public static string Newline
        {
            get
            {
                return "\n";
            }
        }

        public static string Tab
        {
            get
            {
                return "\t";
            }
        }

        /// <summary>
        /// A line feed followed by a tab, the same text as Newline plus Tab.
        /// </summary>
        public static string NewlineTab
        {
            get
            {
                return "\n\t";
            }
        }

        public static string PointCloudInfoTool
        {
            get
            {
                return @"PointCloudInfoTool";
            }
        }

        public static string PointCloudInfoToolGuid
        {
            get
            {
                return @"680957D8-9EC4-4ea6-B2A1-A8D8C5F8E634";
            }
        }

        public static string FindPlaneTool
        {
            get
            {
                return @"FindPlaneTool";
            }
        }

        public static string FindPlaneToolGuid
        {
            get
            {
                return @"02447925-EE80-4b13-9B8C-B4C3E1114C75";
            }
        }

        public static string PerspectiveTool
        {
            get
            {
                return @"PerspectiveTool";
            }
        }

        public static string PerspectiveToolGuid
        {
            get
            {
                return @"5C6F8DCD-91E2-4724-9595-48B21455B674";
            }
        }

        public static string EditRenderingConstraintsTool
        {
            get
            {
                return @"EditRenderingConstraintsTool";
            }
        }

        public static string EditRenderingConstraintsToolGuid
        {
            get
            {
                return @"A3E9F8E0-F135-4766-ADCE-56DB9BB3B65D";
            }
        }

        public static string OrthographicTool
        {
            get
            {
                return @"OrthographicTool";
            }
        }

        public static string OrthographicToolGuid
        {
            get
            {
                return @"F4010628-E852-4f0d-8A0A-0DB8D4BDD3CE";
            }
        }

        public static string ChangeColorsTool
        {
            get
            {
                return @"ChangeColorsTool";
            }
        }

        public static string ChangeColorsToolGuid
        {
            get
            {
                return @"8C152878-9CD5-4089-A186-BF47E2362F6C";
            }
        }

        public static string HideByIntensityTool
        {
            get
            {
                return @"HideByIntensityTool";
            }
        }

        public static string HideByIntensityToolGuid
        {
            get
            {
                return @"77DDE7E0-578C-4248-94CD-0B339BEC3EB6";
            }
        }

        public static string AddCategoryTool
        {
            get
            {
                return @"AddCategoryTool";
            }
        }

        public static string AddCategoryToolGuid
        {
            get
            {
                return @"EDF7EA76-5BB4-4678-A510-9E7084F2A040";
            }
        }

        public static string SetCategoryTool
        {
            get
            {
                return @"SetCategoryTool";
            }
        }

        public static string SetCategoryToolGuid
        {
            get
            {
                return @"10BA3A7A-E533-4f4d-B1AB-CB67ACBB5BCE";
            }
        }

        public static string HideByCategoryTool
        {
            get
            {
                return @"HideByCategoryTool";
            }
        }

        public static string HideByCategoryToolGuid
        {
            get
            {
                return @"DC1B421C-4630-4ff8-B99A-373C8170331C";
            }
        }

        public static string UnitsToggleTool
        {
            get
            {
                return @"UnitsToggleTool";
            }
        }

        public static string UnitsToggleToolGuid
        {
            get
            {
                return @"3E2C4214-A352-4d61-9AA7-6B53DAF04601";
            }
        }

        public static string SetOriginTool
        {
            get
            {
                return @"SetOriginTool";
            }
        }

        public static string SetOriginToolGuid
        {
            get
            {
                return @"6E55FF48-CF49-4f8f-BB14-093130A31A5B";
            }
        }

        /// <summary>
        /// The categorize entries name their Guid properties without the Tool suffix, for example
        /// Categorize1Guid rather than Categorize1ToolGuid.
        /// </summary>
        public static string Categorize1Tool
        {
            get
            {
                return @"Categorize1Tool";
            }
        }

        public static string Categorize1Guid
        {
            get
            {
                return @"A8655EEE-10A1-4625-BAD7-3B83789E998A";
            }
        }

        public static string Categorize0Tool
        {
            get
            {
                return @"Categorize0Tool";
            }
        }

        public static string Categorize0Guid
        {
            get
            {
                return @"AB4CCB11-0B45-412e-9F5C-EE792FB91E70";
            }
        }

        public static string Categorize2Tool
        {
            get
            {
                return @"Categorize2Tool";
            }
        }

        public static string Categorize2Guid
        {
            get
            {
                return @"652E089A-4CF2-411d-B16B-3A92CA2967D0";
            }
        }        

        public static string TestComboTool
        {
            get
            {
                return @"TestComboTool";
            }
        }
        #endregion
    }
}
