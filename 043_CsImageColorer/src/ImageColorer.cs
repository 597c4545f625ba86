/*
 * Colors 3D points by projecting them into calibrated camera images and reading pixel colors.
 * Images are queued with AddBitImage, then Initialize runs once and keeps only images whose
 * perspective camera model is set. For each kept image it caches the projection matrix, camera
 * center, view direction, field-of-view cosine, subsampled size and distortion table. GetColor
 * moves each point through _mTransform and tests it against the images with ProjectPointOnImage.
 * It then either blends up to three colors or copies the first hit, remembering the last image
 * used so the next point can try it first.
 */
using System;
using System.Collections.Generic;
using System.Drawing; 
using System.Drawing.Imaging;
using static CsUtility.ColorMappingProcessor;
using SelviZa.TruViewPublish.API.CoClass;
using SelviZa.TruViewPublish.API.Interface;
using log4net;
using SelviZa.PointCloudEngine.Codecs.C10Image.StringTable;
using LinearAlgebra = SelviZa.LinearAlgebra;

namespace CsImageColorer
{
    public class ImageColorer: IColorer
    {
        /// <summary>
        /// Set true only at the end of Initialize; GetColor returns false until then, and further
        /// Initialize calls return at once until Init clears it.
        /// </summary>
        private bool _mInitialized = false;
        /// <summary>
        /// Index into _mImages of the image that last supplied a color when blending is off; -1
        /// means none yet.
        /// </summary>
        private int _mMruImageIndex = -1;
        private int _mSubsamplingLevel = 0;
        private bool _mbBlendingColors = true;
        private bool _mbCheckDir = true;
        private const int MAX_BLENDED_COLORS = 3;
        /// <summary>
        /// Maps a former MRU image index to the image that took over from it, tried second before a
        /// full scan of all images.
        /// </summary>
        private IDictionary<int, int> _mNextImageIndexMap;
        private IList<int> mSubsamplingLevels = new List<int>();
        private LinearAlgebra.ITransform _mTransform;
        private readonly List<C10Image> _mTempImages = new List<C10Image>();
        /// <summary>
        /// _mImages and the lists below it are parallel: entry k of each describes the same kept
        /// image.
        /// </summary>
        private IList<C10Image> _mImages;
        private IList<LinearAlgebra.Matrix3x4> _mCameraMatrix;
        private IList<int> _mImageRows;
        private IList<int> _mImageCols;
        /// <summary>
        /// A point is outside the view cone when the dot product of the view vector with its unit
        /// direction from the center is below this value.
        /// </summary>
        private IList<double> _mCameraCosineHalfFoVs;
        private IList<LinearAlgebra.Point3D> _mCameraCenters;
        private IList<LinearAlgebra.Vector3D> _mCameraViewVecs;
        private IList<short[]> _mpCorrection;

        public ImageColorer()
        {
            Init();
        }

        #region IColorer Members
        public void Init()
        {
            // Resets flags and settings only; queued images and cached lists stay, and _mbCheckDir
            // keeps its value.
            _mInitialized = false;
            _mMruImageIndex = -1;
            _mSubsamplingLevel = 0;
            _mbBlendingColors = true;
            _mTransform = LinearAlgebra.Transform.Identity;
            _mNextImageIndexMap = new Dictionary<int, int>();            
        }

        public void SetSubsamplingLevel(int SubSamplingLevel)
        {
            // Image sizes take this level at the next Initialize, while GetRgbData reads it on
            // every call.
            _mSubsamplingLevel = SubSamplingLevel;
        }

        public void SetBlendingColors(bool b)
        {
            _mbBlendingColors = b;
        }

        public void SetTransform(LinearAlgebra.Transform Transform)
        {
            _mTransform = Transform;
        }

        public void AddBitImage(C10ImageData Image)
        {
            // Queued images are used by the parameterless Initialize, which clears this list
            // afterwards.
            C10Image img = C10Image.CreateImage(Image);
            _mTempImages.Add(img);
        }

        public bool Initialize()
        {
            return Initialize(_mTempImages);
        }

        public void SetCheckDir(bool bCheckDir)
        {
            _mbCheckDir = bCheckDir;
        }
        #endregion

