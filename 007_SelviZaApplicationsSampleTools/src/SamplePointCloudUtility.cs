/*
 * Helper functions for point clouds. Field lookups match a field by both id and .NET type, and
 * their results feed the category status that UpdatePointCloud writes to the status bar.
 * UpdatePointCloud replaces the point cloud that a 3D scene controller shows. It then refreshes
 * the main frame's status text with the file name, units, category state and record count. The two
 * point probes run a small box query around a location and read one value from the first record
 * returned.
 */
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.PointCloudEngine;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;
using SelviZa.RenderingSample.Renderables.PointCloud;
using SelviZa.UISample.Controls.Progress;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace SelviZa.Applications.SampleTools
{
    public static class SamplePointCloudUtility
    {
        /// <summary>
        /// The id is wrapped in an Identifier and the .NET type is mapped through TypeInfoFactory,
        /// matching the Name.Id and Type.DotNetType parts that IndexOfField compares.
        /// </summary>
        public static FieldDescription NewCategoryFieldDescription(string id, Type type)
        {
            return new FieldDescription(new Identifier(id), TypeInfoFactory.GetTypeInfo(type), false);
        }

        public static bool HasField(IRProperties3D pointCloud, string id, Type type)
        {
            int fieldIndex = IndexOfField(pointCloud.PropertyType, id, type);
            if (fieldIndex != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This is a linear scan that returns the index of the first field whose .NET type equals
        /// type and whose id equals id exactly (case-sensitive), or -1 when none does. For fields
        /// [("A", short), ("B", short)], id "B" with short gives 1, while "B" with int gives -1.
        /// </summary>
        public static int IndexOfField(TypeInfo info, string id, System.Type type)
        {
            for (int fieldIndex = 0; fieldIndex < info.Fields.Count; fieldIndex++)
            {
                FieldDescription fieldType = info.Fields[fieldIndex];
                if (fieldType.Type.DotNetType.Equals(type))
                {
                    string name = fieldType.Name.Id;
                    if (name.Equals(id))
                        return fieldIndex;
                }
            }

            return -1;
        }

        public static bool HasMutableCategoryField(IRProperties3D pointCloud, string id, Type type)
        {
            // Mutable data model property container required to add category field.
            IRMutablePropertyContainer mutableObject = pointCloud as IRMutablePropertyContainer;
            // Both conditions must hold: an immutable cloud that has the field, or a mutable one
            // that lacks it, yields false.
            if (mutableObject == null || !HasField(pointCloud, id, type))
            {
                return false;
            }

            return true;
        }

        public static void UpdatePointCloud(IScene3DController scene3DController, IRProperties3D pointCloud)
        {
            // The previous source is closed before the new one is attached.
            scene3DController.ClosePointCloudSource();
            scene3DController.SetPointCloudSource(pointCloud);

            IScene3DMainFrameView view = scene3DController.Parent.View as IScene3DMainFrameView;
            // Only a main frame parent view gets the data model change handler and the status bar
            // refresh; with any other parent, swapping the source is the only effect.
            if (view != null)
            {
                view.SetDataModelChangeHandler();

                System.Windows.Forms.StatusStrip statusStrip = view.Statusbar;
                if (statusStrip != null)
                {
                    // Get filename
                    string filename = pointCloud.Location.ToString();
                    filename = filename.Substring(filename.LastIndexOf('/') + 1);

                    // Get intrinsic units.
                    UnitsInfo unitsInfo = UnitsInfoFactory.UnitsInfo(pointCloud);

                    bool hasCategoryField = HasField(pointCloud, AddCategoryTool.CategoryId, AddCategoryTool.CategoryType);
                    bool hasMutableCategoryField = SamplePointCloudUtility.HasMutableCategoryField(
                        pointCloud, AddCategoryTool.CategoryId, AddCategoryTool.CategoryType);

                    // Get number of point in point cloud
                    long recordCount = pointCloud.IntrinsicMetadata.GetLongByName(new Identifier("Standard.Metadata.RecordCount"), -1);

                    // One of three category texts is chosen: a mutable category field, a category
                    // field that is present but not mutable, or no category field. The mutable
                    // flag matters only when the field exists. A missing record count reaches this
                    // text as -1.
                    view.StatusbarMessage.Text = StringTable.StatusBarInfoFormat(filename,
                                                                                 unitsInfo.PluralName,
                                                                                 hasCategoryField ? (hasMutableCategoryField ? StringTable.HasMutableCategoryFormat()
                                                                                                                             : StringTable.HasCategoryFormat()
                                                                                                 )
                                                                                                  : StringTable.NoCategoryFormat(),
                                                                                 recordCount);

                    // Update makes the strip repaint its invalidated area now, not at the next
                    // paint message.
                    statusStrip.Update();
                }
            }
        }

        public static short GetIntensityAtPoint(IRProperties3D pointCloud, Point3D point)
        {
            // This 0 is returned when the query yields no record, and it is also passed as the
            // fallback to GetShortByName.
            short intensity = 0;

            // Create a simple query returning the intensity of a point contained within a defined search area.
            FilterBox filter = new FilterBox(ConversionUtilities.Box3DToNVBox3D(new Geometry.Box3D(point - Tolerances.Length,
                                                                                point + Tolerances.Length)));
            // The search box reaches from point minus Tolerances.Length to point plus
            // Tolerances.Length, so any stored point inside that cube around the probe can be the
            // hit.
            PointCloudQueryConstraint builder = new PointCloudQueryConstraint((IFilterBuilder)filter, 1L, -1L, -1D, false);
            List<FieldDescription> valueFields = new List<FieldDescription>();
            valueFields.Add(WellKnownFields.Location3DProperty);
            valueFields.Add(WellKnownFields.IntensityProperty);

            using (IRQuery query = PointCloudUtility.CreateQuery(pointCloud, (IFilterBuilder)builder, (IConstraintBuilder)builder, valueFields))
            {
                using (PropertyDataSource dataSource = new BasicNamedValuesPropertyDataSource(query, 10))
                {
                    // Only the first record is read. Returning here still disposes the data source
                    // and the query through the enclosing using blocks.
                    foreach (NVPrimitiveNamedValues data in dataSource)
                    {
                        return data.GetShortByName(new SelviZa.ApiFramework.Core.Identifier("PointCloudEngine.Property.Intensity"), intensity);
                    }
                }
            }

            return intensity;
        }

        /// <summary>
        /// Get the category at a given point.
        /// </summary>
        public static ApiEnum GetCategoryAtPoint(IRProperties3D pointCloud, FieldDescription categoryField, Point3D point)
        {
            // Category 0 is the result when the box around the point holds no record.
            ApiEnum category = new ApiEnum(0);

            // Create a simple query returning the category of a point contained within a defined search area.
            FilterBox filter = new FilterBox(ConversionUtilities.Box3DToNVBox3D(new Geometry.Box3D(point - Tolerances.Length,
                                                                                point + Tolerances.Length)));
            PointCloudQueryConstraint builder = new PointCloudQueryConstraint((IFilterBuilder)filter, 1L, -1L, -1D, false);
            List<FieldDescription> valueFields = new List<FieldDescription>();
            valueFields.Add(WellKnownFields.Location3DProperty);
            // The caller supplies the field, so any category field can be sampled, mutable or not.
            // The location field is requested alongside it, as in GetIntensityAtPoint.
            valueFields.Add(categoryField);

            using (IRQuery query = PointCloudUtility.CreateQuery(pointCloud, (IFilterBuilder)builder, (IConstraintBuilder)builder, valueFields))
            {
                using (PropertyDataSource dataSource = new BasicNamedValuesPropertyDataSource(query, 10))
                {
                    foreach (NVPrimitiveNamedValues data in dataSource)
                    {
                        // The value is looked up by the field's own name, with category passed as
                        // the fallback, and the result is cast to ApiEnum.
                        return (ApiEnum)data.GetValueByName(categoryField.Name, category);
                    }
                }
            }

            return category;
        }
    }
}
