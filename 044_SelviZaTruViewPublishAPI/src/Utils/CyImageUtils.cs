/*
 * Writes raw pixel buffers or GDI+ bitmaps to image files through System.Drawing, and copies
 * bitmap pixels out into a byte array. For raw buffers, ImageWrite pins a managed array and passes
 * the pointer to ImageWrite0Unsafe. That method builds a Bitmap whose format comes from the bit
 * count, copies the bytes into its locked memory, optionally flips it vertically, then picks an
 * encoder from the file extension's MIME type and saves. WriteBitmap uses the same encoder lookup
 * for a Bitmap already in memory. Unsupported extensions and bit counts throw
 * NotSupportedException.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SelviZa.LinearAlgebra;

namespace SelviZa.TruViewPublish.API.Utils
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CyImageUtils
    {

        /// <summary>
        /// Entry point for managed arrays; ImageWrite0 pins the array, and failures inside the GDI+
        /// calls surface as exceptions.
        /// </summary>
        public static bool ImageWrite(string fileName, byte[] pBitmapBits, int width, int height, int bitCount, bool reverseScanOrder, int quality)
        {
            return ImageWrite0(fileName, pBitmapBits, width, height, bitCount, reverseScanOrder, quality); ;
        }

        public static unsafe bool ImageWriteUnsafe(string fileName, byte* pBitmapBits, int width, int height, int bitCount, bool reverseScanOrder, int quality)
        {
            return ImageWrite0Unsafe(fileName, pBitmapBits, width, height, bitCount, reverseScanOrder, quality);
        }

        /// <summary>
        /// The source must already use the Bitmap's row layout, since the copy covers height *
        /// stride bytes with no per-row adjustment. GDI+ pads each row to a four-byte boundary, so
        /// width 10 at 24 bits gives 30 bytes padded to a stride of 32, and the buffer needs 32 *
        /// height bytes.
        /// </summary>
        public static unsafe bool ImageWrite0Unsafe(string fileName, byte* pPixelData, int width, int height, int srcBitCount, bool reverseScanOrder, int quality)
        {
            PixelFormat format = GetPixelFormat(srcBitCount);
            // Any srcBitCount other than 1 or 24 throws before a bitmap is created; the using
            // block disposes the bitmap after saving.
            using (Bitmap bitmap = new Bitmap(width, height, format))

            {

                // Locking in the bitmap's own format exposes its memory without conversion, with
                // Scan0 as the first row.
                BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                    ImageLockMode.ReadWrite, format);

                // Get the address of the first line.
                int stride = bitmapData.Stride;
                IntPtr ptr = bitmapData.Scan0;


                // Copy the RGB values back to the bitmap
                byte* pDest = (byte*)ptr.ToPointer();
                // Byte-for-byte copy, row padding included.
                for (int ii = 0, iiCount = bitmap.Height * stride; ii < iiCount; ++ii)
                {
                    *pDest++ = *pPixelData++;
                }

                // Unlock the bits.
                bitmap.UnlockBits(bitmapData);
                // Rotate180FlipX is a vertical flip, which turns bottom-up rows into top-down
                // order; it runs after UnlockBits, so the copied bytes are already committed to
                // the bitmap.
                if (reverseScanOrder)
                {
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                }

                // for .jpeg and .jpg files, we'll specify the quality here
                EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

                // map each of our output formats to its corresponding codec    
                string extension = Path.GetExtension(fileName);
                // The codec depends on the extension alone, so "out.PNG" is saved as PNG whatever
                // the bit count; an unsupported extension throws here.
                ImageCodecInfo encoderInfo = CyImageUtils.GetEncoderInfo(GetCodecStringByExtension(extension));

                // add the quality parameter to our list of encoder parameters (for .jpegs only)
                EncoderParameters parameters = new EncoderParameters(1);
                // The quality value is passed to whichever codec was chosen.
                parameters.Param[0] = encoderParam;

                // write the new image
                bitmap.Save(fileName, encoderInfo, parameters);
            }
            return true;
        }


        unsafe private static bool ImageWrite0(string fileName, byte[] pixelData, int width, int height, int srcBitCount, bool reverseScanOrder, int quality)
        {

            // Pinning keeps the garbage collector from moving the array while ImageWrite0Unsafe
            // reads through the pointer.
            fixed (byte* pPixelData = pixelData)
            {
                CyImageUtils.ImageWrite0Unsafe(fileName, pPixelData, width, height, srcBitCount, reverseScanOrder, quality);
            }
            return true;
        }

        /// <summary>
        /// Saves an existing Bitmap using the encoder chosen by extension, flipping rows first when
        /// bFlipVert is set. It returns false only when no installed encoder matches the MIME type;
        /// an unsupported extension throws instead.
        /// </summary>
        public static bool WriteBitmap(string fileName, Bitmap bitmap, bool bFlipVert)
        {
            Bitmap writeBitmap = bitmap;
            if (bFlipVert)
            {
                // Flips a clone so that the caller's bitmap is left unchanged. The clone is
                // disposed before this method returns.
                writeBitmap = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), bitmap.PixelFormat);
                writeBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            }

            // for .jpeg and .jpg files, we'll specify the quality here
            // for other standard .Net file types, use EncoderParameter(encoder, -1) as shown in ImageCodecInfo for other standard .Net file types
            EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (short)-1);

            // map each of our output formats to its corresponding codec    
            string extension = Path.GetExtension(fileName);
            ImageCodecInfo encoderInfo = CyImageUtils.GetEncoderInfo(GetCodecStringByExtension(extension));
            // The clone is disposed on this early exit too, and only when it is a clone, so the
            // caller's bitmap is never disposed here.
            if (encoderInfo == null)
            {
                if (bFlipVert) writeBitmap.Dispose();
                return false;
            }

            // add the quality parameter to our list of encoder parameters (for .jpegs only)
            EncoderParameters parameters = new EncoderParameters(1);
            parameters.Param[0] = encoderParam;

            // write the new image
            writeBitmap.Save(fileName, encoderInfo, null);
            if (bFlipVert) writeBitmap.Dispose();

            return true;
        }

        /// <summary>
        /// Copies pixel rows into result, stride bytes per row with padding included, so result
        /// must hold at least height * stride bytes; a 10x3 24-bit image needs 3 * 32 = 96.
        /// </summary>
        unsafe public static void CopyBitmapData(Byte[] result, Bitmap bitmap)
        {
            // Locking in the bitmap's own PixelFormat keeps the bytes in their stored layout.
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmapData.Stride;
            IntPtr ptr = bitmapData.Scan0;

            fixed (byte* pResult = result)
            {
                byte* pDest = pResult;
                byte* pSrc = (byte*)ptr.ToPointer();

                // Copy the bitmap bytes to the result
                for (int y = 0; y < bitmap.Height; ++y)
                {
                    if (stride > 0)
                    {
                        for (int xByte = 0; xByte < stride; ++xByte)
                        {
                            *pDest++ = *pSrc++;
                        }
                    }
                    else
                    {
                        for (int xByte = 0; xByte < stride; ++xByte)
                        {
                            *pDest-- = *pSrc--;
                        }
                    }
                }
            }
            // Unlock the bits.
            bitmap.UnlockBits(bitmapData);
        }
        /// <summary>
        /// Comparison ignores case, so ".JPG" and ".jpeg" both give image/jpeg. Path.GetExtension
        /// keeps the leading dot, which these literals include, and a name with no extension
        /// matches none and throws.
        /// </summary>
        private static string GetCodecStringByExtension(string extension)
        {
            if (string.Compare(extension, ".jpg", true) == 0 ||
                string.Compare(extension, ".jpeg", true) == 0)
            {
                return "image/jpeg";
            }
            if (string.Compare(extension, ".bmp", true) == 0)
            {
                return "image/bmp";
            }
            if (string.Compare(extension, ".gif", true) == 0)
            {
                return "image/gif";
            }
            if (string.Compare(extension, ".tif", true) == 0 ||
                string.Compare(extension, ".tiff", true) == 0)
            {
                return "image/tiff";
            }
            if (string.Compare(extension, ".png", true) == 0)
            {
                return "image/png";
            }
            throw new NotSupportedException("CyImageUtils.GetCodecInfoByExtension() gets unsupported extension");
        }

        /// <summary>
        /// Searches the installed GDI+ encoders for an exact MIME match and returns null if none is
        /// found.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {

            // return the image codec with the given mime type
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int jj = 0, jjCount = encoders.Length; jj < jjCount; ++jj)
            {
                if (encoders[jj].MimeType == mimeType)
                {
                    return encoders[jj];
                }
            }
            return null;
        }

        /// <summary>
        /// Used by ImageWrite0Unsafe and maps only 24-bit RGB and 1-bit indexed.
        /// </summary>
        private static PixelFormat GetPixelFormat(int nBitCount)
        {
            if (nBitCount == 24)
            {
                return System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            }
            if (nBitCount == 1)
            {
                return System.Drawing.Imaging.PixelFormat.Format1bppIndexed;
            }
            throw new System.NotSupportedException("CyImageUtils.GetPixelFormat() only supports 1 and 24 bit query");
        }

        /// <summary>
        /// Also maps 32 bits, choosing Format32bppArgb when rgba is true, so the fourth byte is
        /// alpha, and Format32bppRgb otherwise.
        /// </summary>
        private static PixelFormat GetPixelFormat(int nBitCount, bool rgba)
        {
            if (nBitCount == 24)
            {
                return PixelFormat.Format24bppRgb;

            }
            if (nBitCount == 32)
            {
                if (!rgba)
                {
                    return System.Drawing.Imaging.PixelFormat.Format32bppRgb;
                }
                else
                {
                    return System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                }
            }

            if (nBitCount == 1)
            {
                return System.Drawing.Imaging.PixelFormat.Format1bppIndexed;
            }
            throw new System.NotSupportedException("CyImageUtils.GetPixelFormat() only supports 1 and 24 bit query");
        }



        /// <summary>
        /// Reverse mapping that covers more formats and reports all three 32-bit variants as 32;
        /// any other format throws.
        /// </summary>
        private static int GetBitCount(PixelFormat format)
        {
            if (format == System.Drawing.Imaging.PixelFormat.Format24bppRgb)
            {
                return 24;
            }
            if (format == System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
            {
                return 1;
            }
            if (format == System.Drawing.Imaging.PixelFormat.Format32bppArgb
                || format == System.Drawing.Imaging.PixelFormat.Format32bppPArgb
                || format == System.Drawing.Imaging.PixelFormat.Format32bppRgb)
            {
                return 32;
            }
            if (format == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                return 8;
            }
            if (format == System.Drawing.Imaging.PixelFormat.Format4bppIndexed)
            {
                return 4;
            }
            throw new System.NotSupportedException("CyImageUtils.GetBitCount() gets an unsupported PixelFormat");
        }


    };
}
