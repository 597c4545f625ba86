using System;
using OpenTK.Graphics.OpenGL;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace CsUtility
{
    /// <summary>
    /// A sequence of "runs" used for rendering lists of vertices.  Each run consists of
    /// <list type="bullet">
    /// <listheader>
    /// <description>
    /// data arrays for each run
    /// </description>
    /// </listheader>
    /// <item>List of positions</item>
    /// <item>List of colors</item>
    /// <item>List of normals</item>
    /// <item>Size of the default point</item>
    /// </list>
    /// Runs are made up of segments, which just keep track of the portions of the list of
    /// points that belong to that run.
    /// </summary>
    public class RunBuilder
    {
        public struct RunSegment
        {
            public readonly int Start;
            public readonly int Length;

            public RunSegment(int start, int length)
            {
                this.Start = start;
                this.Length = length;
            }
        }

        private readonly byte[] _PointBytes;
        private readonly byte[] _ColorBytes;
        private readonly byte[] _NormalBytes;
        private readonly Point3D _Centroid;
        private readonly float _NormalLength;
        private readonly OpacityLut _OpacityLut;
        private readonly bool _ForceGl11;
        private readonly int _ColorSizeInBytes = 4;

        public RunBuilder(
            byte[] pointBytes,
            byte[] colorBytes,
            byte[] normalBytes,
            Point3D centroid,
            float normalLength,
            OpacityLut opacityLut,
            bool forceGl11)
        {
            _PointBytes = pointBytes;
            _ColorBytes = colorBytes;
            _NormalBytes = normalBytes;
            _Centroid = centroid;
            _NormalLength = normalLength;
            _OpacityLut = opacityLut;
            _ForceGl11 = forceGl11;
        }

        /// <summary>
        /// Construct an IRun based on the bytes, based on the data being passed in.
        /// </summary>
        public IRun Build(Tag tag, List<RunSegment> segments)
        {
            bool hasNormals = tag.HasNormals;
            bool useNormals = tag.ShowNormals;
            bool isHidden = tag.IsHidden;
            int length = 0;
            foreach (RunSegment segment in segments)
            {
                length += segment.Length;
            }
            // When normals are shown, the array is doubled. The first half holds the positions and
            // the second half holds each position moved along its normal.
            float[] pts = (!useNormals) ? new float[3 * length] : new float[2 * 3 * length];
            int runPos = 0;
            foreach (RunSegment segment in segments)
            {
                SetPoints(_PointBytes, segment.Start, pts, runPos, segment.Length, _Centroid);
                runPos += segment.Length;
            }
            float[] norms = null;
            if (hasNormals)
            {
                norms = new float[3 * length];
                runPos = 0;
                foreach (RunSegment segment in segments)
                {
                    SetNormals(_NormalBytes, segment.Start, norms, runPos, segment.Length);
                    runPos += segment.Length;
                }
                if (useNormals)
                {
                    // The end point of each normal is the point plus _NormalLength times its unit
                    // normal. For example, x=1, nx=0.5, length 2 gives 2.
                    for (int i = 0; i < 3 * length; i++)
                    {
                        // This needs hasNormals. If showNormals is set without normals, the second
                        // half of pts stays zero.
                        pts[3 * length + i] = pts[i] + _NormalLength * norms[i];
                    }
                }
            }
            byte[] clrs = new byte[length * _ColorSizeInBytes];
            runPos = 0;
            foreach (RunSegment segment in segments)
            {
                SetColors(_ColorBytes, segment.Start, clrs, runPos, segment.Length);
                runPos += segment.Length;
            }
            // Immediate mode (GL 1.1) is forced on request. Otherwise the buffer-object path is
            // used.
            if (_ForceGl11)
                return new RunImmediateMode(length, tag.PointSize, hasNormals, useNormals, isHidden, pts, norms, clrs, _OpacityLut);
            else
                return new RunVbo(length, tag.PointSize, hasNormals, useNormals, isHidden, pts, norms, clrs, _OpacityLut);
        }

        private static void SetNormals(byte[] src, int srcStart, float[] dst, int dstStart, int count)
        {
            for (int i = 0; i < 3 * count; i++)
            {
                // Each normal component is a signed byte, scaled to the range -1..1. For example,
                // 127 becomes 1.0, -64 becomes about -0.504, and -128 becomes about -1.008.
                dst[3 * dstStart + i] = Unscale(unchecked((sbyte)src[3 * srcStart + i]));
            }
        }

        /// <summary>
        /// Assumes src is a sequence of bytes containers 1-byte R,G,B,A values
        /// </summary>
        private void SetColors(byte[] src, int srcStart, byte[] dst, int dstStart, int count)
        {
            // Four bytes per point, copied as one block for each segment.
            Buffer.BlockCopy(src, srcStart * _ColorSizeInBytes, dst, dstStart * _ColorSizeInBytes, count*_ColorSizeInBytes);
        }

        protected static float Unscale(sbyte p)
        {
            return (p / 127f);
        }

        private static void SetPoints(
            byte[] src, int srcStart, 
            float[] dst, int dstStart, int count, 
            Point3D centroid)
        {
            double[] temp = new double[3];
            for (int i = 0; i < count; i++)
            {
                // Each point is three consecutive doubles, 24 bytes. Point k starts at byte k*24.
                Buffer.BlockCopy(
                    src,
                    (srcStart + i) * 3 * sizeof(double),
                    temp,
                    0,
                    3 * sizeof(double));
                // Apparently, in order to get any visual presence with immediate mode rendering,
                // you have to bring the coordinates fairly near the actual origin.
                // There may be flaws in our implementation (such as incorrect projection matrices)
                // that may be causing this.  However, this approach works, and is helpful for
                // visualizing the location of the area being studied
                temp[0] -= centroid.X;
                temp[1] -= centroid.Y;
                temp[2] -= centroid.Z;
                int offset = 3 * (dstStart + i);

                // Subtracting the centroid before narrowing to float keeps precision. Large
                // absolute coordinates would lose detail in single precision.
                dst[offset + 0] = (float)temp[0];
                dst[offset + 1] = (float)temp[1];
                dst[offset + 2] = (float)temp[2];
            }
        }
    }
}
