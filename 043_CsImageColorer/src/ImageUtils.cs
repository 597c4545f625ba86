/*
 * Static pixel helpers for interleaved 3- or 4-byte color buffers, with no shared state. They
 * cover HSV conversion, weighted color blending and distortion correction through a per-pixel
 * coordinate table. They also handle nearest-neighbour downscaling, sampling of a 2x2
 * neighbourhood, and copying GDI+ bitmaps or unmanaged memory into row-major RGB arrays.
 * BlendColors relies on Accumulate, RGB_to_HSV and HSV_to_RGB. C10Image uses CorrectDistortion,
 * AllocatePixelData and ScaleImage to build corrected and reduced image levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace CsImageColorer
{
    public class ImageUtils
    {
        /// <summary>
        /// BlendColors divides by this sum and returns black when it is 0. An empty list sums to 0.
        /// </summary>
        public static double Accumulate(IList<double> rWeights)
        {
            double weights = 0;
            foreach (double d in rWeights)
                weights += d;
            return weights;
        }

        /// <summary>
        /// Converts 8-bit RGB to HSV with every component in 0..1: the sextant hue is divided by 6.
        /// Pure blue (0,0,255) gives delta 1, hue 4/6 ≈ 0.667, saturation 1 and value 1.
        /// </summary>
        public static void RGB_to_HSV(byte RValue, byte GValue, byte BValue, out float HValue, out float SValue, out float VValue)
        {
            float min, max, delta;
            float R = RValue / 255.0f;
            float G = GValue / 255.0f;
            float B = BValue / 255.0f;

            max = Math.Max(R, Math.Max(G, B));
            min = Math.Min(R, Math.Min(G, B));
            delta = max - min;

            // Grays have all channels equal. They get hue and saturation 0, and value equal to the
            // shared channel.
            if (delta == 0)
            {
                HValue = 0.0f;
                SValue = 0.0f;
                VValue = min;
                return;
            }

            VValue = max;
            if (max != 0.0f)
                SValue = ((float)delta) / max;
            else
                SValue = 0.0f;

            if (SValue == 0.0f)
            {
                HValue = 0.0f;
            }
            else
            {
                HValue = 0.0f;
                if (R == max)
                    HValue = (G - B) / delta;
                else if (G == max)
                    HValue = 2.0f + (B - R) / delta;
                else if (B == max)
                    HValue = 4.0f + (R - G) / delta;

                HValue = HValue / 6.0f;
                // A red maximum with blue above green gives a negative sextant. For (255,0,128)
                // the hue is about -0.502/6 = -0.084, and adding 1 brings it to about 0.916.
                if (HValue < 0)
                    HValue = HValue + 1.0f;
            }
        }

        /// <summary>
        /// Expects f in 0..1 and rounds to the nearest step: 0.5 gives floor(128.0) = 128, and 1.0
        /// gives 255.
        /// </summary>
        public static byte float_to_byte(float f)
        {
            return (byte)Math.Floor(f * 255 + 0.5f);
        }

        /// <summary>
        /// Hue times 6 picks a sector i, and f is the position inside it. p, q and t are the low,
        /// falling and rising channel levels. Hue 0.5 with S 1 and V 1 gives sector 3, f 0, p 0 and
        /// q 1, so the result is (0,255,255).
        /// </summary>
        public static void HSV_to_RGB(float HValue, float SValue, float VValue, out byte RValue, out byte GValue, out byte BValue)
        {
            if (SValue == 0.0f)
            {
                RValue = float_to_byte(VValue);
                GValue = float_to_byte(VValue);
                BValue = float_to_byte(VValue);
                return;
            }

            // Hue 1.0 is the same angle as 0.0. Wrapping it keeps i at most 5.
            if (HValue == 1.0f)
                HValue = 0.0f;

            HValue = HValue * 6.0f;
            int i = (int)Math.Floor(HValue);
            float f = HValue - i;
            float p = VValue * (1.0f - SValue);
            float q = VValue * (1.0f - SValue * f);
            float t = VValue * (1.0f - SValue * (1.0f - f));

            switch (i)
            {
                case 0:
                    RValue = float_to_byte(VValue);
                    GValue = float_to_byte(t);
                    BValue = float_to_byte(p);
                    break;
                case 1:
                    RValue = float_to_byte(q);
                    GValue = float_to_byte(VValue);
                    BValue = float_to_byte(p);
                    break;
                case 2:
                    RValue = float_to_byte(p);
                    GValue = float_to_byte(VValue);
                    BValue = float_to_byte(t);
                    break;
                case 3:
                    RValue = float_to_byte(p);
                    GValue = float_to_byte(q);
                    BValue = float_to_byte(VValue);
                    break;
                case 4:
                    RValue = float_to_byte(t);
                    GValue = float_to_byte(p);
                    BValue = float_to_byte(VValue);
                    break;
                case 5:
                    RValue = float_to_byte(VValue);
                    GValue = float_to_byte(p);
                    BValue = float_to_byte(q);
                    break;
                // A hue below 0 or above 1 gives a sector outside 0..5 and yields black.
                default:
                    RValue = 0;
                    GValue = 0;
                    BValue = 0;
                    break;
            }
        }
        /// <summary>
        /// Blend the pixel values based on the weight
        /// </summary>
        /// <param name="rWeights"></param>
        /// <param name="rRgbVector"></param>
        /// <returns></returns>
        public static byte[] BlendColors(IList<double> rWeights, IList<byte[]> rRgbVector)
        {
            // Normalizes the weights and averages each color's saturation and value in HSV and its
            // channels in RGB. It then pairs the hue of the averaged RGB, truncated to bytes, with
            // the averaged saturation and value. Equal weights on red and blue average to
            // (127,0,127) with hue about 0.833, and S and V stay 1, so the result is (255,0,255).
            // rRgbVector needs an entry for each weight.
            byte[] newRgb = new byte[3];

            if (rWeights.Count == 0)
                return newRgb;

            if (rWeights.Count == 1)
            {
                // The single color is returned as the same array instance, not a copy, unless it
                // is all zero.
                newRgb = rRgbVector[0];
            }
            else
            {
                double total = Accumulate(rWeights);
                // A zero weight sum returns 0,0,0 before the substitution below.
                if (total == 0)
                    return newRgb;
                float[] finalhsv = new float[3];
                float[] finalrgb = new float[3];
                for (int index = 0; index < rWeights.Count; index++)
                {
                    double weight = rWeights[index] / total;
                    byte[] color = rRgbVector[index];

                    float[] hsv = new float[3];
                    RGB_to_HSV(color[0], color[1], color[2], out hsv[0], out hsv[1], out hsv[2]);
                    finalhsv[1] += hsv[1] * (float)weight;
                    finalhsv[2] += hsv[2] * (float)weight;
                    finalrgb[0] += color[0] * (float)weight;
                    finalrgb[1] += color[1] * (float)weight;
                    finalrgb[2] += color[2] * (float)weight;
                }
                float[] hsv_finalrgb = new float[3];
                RGB_to_HSV((byte)finalrgb[0], (byte)finalrgb[1], (byte)finalrgb[2], out hsv_finalrgb[0], out hsv_finalrgb[1], out hsv_finalrgb[2]);
                HSV_to_RGB(hsv_finalrgb[0], finalhsv[1], finalhsv[2], out newRgb[0], out newRgb[1], out newRgb[2]);
            }

            // A blended black becomes 1,1,1. Only the early returns for no weights or a zero total
            // produce 0,0,0.
            if (newRgb[0] == 0 && newRgb[1] == 0 && newRgb[2] == 0)
            {
                newRgb = new byte[] { 1, 1, 1 };
            }

            return newRgb;
        }

        /// <summary>
        /// Ensures that a value lies between lower and upper limits
        /// </summary>
        /// <param name="rValue">value</param>
        /// <param name="minValue">minimum value</param>
        /// <param name="maxValue">maximum value</param>
        /// <returns>Between min and max</returns>
        public static double EnsureValueBetweenLimits( double rValue, double minValue, double maxValue)
        {
            // NaN fails both comparisons and comes back unchanged.
            if (rValue < minValue)
            {
                rValue = minValue;
            }
            else if (rValue > maxValue)
            {
                rValue = maxValue;
            }
            return rValue;
        }

        /// <summary>
        /// Weights a point by its larger offset from the centre of the unit square. The weight is 1
        /// at (0.5, 0.5) and falls linearly to 0 on any edge; clamping keeps points outside at 0.
        /// For u 0.75 and v 0.6 the offsets are 0.25 and 0.1, giving 1 - 2*0.25 = 0.5.
        /// </summary>
        public static double GetWeight(float u, float v)
        {
            u = (float)Math.Abs(EnsureValueBetweenLimits(u, 0, 1) - 0.5f);
            v = (float)Math.Abs(EnsureValueBetweenLimits(v, 0, 1) - 0.5f);
            return 1.0 - 2.0 * (u > v ? u : v);
        }

        private static void SetZero(byte[] pColor, int index, int size)
        {
            // The alpha byte is cleared only when size is 4.
            pColor[index]   = pColor[index + 1] =pColor[index + 2] = 0;
            if (size == 4)
                pColor[index + 3] = 0;
        }

        public static void CopyColor(byte[] pDst, int dstIndex, byte[] pSrc, int srcIndex)
        {
            // Always copies 3 bytes, so a fourth channel is left untouched in 4-byte buffers.
            Array.Copy(pSrc, srcIndex, pDst, dstIndex, 3);
        }

        /// <summary>
        /// For each output pixel, reads a source (column, row) pair of Int16 values from
        /// pDistortedCoords and copies that source pixel. Sources outside the image give a zeroed
        /// pixel. pCorrected must already hold rows*columns*bytesPerPixel bytes. Only FormatRgba
        /// switches to 4 bytes per pixel.
        /// </summary>
        public static void CorrectDistortion(byte[] pDistorted, ref byte[] pCorrected, int rows, int columns, double scale, Int16[] pDistortedCoords, Colorformat format)
        {
            int bytesPerPixel = 3;
            if (format == Colorformat.FormatRgba)
                bytesPerPixel = 4; 

            if (scale == 1.0)
            {
                // At scale 1 the table holds one pair per output pixel in row-major order. Pair k
                // sits at indices 2k and 2k+1.
                for (int row = 0; row < rows; ++row)
                {
                    for (int col = 0; col < columns; ++col)
                    {

                        Int16[] dst = { pDistortedCoords[(row * columns + col) * 2], pDistortedCoords[(row * columns + col) * 2 + 1] };
                        Int16 columnIndex = dst[0];
                        Int16 rowIndex = dst[1];

                        int i = (row * columns + col) * bytesPerPixel;
                        // j is used only after the range check confirms the source lies inside the
                        // image.
                        int j = (rowIndex * columns + columnIndex) * bytesPerPixel;

                        if (columnIndex < 0 || columnIndex >= columns || rowIndex < 0 || rowIndex >= rows)
                        {
                            SetZero(pCorrected, i, bytesPerPixel);
                        }
                        else
                        {
                            System.Array.Copy(pDistorted, j, pCorrected, i, bytesPerPixel);
                        }
                    }
                }
            }
            else
            {
                // At other scales each table row holds columns/scale pairs. Output pixel (row,
                // col) reads the pair at (row/scale, col/scale), truncated, and multiplies it by
                // scale. With 960 columns and scale 0.5, table rows are 1920 wide, and pixel (10,
                // 20) reads pair (20, 40). A stored column of 1001 then becomes 500.
                Int32 offset = (int)(columns / scale);
                for (int row = 0; row < rows; ++row)
                {
                    int scaled_row = (int)(row / scale);
                    for (int col = 0; col < columns; ++col)
                    {
                        int scaled_col = (int)(col / scale);

                        Int16[] dst = { pDistortedCoords[(scaled_row * offset + scaled_col) * 2], pDistortedCoords[(scaled_row * offset + scaled_col) * 2 + 1] };

                        int columnIndex = (int)(dst[0] * scale);
                        int rowIndex = (int)(dst[1] * scale);

                        int i = (row * columns + col) * bytesPerPixel;
                        int j = (rowIndex * columns + columnIndex) * bytesPerPixel;

                        if (columnIndex < 0 || columnIndex >= columns || rowIndex < 0 || rowIndex >= rows)
                        {
                            SetZero(pCorrected, i, bytesPerPixel);
                        }
                        else
                        {
                            Array.Copy(pDistorted, j, pCorrected, i, bytesPerPixel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allocates the pixel buffer for the given number of pixels and color format.
        /// </summary>
        /// <param name="count"></param>
        /// <param name="colorformat"></param>
        /// <returns></returns>
        public static byte[] AllocatePixelData(int count, Colorformat colorformat)
        {
            // Returns 4, 3 or 1 zeroed bytes per pixel for RGBA, RGB and black-and-white, and null
            // for any other format.
            switch(colorformat)
            {
                case Colorformat.FormatRgba:
                    return new byte[count * 4];
                case Colorformat.FormatRgb:
                    return new byte[count * 3];
                case Colorformat.FormatBw:
                    return new byte[count * 1];
                default:
                    return null;
            }
        }

        /// <summary>
        /// Copies a bitmap into a packed row-major R,G,B array. Format24bppRgb stores each pixel as
        /// B,G,R bytes, so the loop reverses them. Each source row starts Stride bytes after the
        /// previous one, which skips row padding.
        /// </summary>
        public unsafe static byte[] GetPixelData(Bitmap image)
        {
            byte[] pix = new byte[image.Width * image.Height * 3];
            System.Drawing.Imaging.BitmapData bmd = image.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            byte* rgbByte = (byte*)bmd.Scan0.ToPointer();

            int index = 0;
            for (int i = 0; i < bmd.Height; ++i)
            {
                byte* rgbPtr = rgbByte;
                for (int j = 0; j < bmd.Width; ++j)
                {
                    pix[index++] = *(rgbPtr + 2);
                    pix[index++] = *(rgbPtr + 1);
                    pix[index++] = *(rgbPtr + 0);
                    rgbPtr += 3;
                }
                rgbByte += bmd.Stride;
            }
            image.UnlockBits(bmd);
            return pix;
        }

        /// <summary>
        /// Mirrors a 3-byte-per-pixel image vertically: output row r is input row height-1-r. With
        /// height 4, input row 1 becomes output row 2.
        /// </summary>
        public static byte[] Flipdata(byte[] dataIn, int width, int height)
        {
            byte[] pixelToBeFlipped = new byte[dataIn.Length];
            for (int row = 0; row < height; ++row)
            {
                Array.Copy(dataIn, (height - 1 - row) * width * 3, pixelToBeFlipped, row * width * 3, 3 * width);
            }
            return pixelToBeFlipped;
        }

        /// <summary>
        /// Copies Width*Height*3 bytes from unmanaged memory in their existing order. The memory
        /// must hold at least that many bytes.
        /// </summary>
        public unsafe static byte[] PtrtoArray(IntPtr ImageData, int Width,int Height)
        {
            byte[] flipImage = new byte[Width*Height*3];
            byte* imagePtr = (byte*)(void *)ImageData;
            for (int i = 0; i < Width*Height*3; ++i)
            {
                flipImage[i] = imagePtr[i];
            }
            return flipImage;
        }

        /// <summary>
        /// Samples the 2x2 block whose top-left pixel is (int)x, (int)y. k1 is that pixel, k2 the
        /// one below, k3 the one to its right and k4 the diagonal. A block reaching past the last
        /// row or column returns a zeroed pixel. The four weights sum to 1; at fractions of 0.5
        /// each weight is 0.25. Channels are truncated to bytes.
        /// </summary>
        public static byte[] LinearInterp(byte[] pDistorted, int xsz, int ysz, double x, double y, int format)
        {
            int bytesPerPixel = (format ==(int)Colorformat.FormatRgb) ? 3 : 4;
            int x1 = (int)x;
            int y1 = (int)y;
            if (x1 < 0 || x1 >= xsz - 1 || y1 < 0 || y1 >= ysz - 1)
            {
                return new byte[bytesPerPixel];
            }
            double x2 = x - x1;
            double y2 = y - y1;
            double a1 = 0.25 * ((1 - x2) + (1 - y2));
            double a2 = 0.25 * ((1 - x2) + (    y2));
            double a3 = 0.25 * ((    x2) + (1 - y2));
            double a4 = 0.25 * ((    x2) + (    y2));
            int k1 = bytesPerPixel * (y1 * xsz + x1);
            int k2 = k1 + bytesPerPixel * xsz;
            int k3 = k1 + bytesPerPixel;
            int k4 = k2 + bytesPerPixel;
            byte v1, v2, v3, v4;
            byte[] ret = new byte[bytesPerPixel];
            for (int i = 0; i < bytesPerPixel; ++i)
            {
                v1 = pDistorted[k1 + i];
                v2 = pDistorted[k2 + i];
                v3 = pDistorted[k3 + i];
                v4 = pDistorted[k4 + i];
                ret[i] = (byte)(a1 * v1 + a2 * v2 + a3 * v3 + a4 * v4);
            }
            return ret;
        }


        /// <summary>
        /// Nearest-neighbour resize using integer division. When halving a 1000 x 800 image to 500
        /// x 400, output row 3 and column 5 come from source row 3*800/400 = 6 and column
        /// 5*1000/500 = 10. Offsets step by numberByte, but CopyColor moves three bytes per pixel.
        /// </summary>
        public static byte[] ScaleImage(byte[] pSrcData, int srcWidth, int srcHeight, int dstWidth, int dstHeight, int numberByte)
        {
            byte[] pDstData = new byte[dstWidth * dstHeight * numberByte];

            for (int i = 0; i < dstHeight; i++)
            {
                int srcRow = i * srcHeight / dstHeight;

                if (srcRow < 0)
                    srcRow = 0;
                else if (srcRow >= srcHeight)
                    srcRow = srcHeight - 1;

                for (int j = 0; j < dstWidth; j++)
                {
                    int srcCol = j * srcWidth / dstWidth;

                    CopyColor(pDstData, (i * dstWidth  + j) * numberByte, pSrcData, (srcRow * srcWidth + srcCol) * numberByte);
                }
            }
           return pDstData;
        }
    }
}
