/*
 * Recolors the points of a point cloud in place. A caller-supplied IColorer is asked for a new
 * color for each point location, and a point keeps its stored color when the colorer declines.
 * ApplyColorerToField opens a mutating query over location and color and reads packed records in
 * batches. It hands each batch to ProcessOutputStripe and writes the resulting color-only records
 * back through the same running mutation. HasMutableColorField checks beforehand whether a
 * container allows that mutation, while CreateTransform and ConvertFieldBuffer separately apply an
 * OpenGL-style matrix to a buffer of packed points.
 */
using System;
using System.Collections.Generic;
using System.IO;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PrivateConverters;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.LinearAlgebra;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace CsUtility
{
    public class ColorMappingProcessor
    {
        /// <summary>
        /// ProcessOutputStripe writes the array out only when GetColor returns true and otherwise
        /// keeps the color read from the input. The same array instance is passed for every point
        /// of a batch, so its contents carry over between calls.
        /// </summary>
        public interface IColorer
        {
            bool GetColor(double[] point, byte[] color);
        }

        private static TypeInfo _ColorType;
        private static TypeInfo _ColorExtensionType;
        public static string ColorExtensionFieldTempName = "SelviZa.Cyclone.ColorExtension";
        public static string OriginalColorFieldTempName = "SelviZa.Cyclone.OriginalColor";
        /// <summary>
        /// Copy of the standard color field under the temporary name. ApplyColorerToField reads
        /// input color from it instead of the live color when asked to map from the original and
        /// the container has this field.
        /// </summary>
        public static FieldDescription OriginalColorFieldTemp = WellKnownFields.ColorProperty.RenameClone(OriginalColorFieldTempName);
        public static IDictionary<string, string> OriginalColorMap;
        
        /// <summary>
        /// Both shared types use the same named-values class but carry different single fields: the
        /// standard color, and a color clone renamed to the extension name. OriginalColorMap pairs
        /// the standard color property name with the temporary original-color name.
        /// </summary>
        static ColorMappingProcessor()
        {
            _ColorType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            _ColorType.AddField(WellKnownFields.ColorProperty);
            _ColorExtensionType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            _ColorExtensionType.AddField(WellKnownFields.ColorProperty.RenameClone(ColorExtensionFieldTempName));
            OriginalColorMap = new Dictionary<String, string>();
            OriginalColorMap.Add("PointCloudEngine.Property.Color", OriginalColorFieldTempName);
        }

        public static TypeInfo ColorTypeInfo
        {
            get {return _ColorType;}
        }

        public static TypeInfo ColorExtensionTypeInfo
        {
            get {return _ColorExtensionType;}
        }

        /// <summary>
        /// Returns true only when three checks pass in turn: the container's type lists the
        /// standard color field, the container is mutable, and a query over location and color is
        /// mutating and names color among its mutable targets. Any failed check returns false, and
        /// the using block disposes the query on every path.
        /// </summary>
        public static bool HasMutableColorField(IRPropertyContainer pc)
        {
            if (!pc.PropertyType.Fields.Contains(WellKnownFields.ColorProperty))
                return false;

            IRMutablePropertyContainer mpc = pc as IRMutablePropertyContainer;
            if (mpc == null)
                return false;

            FieldDescription[] requestedFields = new FieldDescription[] {WellKnownFields.Location3DProperty, WellKnownFields.ColorProperty};
            using (IRQuery q = PointCloudUtility.CreateQuery((IRProperties3D)pc, null, null, requestedFields))
            {
                IRMutatingQuery mq = q as IRMutatingQuery;
                if (mq == null)
                {
                    return false;
                }

                foreach (NVMutationTarget mt in mq.MutableFields)
                {
                    if (mt.Mutated.Equals(WellKnownFields.ColorProperty))
                        return true;
                }

            }
            return false;
        }

        public static bool ApplyColorerToField(IRPropertyContainer pc, IFilterBuilder filter, IColorer colorer, IProgressMonitorAdapter adapter, bool mapFromOriginal)
        {
            FieldDescription[] requestedFields = new FieldDescription[] {WellKnownFields.Location3DProperty, WellKnownFields.ColorProperty};
            // When mapping from the original, input color is read from the saved copy, while
            // output still goes to the standard color field set below.
            if (mapFromOriginal && pc.PropertyType.Fields.Contains(OriginalColorFieldTemp))
            {
                requestedFields[1] = OriginalColorFieldTemp;
            }

            // -1 is passed as the fallback value; progress is reported only when the count is
            // positive.
            long fileRecordCount = pc.IntrinsicMetadata.GetLongByName("Standard.Metadata.RecordCount", -1);

            using (IRQuery q = PointCloudUtility.CreateQuery((IRProperties3D)pc, filter, null, requestedFields))
            {
                IRMutatingQuery mq = q as IRMutatingQuery;
                if (mq == null)
                {
                    return false;
                }

                // Only color is written back, so each output record holds just the three color
                // bytes and no location.
                mq.SetMutatedPropertyFields(new FieldDescription[] { WellKnownFields.ColorProperty });

                // The input record type adds location then color, in the order requested.
                // ProcessOutputStripe parses each record as three doubles followed by three bytes.
                TypeInfo locCol = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
                locCol.AddField(requestedFields[0]);
                locCol.AddField(requestedFields[1]);
                PropertyStreamConverter psc = new PropertyStreamConverter(locCol);
                
                TypeInfo color = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
                color.AddField(WellKnownFields.ColorProperty);
                
                NVRunningMutation rm = mq.ExecuteMutating();
                try
                {
                    // Both buffers hold the same number of records, the converter's batch size;
                    // only their record widths differ.
                    int inputRecordSize = psc.SmallHeapStreamRecordCount;
                    int inputBytesize = psc.Type.GetBytePackingSize();
                    int outputBytesize = color.GetBytePackingSize();
                    byte[] inputBuffer = new byte[inputBytesize* inputRecordSize];
                    byte[] outputBuffer = new byte[outputBytesize * inputRecordSize];
                    int processedCount = 0;
                    NVCookieCount ncCount;
                    // A batch shorter than the buffer capacity ends the loop. When the total is an
                    // exact multiple of the batch size, one extra read returns zero records and
                    // stops it.
                    do
                    {
                        ncCount = rm.Mutator.Read(inputBuffer, 0, inputRecordSize);
                        if (ncCount.Count > 0)
                        {
                            processedCount += ncCount.Count;
                            ProcessOutputStripe(inputBuffer, outputBuffer, colorer, ncCount.Count);
                            rm.Mutator.Write(outputBuffer, 0, ncCount);
                            if (fileRecordCount > 0)
                            {
                                // Example: 5000 points processed out of a recorded 20000 reports
                                // 0.25.
                                adapter.SetFractionDone((float)((double)processedCount / fileRecordCount));
                            }   
                        }

                    } while (ncCount.Count == inputRecordSize);
                }
                finally
                {
                    // Mutator and monitor are disposed even if reading, the colorer or writing
                    // throws. On the normal path the method returns true even when no records were
                    // read.
                    rm.Mutator.Dispose();
                    rm.Monitor.Dispose();
                }
                return true;

            }

        }

        /// <summary>
        /// Parses count packed records from the input buffer and writes exactly count three-byte
        /// colors to the output buffer, matching one to one in order. The output buffer must hold
        /// at least 3 * count bytes.
        /// </summary>
        private static void ProcessOutputStripe(byte[] inputBuffer, byte[] outputBuffer, IColorer colorer, int count)
        {
            double[] pt = new double[3];
            byte[] newColor = new byte[3];
            byte[] s = new byte[3];
            using (BinaryReader br = new BinaryReader(new MemoryStream(inputBuffer)))
            {
                using (BinaryWriter bw = new BinaryWriter(new MemoryStream(outputBuffer)))
                {
                    for (int i = 0; i < count; i++)
                    {
                        // read point
                        pt[0] = br.ReadDouble();
                        pt[1] = br.ReadDouble();
                        pt[2] = br.ReadDouble();
                        // read color
                        s[0] = br.ReadByte();
                        s[1] = br.ReadByte();
                        s[2] = br.ReadByte();

                        // Falls back to the stored color when the colorer declines.
                        if (colorer.GetColor(pt, newColor))
                        {
                            WriteTo(bw, newColor);
                        }
                        else
                        {
                            WriteTo(bw, s);
                        }
                    }
                }
            }
        }

        private static void WriteTo(BinaryWriter bw, byte[] writeBuf)
        {
            bw.Write(writeBuf[0]);
            bw.Write(writeBuf[1]);
            bw.Write(writeBuf[2]);
        }

        // r is an OpenGL ModelView matrix (column-major)
        public static ITransform CreateTransform(double[] r)
        {
          // Rotation vectors come from indices 0,4,8 / 1,5,9 / 2,6,10, which are the rows of the
          // upper-left 3x3 block in column-major storage. Translation comes from indices 12 to 14,
          // scale is fixed at 1, and r needs at least 15 entries.
          Matrix3x3 m = new Matrix3x3(new Vector3D(r[0], r[4], r[8]), new Vector3D(r[1], r[5], r[9]), new Vector3D(r[2], r[6], r[10]));
          Transform t = new Transform(new Quaternion(m), new Vector3D(r[12], r[13], r[14]), 1.0);
          return t;
        }

        /// <summary>
        /// Transforms count points packed as three doubles (24 bytes each) in the first field
        /// buffer and replaces that entry with a new buffer at offset 0. Other entries are left as
        /// they are, and the same list object is returned, so the caller's list changes in place.
        /// Example: count 1000 allocates 24000 bytes.
        /// </summary>
        public static IList<FieldBuffer> ConvertFieldBuffer(IList<FieldBuffer> buffer, double[] glTransform, int count)
        {
          ITransform transform = CreateTransform(glTransform);
          double[] pt = new double[3];

          byte[] newBuffer = new byte[count * 24];
          using (BinaryReader br = new BinaryReader(new MemoryStream(buffer[0].Buffer)))
          {
            using (BinaryWriter bw = new BinaryWriter(new MemoryStream(newBuffer)))
            {
              for (int i = 0; i < count; i++)
              {
                // read point
                pt[0] = br.ReadDouble();
                pt[1] = br.ReadDouble();
                pt[2] = br.ReadDouble();
                // write point
                Point3D po = transform.ApplyTo(new Point3D(pt[0], pt[1], pt[2]));
                bw.Write(po.X);
                bw.Write(po.Y);
                bw.Write(po.Z);
              }
            }
          }
          FieldBuffer fb = new FieldBuffer(newBuffer, 0);
          buffer[0] = fb;

          return buffer;
        }
    }
}