        public bool Initialize(IList<C10Image> Imagelist)
        {
            if (_mInitialized)
                return true;

            IList<C10Image> invalidImages = new List<C10Image>();
            _mImages = new List<C10Image>(Imagelist.Count);
            _mImageRows = new List<int>();
            _mImageCols = new List<int>();
            _mCameraMatrix = new List<LinearAlgebra.Matrix3x4>();
            _mCameraCenters = new List<LinearAlgebra.Point3D>();
            _mCameraViewVecs = new List<LinearAlgebra.Vector3D>();
            _mCameraCosineHalfFoVs = new List<double>();
            mSubsamplingLevels = new List<int>();

            for (int k = 0; k < Imagelist.Count; k++)
            {
                C10Image img = Imagelist[k];
                CyImpPerspectiveCameraModel model = Imagelist[k].CameraModel as CyImpPerspectiveCameraModel;
                // Rejected images are logged, not kept, so cached indices count kept images only.
                if(model==null || !model.IsSet())
                {
                    invalidImages.Add(img);
                    continue;
                }

                _mImages.Add(img);

                int cols = 0, rows = 0;
                // Only cols is used below, for the field of view; rows is discarded.
                GetPixelCount(img.CameraModel, out cols, out rows);
                int subSamplingLevel = _mSubsamplingLevel;
                mSubsamplingLevels.Add(subSamplingLevel);
                // Shifting divides by 2 to the level: 4000 pixels at level 2 gives 1000.
                _mImageRows.Add(img.Height >> subSamplingLevel);
                _mImageCols.Add(img.Width >> subSamplingLevel);
                LinearAlgebra.Matrix3x4 transform = model.GetLinearTransform();
                _mCameraMatrix.Add(transform);
                LinearAlgebra.Point3D center = new LinearAlgebra.Point3D();
                LinearAlgebra.Vector3D[] axes = new LinearAlgebra.Vector3D[3];
                model.GetCameraCenterAndAxes(out center, axes);
                _mCameraCenters.Add(center);
                _mCameraViewVecs.Add(axes[2]);
                // The half-angle is 0.5 * 500 * cols / focal length, turned into radians by D2R
                // before taking the cosine.
                _mCameraCosineHalfFoVs.Add(Math.Cos(0.5 * LinearAlgebra.MathHelper.D2R * 500.0 * cols / model.FocalLength));
            }
            if (invalidImages.Count > 0)
            {
                // Builds one message: the resource text, then each rejected image's string
                // followed by a line break.
                ILog logger = LogManager.GetLogger("");
                string message = Properties.Resources.CameraModelMessage;
                for (int k = 0; k < invalidImages.Count; k++)
                    message += invalidImages[k].ToString()+"\r\n";
                logger.Info(message);
            }

            _mpCorrection = new List<short[]>();
            for (int k = 0; k < _mImages.Count; k++)
            {
                CyImpPerspectiveCameraModel temp = _mImages[k].CameraModel as CyImpPerspectiveCameraModel;
                // Per-image table passed to GetPixelData whenever this image's pixels are decoded.
                short[] ptCorrect = temp.GetDistortedCoords();
                _mpCorrection.Add(ptCorrect);
            }
            // The queue is cleared even when Initialize was given an external list.
            _mTempImages.Clear();
            _mInitialized = true;
            return true;
        }
        public void GetPixelCount(ICyImpPerspectiveCameraModel Model, out int Cols, out int Rows)
        {
            int[] pixelcount = Model.PixelCount;
            Cols = pixelcount[0];
            Rows = pixelcount[1];
        }
        /// <summary>
        /// Returns true with ix, iy set to a pixel of the subsampled image. Steps: optional cone
        /// test, projection by the camera matrix, rejection when w is not positive, division by w,
        /// a bounds check at full model resolution, then scaling and rounding. On false, ix may
        /// already have been changed.
        /// </summary>
        bool ProjectPointOnImage(LinearAlgebra.Point3D Point, int ImageIndex,
                                            ref int ix, ref int iy)
        {
            LinearAlgebra.Vector3D vecCamPnt = Point - _mCameraCenters[ImageIndex];
            vecCamPnt = vecCamPnt.UnitVector();
            if(_mbCheckDir)
            {
                if (_mCameraViewVecs[ImageIndex].Dot(vecCamPnt) < _mCameraCosineHalfFoVs[ImageIndex])
                    return false;
            }

            LinearAlgebra.Point3D ptImgSpace = _mCameraMatrix[ImageIndex] * Point;
            if (ptImgSpace.Z <= 0 )
                return false;
            double x, y, w;
            x = ptImgSpace.X;
            y = ptImgSpace.Y;
            w = ptImgSpace.Z;

            int imageRows, imageCols;
            // Bounds use the model's pixel count, not the stored subsampled size.
            GetPixelCount(_mImages[ImageIndex].CameraModel, out imageCols, out imageRows);

            double distortedx = (x / w), distortedy = (y / w);
            if (distortedx < 0 || distortedx > imageCols - 1)
                return false;
            if (distortedy < 0 || distortedy > imageRows - 1)
                return false;

            // Example: x 1999.6 of 4000 columns scaled to 1000 gives 499.9, which rounds to 500;
            // rounding can reach past the last column, so the result is checked again.
            distortedx *= (double)_mImageCols[ImageIndex] / (double)imageCols;
            ix = (int) Math.Round(distortedx);
            if (ix < 0 || ix > _mImageCols[ImageIndex] - 1)
                return false;
            distortedy *= (double)_mImageRows[ImageIndex] / (double)imageRows;
            iy = (int) Math.Round(distortedy);
            if (iy < 0 || iy > _mImageRows[ImageIndex] - 1)
                return false;
            
            return true;
        }

