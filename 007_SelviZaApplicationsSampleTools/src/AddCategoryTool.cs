using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Names the category field that the category tools add to a point cloud and filter on.
    /// </summary>
    public class AddCategoryTool
    {
        /// <summary>The id of the category field.</summary>
        public const string CategoryId = "SampleTools.Property.Category";

        /// <summary>The value type of the category field.</summary>
        public static Type CategoryType
        {
            get { return typeof(ApiEnum); }
        }
    }
}
