using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;

namespace SmallParts.Tests
{
    /// <summary>
    /// Packed scan records of a location and a grid index (row, column), as a cloud's property
    /// stream hands them on.
    /// </summary>
    internal static class ScanRecords
    {
        public static TypeInfo RecordType()
        {
            TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            type.AddField(WellKnownFields.Location3DProperty);
            type.AddField(WellKnownFields.GridIndex2DProperty);
            return type;
        }

        /// <summary>One record per (x, y, z, row, column) entry.</summary>
        public static byte[] Pack(TypeInfo type, IList<double[]> records)
        {
            int size = type.GetBytePackingSize();
            int location = type.GetBytePackingOffsetByName(WellKnownFields.Location3DProperty.Name);
            int gridIndex = type.GetBytePackingOffsetByName(WellKnownFields.GridIndex2DProperty.Name);
            var data = new byte[records.Count * size];
            for (int i = 0; i < records.Count; i++)
            {
                double[] r = records[i];
                for (int k = 0; k < 3; k++)
                    BitConverter.GetBytes(r[k]).CopyTo(data, i * size + location + 8 * k);
                BitConverter.GetBytes((int)r[3]).CopyTo(data, i * size + gridIndex);
                BitConverter.GetBytes((int)r[4]).CopyTo(data, i * size + gridIndex + 4);
            }
            return data;
        }
    }
}