        ImageData GetRgbData(int Index)
        {
            // Decoded on every call, once per image hit by each point.
            ImageData data = _mImages[Index].GetPixelData(true, true, _mSubsamplingLevel, _mpCorrection[Index]);
            return data;
        }

        #region IColorer Members

        public virtual bool GetColor(double[] Point, byte[] Color)
        {
            return GetColor(Point, Color,1);
        }
        /// <summary>
        /// Point holds NumPnts xyz triples and Color receives NumPnts rgb triples at offset k*3.
        /// Returns false only when not initialized, even if some points matched no image.
        /// </summary>
        public virtual bool GetColor(double[] Point, byte[] Color, int NumPnts)
        {
            if (!_mInitialized)
                return false;
            
            int numImages = _mImages.Count;
            IList<byte[]> colorList = new List<byte[]>();
            IList<double> weights = new List<double>();

            int ix = 0, iy = 0;
            for (int k = 0; k < NumPnts; k++)
            {
                int numColors = 0;
                LinearAlgebra.Point3D point = new LinearAlgebra.Point3D(Point[k * 3], Point[k * 3 + 1], Point[k * 3 + 2]);
                point = _mTransform.ApplyTo(point);
                // try MRU image
                if (!_mbBlendingColors && _mMruImageIndex >= 0)
                {
                    int index = -1;

                    if (ProjectPointOnImage(point, _mMruImageIndex, ref ix, ref iy))
                        index = _mMruImageIndex;
                    else if (_mNextImageIndexMap.ContainsKey(_mMruImageIndex) &&
                            ProjectPointOnImage(point, _mNextImageIndexMap[_mMruImageIndex], ref ix, ref iy))
                        index = _mNextImageIndexMap[_mMruImageIndex];

                    if (index >= 0)
                    {
                        ImageData imageData = GetRgbData(index);
                        // Rows are flipped: with 1000 rows, iy 0 reads stored row 999. The offset
                        // is then multiplied by 3 bytes per pixel.
                        int offset = (_mImageRows[index] - iy - 1) * _mImageCols[index] + ix;
                        offset *= 3;
                        ImageUtils.CopyColor(Color, k * 3, imageData.PixelData, offset);
                        _mMruImageIndex = index;
                        continue;
                    }
                }

                if (_mbBlendingColors)
                {
                    // The lists are reused across points and emptied here for each point.
                    colorList.Clear();
                    weights.Clear();
                }
                numColors = 0;
                for (int i = 0; i < numImages; i++)
                {
                    if (ProjectPointOnImage(point, i, ref ix, ref iy))
                    {
                        ImageData imageData = GetRgbData(i);
                        int offset = (_mImageRows[i] - iy - 1) * _mImageCols[i] + ix;
                        if (_mbBlendingColors)
                        {
                            // With the direction check on, the weight comes from the pixel
                            // position normalized to 0..1; otherwise all images weigh the same.
                            if (_mbCheckDir)
                                weights.Add(ImageUtils.GetWeight((float)ix / (float)_mImageCols[i],
                                    (float)iy / (float)_mImageRows[i]));
                            else
                                weights.Add(1.0);

                            byte[] color = new byte[3];
                            ImageUtils.CopyColor(color, 0, imageData.PixelData, offset * 3);
                            colorList.Add(color);
                            // Stops after three colors, so later images in list order are never
                            // consulted.
                            if ((++numColors) < MAX_BLENDED_COLORS)
                                continue;
                            else
                                break;
                        }
                        else
                        {
                            ImageUtils.CopyColor(Color, k * 3, imageData.PixelData, offset * 3);
                            // Records the new image as successor of the previous MRU image, so the
                            // next point tries it second.
                            if (_mMruImageIndex >= 0)
                                _mNextImageIndexMap[_mMruImageIndex] = i;
                            _mMruImageIndex = i;
                            break;
                        }
                    } // endif within image
                } // endfor i
                // Runs even when no image saw the point, passing empty lists; without blending, a
                // point no image sees leaves its Color bytes unchanged.
                if (_mbBlendingColors)
                {
                    byte[] blendedColor = ImageUtils.BlendColors(weights, colorList);
                    ImageUtils.CopyColor(Color, k * 3, blendedColor, 0);
                }
            } // endfor k

            return true;
        }
        #endregion
    }
}
