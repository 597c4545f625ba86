using System;
using OpenTK.Graphics.OpenGL;
using SelviZa.LinearAlgebra;
using OpenTK.Graphics;
using EnableCap = OpenTK.Graphics.OpenGL.EnableCap;

namespace SelviZa.Toolkits.Rendering.OpenGL
{
    /// <summary>
    /// Stateless helpers for converting point arrays and setting fixed-function lighting state.
    /// </summary>
    public class DrawGraphicsHelper
    {
        private const int BLOCK_MAX_TRIPLE_SIZE = 3;

        /// <summary>
        /// Convert an array of points with three doubles per point to an array of points
        /// with three floats per point.This is usually needed for OpenGL calls.
        /// </summary>
        /// <param name="points">The array of points with three doubles per point.(x1,y1,z1,x2,y2,z2...)</param>
        /// <param name="pointCount">The number of points in the array</param>
        /// <returns>A new array with the points stored as floats</returns>
        public static float[] DoublePointsToFloatPoints(byte[] points, int pointCount)
        {
            // The array holds three floats per point, so 10 points give 30 floats.
            var floatPoints = new float[pointCount*BLOCK_MAX_TRIPLE_SIZE]; //3 for x,y,z;
            // This has no effect on the result, since a new float array is already zero-filled.
            Array.Clear(floatPoints, 0, floatPoints.Length);
            var doublePoint = new double[3];
            // Each point takes 24 bytes, which is three 8-byte doubles, so the source array must
            // hold at least pointCount times 24 bytes.
            int bufferSize = doublePoint.Length * sizeof(double);

            int bufferIndex = 0;
            int floatPointsIndex = 0;
            for (int i = 0; i < pointCount; i ++)
            {
                Buffer.BlockCopy(points, bufferIndex, doublePoint, 0, bufferSize);
                for(int j = 0;j < doublePoint.Length;j ++)
                {
                  floatPoints[floatPointsIndex] = (float) doublePoint[j];
                  floatPointsIndex++;
                }
                bufferIndex += bufferSize;
            }
            return floatPoints;
        }

        /// <summary>
        /// Convert an array of points with three doubles per point to an array of points
        /// with three floats per point.This is usually needed for OpenGL calls. Each point 
        /// has the centroid subtracted.
        /// </summary>
        /// <param name="points">The array of points with three doubles per point.(x1,y1,z1,x2,y2,z2...)</param>
        /// <param name="pointCount">The number of points in the array</param>
        /// <param name="centroid">The centroid of the points</param>
        /// <returns>A new array with the points stored as floats</returns>
        public static float[] DoublePointsToFloatPoints(byte[] points, int pointCount, Point3D centroid)
        {
            var floatPoints = new float[pointCount * BLOCK_MAX_TRIPLE_SIZE]; //3 for x,y,z;
            Array.Clear(floatPoints, 0, floatPoints.Length);
            var doublePoint = new double[3];
            var centroidPoint = new double[3] { centroid.X, centroid.Y, centroid.Z };
            int bufferSize = doublePoint.Length * sizeof(double);

            int bufferIndex = 0;
            int floatPointsIndex = 0;
            for (int i = 0; i < pointCount; i++)
            {
                Buffer.BlockCopy(points, bufferIndex, doublePoint, 0, bufferSize);
                for (int j = 0; j < doublePoint.Length; j++)
                {
                    floatPoints[floatPointsIndex] = (float)(doublePoint[j] - centroidPoint[j]);
                    floatPointsIndex++;
                }
                bufferIndex += bufferSize;
            }
            return floatPoints;
        }

        private static readonly float[] _Black = new float[] { 0.0f, 0.0f, 0.0f, 1.0f };
        private static readonly float[] _Grey = new float[] { 0.3f, 0.3f, 0.3f, 1.0f };

        /// <summary>
        /// Sets up unlit drawing with the colour array driving emission, so point colours show at
        /// full strength regardless of lights.
        /// </summary>
        public static void SetShadeStateRegular()
        {
            GL.Disable(EnableCap.Lighting);
            GL.Disable(EnableCap.Normalize);
            // A zero normal is harmless here because lighting is off.
            GL.Normal3(0f, 0f, 0f);
            GL.Enable(EnableCap.ColorMaterial);
            GL.ColorMaterial(MaterialFace.Front, ColorMaterialParameter.Emission);
        }

        /// <summary>
        /// Turns on lighting with the per-vertex colour feeding the ambient and diffuse terms,
        /// black emission, and a grey global ambient of 0.3.
        /// </summary>
        public static void SetShadeStateLighting()
        {
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Normalize);
            GL.Enable(EnableCap.ColorMaterial);
            GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.Emission, Color4.Black);
            GL.LightModel(LightModelParameter.LightModelAmbient, _Grey);
        }

        /// <summary>
        /// The order of entries must follow the numeric order of the encoding enum, because that
        /// value is used directly as the index.
        /// </summary>
        private static readonly int[] _GlPointType = new int[]
		                                           {
		                                               (int)All.Short,  // For Encoding == ALIGNED16
		                                               (int)All.Float,
		                                               (int)All.Double,
		                                               (int)All.Int
		                                           };
		
        public static int GetGlPointType(ProcessedBlockHeaderInfo.Types encoding)
        {
            // An encoding value outside 0 to 3 throws IndexOutOfRangeException.
            return _GlPointType[(int)encoding];
        }
    }
}
