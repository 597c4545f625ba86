/*
 * Rewrites the location field of a block of record buffers with a 4x4 transform. The location must
 * be the first field and the first buffer. If there is nothing to change, TransformPoints returns
 * the input as it is. Otherwise it turns the location into three doubles per point, rotates and
 * translates them, and returns a new type whose first field is the double location property. The
 * other fields and buffers are kept in their order.
 */
using SelviZa.ApiFramework.Core;
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace CsUtility
{
    public class TypeBuffers
    {
        public TypeBuffers(TypeInfo type, IList<FieldBuffer> buffers)
        {
            Type = type;
            Buffers = buffers;
        }

        public TypeInfo Type { get; private set; }
        public IList<FieldBuffer> Buffers { get; private set; }
    }
    public class LocationTransfromer
    {

        public static TypeBuffers TransformPoints(TypeInfo type, IList<FieldBuffer> buffers,
            double[] transform, int recordCount)
        {
            // When there is no transform, or the first field's name matches this property name,
            // the buffers are passed through untouched.
            if (transform == null || type.Fields[0].Name.ToString().Equals("PointCloudEngine.Property.Location3D"))
                return new TypeBuffers(type, buffers);

            if (recordCount == 0)
                return new TypeBuffers(type, buffers);

            // Element (row i, column j) is read at index 4*j+i, so the identity has 1 at indices
            // 0, 5, 10 and 15 and 0 elsewhere. Only an exact match skips the work.
            bool isIdentity = true;
            for (int i = 0; isIdentity && i < 4; ++i)
            {
                for (int j = 0; isIdentity && j < 4; ++j)
                {
                    isIdentity = i == j ? transform[4 * j + i] == 1 : transform[4 * j + i] == 0;
                    if (!isIdentity)
                        break;
                }
            }
            if (isIdentity)
                return new TypeBuffers(type, buffers);

            // Only the location buffer is rebuilt; the other buffers are shared with the input.
            FieldBuffer first = TransformPoints(buffers[0], type.Fields[0], transform, recordCount);

            FieldBuffer[] newBuffers = new FieldBuffer[buffers.Count];
            newBuffers[0] = first;
            for (int i = 1; i < buffers.Count; i++)
                newBuffers[i] = buffers[i];

            // The new type lists the double location field first, because the converted buffer now
            // holds doubles whatever the input width was.
            TypeInfo info = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            info.AddField(RenderingWellKnownFields.Location3DGraphicsDoubleProperty);
            for (int i = 1; i < type.Fields.Count; i++)
                info.AddField(type.Fields[i]);

            return new TypeBuffers(info, newBuffers);
        }

        /// <summary>
        /// Widens every coordinate to a double, then applies the rotation and translation to the
        /// widened values.
        /// </summary>
        unsafe static FieldBuffer TransformPoints(FieldBuffer points, FieldDescription field, double[] transform, int pointCount)
        {
            TransformBuilder builder = new TransformBuilder();
            // The 3x3 part is built from indices 0/4/8, 1/5/9 and 2/6/10, and the translation from
            // 12, 13 and 14, following the same 4*j+i layout.
            Matrix3x3 matrix = new Matrix3x3(
                new Vector3D(transform[0], transform[4], transform[8]),
                new Vector3D(transform[1], transform[5], transform[9]),
                new Vector3D(transform[2], transform[6], transform[10]));
            builder.Apply(new Quaternion(matrix));
            builder.Apply(new Vector3D(transform[12], transform[13], transform[14]));
            ITransform myTransform = builder.GetTransform();

            // Three 8-byte doubles make 24 bytes per point, so 100 points need 2400 bytes.
            byte[] output = new byte[24 * pointCount];
            // Taking the address of element 0 needs non-empty arrays, which the zero-record check
            // guarantees for the output.
            fixed (byte* start = &points.Buffer[0], result = &output[0])
            {
                if (field.Equals(RenderingWellKnownFields.Location3DGraphicsDoubleProperty))
                {
                    Buffer.BlockCopy(points.Buffer, points.Start, output, 0, output.Length);
                }
                else if (field.Equals(RenderingWellKnownFields.Location3DGraphicsFloatProperty))
                {
                    byte* ip = start + points.Start;
                    // Each pass writes one 8-byte double and reads one 4-byte value, so one point
                    // takes three passes.
                    for (byte* now = result; now < result + output.Length; now += 8)
                    {
                        *(double*)now = *(float*)ip;
                        ip += 4;
                    }
                }
                else if (field.Equals(RenderingWellKnownFields.Location3DGraphicsIntProperty))
                {
                    byte* ip = start + points.Start;
                    for (byte* now = result; now < result + output.Length; now += 8)
                    {
                        *(double*)now = *(int*)ip;
                        ip += 4;
                    }
                }
                else if (field.Equals(RenderingWellKnownFields.Location3DGraphicsShortProperty))
                {
                    byte* ip = start + points.Start;
                    for (byte* now = result; now < result + output.Length; now += 8)
                    {
                        *(double*)now = *(short*)ip;
                        // Short coordinates advance the input by 2 bytes per value.
                        ip += 2;
                    }
                }
            }
            // The transform reads and writes the same array at offset 0.
            myTransform.TransformDouble(output, 0, output, 0, pointCount);
            return new FieldBuffer(output, 0);
        }
    }
}
