using System;
using System.Linq;
using System.Runtime.InteropServices;
using SelviZa.LinearAlgebra;
using SelviZa.TruViewPublish.API.Utils;

namespace SelviZa.TruViewPublish.API.CoClass
{
    /*-[Class Description]------------------------------------------------------
    *
    *		Camera Model that provides the forward perspective projection of
    *		a point in world coordinates to a point in image (sensor) coordinates.
    *		It uses a distortion model (radial lens distortion and tangential
    *		distortion) together with the pinhole camera model to generate the
    *		image point.
    *
    *--------------------------------------------------------------------------*/

 public class CyImpPerspectiveCameraModel : Interface.ICyImpPerspectiveCameraModel
 {
        #region ICyImpPerspectiveCameraModel Members
        private double _mF;
        public double FocalLength
        {
            get { return _mF; }
            set { _mF = value; }
        }

        private Vector2D _mCenter;
        public Vector2D ImageCenter
        {
            get { return _mCenter; }
            set { _mCenter = value; }
        }

        private double _mSu;
        public double HorizontalScale
        {
            get { return _mSu; }
            set { _mSu = value; }
        }

        private Vector2D _mD;
        public Vector2D PixelScale
        {
            get { return _mD; }
            set { _mD = value; }
        }

        private Vector2D _mK;
        public Vector2D RadialDistortionFactors
        {
            get { return _mK; }
            set { _mK = value; }
        }

        private Vector2D _mP;
        public Vector2D TangentialDistortionFactors
        {
            get { return _mP; }
            set { _mP = value; }
        }
        
        private Transform _worldToCameraTransform = Transform.Identity;
        public Transform WorldToCameraTransform
        {
            get
            {
                return _worldToCameraTransform;
            }
            set
            {
                _worldToCameraTransform = value;
            }
        }
        /// <summary>
        /// Holds (cols, rows). The getter returns a copy so that callers cannot change the stored
        /// size through the returned array.
        /// </summary>
        private readonly Int32[] _pixelCount = new Int32[2];
        public Int32[] PixelCount
        {
            get
            {
                Int32[] pc = new int[2];
                Array.Copy(_pixelCount, pc, 2);
                return pc;
            }
            // Only the first two elements are read. A shorter array throws.
            set
            {
                _pixelCount[0] = value[0];
                _pixelCount[1] = value[1];
            }
        }


        public void SetPixelCount(Int32 cols, Int32 rows)
        {
            _pixelCount[0] = cols;
            _pixelCount[1] = rows;
        }

        public void GetPixelCount(out Int32 rCols, out Int32 rRows)
        {
            rCols = _pixelCount[0];
            rRows = _pixelCount[1];
        }


        //	Pixel Resolution (cols, rows)

        //
        // The imaging space of a photo is defined to be a retinal image from
        // the perspective projection performed by its associated camera model.
        // The perspective projection provides a pinhole camera gnomonic projection
        // (allowing a 180-degree-wide FOV along both dimensions of the exposure
        // frame), developing an exposure map of the retinal image contents onto
        // the focal plane (exposure frame).  The origin of this space is chosen
        // to be the optical center of that frame (the intersection of the optical
        // axes with the frame).  The type of CY parameters is that of any map,
        // forward and inverse transformations, and isotropic size, orientation and
        // displacement transparently applied to it.
        ///////////////////////////////////////////////////////////////////////////////
        //	Transformation between World Coordinates and Camera Coordinates
        //
        ///////////////////////////////////////////////////////////////////////////////
        // Transformation between World Coordinates and Image Space

        //[Description]
        //Method: getCameraCenterAndAxes
        //This method is used to get the camera location and orientation
        //
        //Parameters:
        //_out: rCameraCenter: a 3-vector containing the location of the physical camera optical center
        //in world coordinates. (in the unit of the world coordinates) 
        //_out: rCameraAxes: a 3x3 matrix containing the direction cosines of the camera coordinates axes
        //with respect to world coordinates. The X-axis is along the rows of the frame (from left to right),
        //the Y-axis along columns of the frame (from top to bottom), and the Z-axis is along the axis of
        //sight, pointing into the scene.
        //
        //[Implementation Notes]
        //pCameraAxes must not be NULL and must be a 3-element array.
        //
        //Default: an exception is thrown if the axes are not of unit length.
        //[see_also]:
        public void GetCameraCenterAndAxes(out LinearAlgebra.Point3D rCameraCenter, Vector3D[] pCameraAxes)
        {
            // The rows of the rotation block are the camera axes expressed in world coordinates.
            Matrix3x4 worldToImageT = WorldToCameraTransform.Matrix;
            
            for (int ii = 0; ii < 3; ++ii)
            {
                pCameraAxes[ii] = worldToImageT.Matrix.Row(ii);
            }
            // The camera center is the world point that maps to the camera origin, so it comes
            // from applying the inverse transform to zero.
            rCameraCenter = this.WorldToCameraTransform.ApplyInverseTo(new Point3D(0));
            // Doublecheck that we have a matrix with unit-magnitude rows
            if (!MathUtilities.EqualsWithinAbsoluteTolerance(pCameraAxes[0].Length, 1.0)
                || !MathUtilities.EqualsWithinAbsoluteTolerance(pCameraAxes[1].Length, 1.0)
                || !MathUtilities.EqualsWithinAbsoluteTolerance(pCameraAxes[2].Length, 1.0))
            {
                // The check runs after the out values are written, so a throw still leaves
                // pCameraAxes filled in.
                throw new Exception("CyImpPerspectiveCameraModel.GetCameraCenterAndAxes() found unexpected result");
            }
        }

        //[Description]
        //Method: setCameraCenterAndAxes
        //This method is used to set the camera location and orientation
        //
        //Parameters:
        //_in: rCameraCenter: a 3-vector containing the location of the physical camera optical center
        //in world coordinates. (in the unit of the world coordinates) 
        //_in: rCameraAxes: a 3x3 matrix containing the direction cosines of the camera coordinates axes
        //with respect to world coordinates. The X-axis is along the rows of the frame (from left to right),
        //the Y-axis along columns of the frame (from top to bottom), and the Z-axis is along the axis of
        //sight, pointing into the scene.
        //
        //[Implementation Notes]
        //pCameraAxes must not be NULL and must be a 3-element array.
        //
        //Default: an exception is thrown if the axes are not of unit length.
        //[see_also]:
        public void SetCameraCenterAndAxes(Point3D rCameraCenter, Vector3D[] pCameraAxes)
        {
            // Doublecheck that we have a matrix with unit-magnitude rows
            if (!MathUtilities.EqualsWithinAbsoluteTolerance(pCameraAxes[0].Length, 1.0)
                || !MathUtilities.EqualsWithinAbsoluteTolerance(pCameraAxes[1].Length, 1.0)
                || !MathUtilities.EqualsWithinAbsoluteTolerance(pCameraAxes[2].Length, 1.0))
            {
                // The axes are checked only for unit length, not for being orthogonal.
                throw new System.Threading.AbandonedMutexException("CyImpPerspectiveCameraModel.SetCameraCenterAndAxes() found unexpected input");
            }
            Matrix3x4 worldToImageT = new Matrix3x4(0.0);
            worldToImageT.Matrix.Row0 = pCameraAxes[0];
            worldToImageT.Matrix.Row1 = pCameraAxes[1];
            worldToImageT.Matrix.Row2 = pCameraAxes[2];

            Vector3D trans = -(worldToImageT * CyConvertUtils.ToVector3D(rCameraCenter));
            worldToImageT.TranslationVector = trans;

            // Scale is fixed at 1.0, and the rotation is rebuilt from the matrix as a quaternion.
            WorldToCameraTransform = CyImpTransformUtil.SetFromAffMatrix(worldToImageT);
        }


        //[Description]
        //    Method:    TransformToImage
        //    Purpose:    Transform  3-dimensional world space point to an index space point.
        //
        //Return Value:    Boolean TRUE if transformation is valid, FALSE otherwise.
        //    Parameters:
        //_in:    vWorldPoint            - World point in 3D Object Space Coordinates
        //_out:    rImageSpacePoint    - Resulting 2D Index Space Image point.
        // 
        //[see_also]:
        public bool TransformToImage(Point3D rWorldPoint, out Point2D rImagePoint)
        {
            //	Transform the inputted Object Space coordinate to reflect the position 
            //	of the image sphere.

            Point3D imageSpacePoint = WorldToCameraTransform.ApplyTo(rWorldPoint);

            //	Transform the Image-Sphere Object Space coordinate to Image Space (focal plane
            //	coordinate frame)

            

           
            Vector2D imageSpacePoint2 = new Vector2D(imageSpacePoint[0], imageSpacePoint[1]);
            // Pinhole projection that scales by f / z. When z is 0 this divides by zero; the
            // validity flag below then rejects the point because z > 0 fails.
            imageSpacePoint2 *= _mF / imageSpacePoint[2];

            // Check to see if point is within image frame.  Note that we add a small extra 
            // offset of 1% of the image size around the border so that we don't get combinatorial
            // problems when trying to split faces at the boarder.
            double extraOffset0 = 0.01d * _pixelCount[0];
            // For example, a 4000-by-3000 image allows a 40-pixel margin horizontally and a
            // 30-pixel margin vertically beyond each edge.
            double extraOffset1 = 0.01d * _pixelCount[1];

            // Camera must be looking towards the scene and the image point must lie in the image bounds
            Boolean perspectiveObservationIsValid =
                imageSpacePoint[2] > 0.0
                && imageSpacePoint2.X + extraOffset0 > -_mCenter.X
                && imageSpacePoint2.Y + extraOffset1 > -_mCenter.Y
                && imageSpacePoint2.X - extraOffset0 < (_pixelCount[0] - _mCenter.X)
                && imageSpacePoint2.Y - extraOffset1 < (_pixelCount[1] - _mCenter.Y);

            // Check to see if distortion parameters are defined before applying distortion corrections
            Vector2D corrected;
            corrected = default(Vector2D);
            // Distortion is applied to focal-plane coordinates before pixel scaling, so K and P
            // are in focal-plane units.
            if (CorrectForDistortions())
            {
                // Add in the distortion parameters.
                corrected = Distort(imageSpacePoint2);
            }
            else
            {
                corrected = imageSpacePoint2;
            }

            //	Calculate the final image pixel coordinate

            corrected[0] *= _mSu * _mD[0];
            // Only the horizontal axis takes the extra HorizontalScale factor, for pixel aspect.
            corrected[1] *= _mD[1];
            corrected += _mCenter;


            rImagePoint = new Point2D(corrected[0], corrected[1]);

            // rImagePoint is always set, even when the point is invalid. Callers must check the
            // return value before using it.
            return perspectiveObservationIsValid;
        }

        ///////////////////////////////////////////////////////////////////////////////
        //	Transformation between Image Space and a target Object Space
        //
        ///////////////////////////////////////////////////////////////////////////////
        // Transformation between Index Space and World Space

        //
        // The world space is a generalized coordinate frame representing the coordinate frame for some
        // target scene.  The target may be a two-dimensional (image plane)  or three-dimension (terrain) coordinate frame,
        // can be isotropic slant range of the gnomonic projection in the model.
        // The type of CY tranformations between image and world space can be navigational, governing the relative
        // orientation and position of the two auxiliary models, targeted geometric transformations and various composites.
        // The world space is the coordinate frame to transform to/from (using this model) in a manner completely agnostic to
        // any automation rules.
        ///////////////////////////////////////////////////////////////////////////////
        //	Image Space Distortion Functions
        /*-[Class Methods]----------------------------------------------------------------*/

        /*- CorrectForDistortions -------------------------------------
          Function: CorrectForDistortions
		Class:    CyImpPerspectiveCameraModel
		Purpose:  Returns FALSE if the K and P variables are all zero, thus requiring
				  no distortion correction. otherwise, returns TRUE
  			Parameters:
				Return Value: BOOL (TRUE IF MODEL IS CORRECTED, FALSE OTHERWISE)
				Input: none
				Output: none
	   --------------------------------------------------------------*/
        public Boolean CorrectForDistortions()
        {
            // Exact comparison with zero. Any nonzero factor, however small, turns on the
            // distortion path.
            return (_mK[0] != 0 || _mK[1] != 0 || _mP[0] != 0 || _mP[1] != 0);
        }

        /*- Distort --------------------------------------------
		Function: Distort
		Class:    CyImpPerspectiveCameraModel
		Purpose:   to apply lens distortion given by:
          x' = x + x(K0 r^2 + K1 r^4) + 2P0xy + P1(r^2+2x^2)
				y' = y + y(K0 r^2 + K1 r^4) + 2P1xy + P0(r^2+2y^2)
			  with r^2 = x^2+y^2, using equations given in "Triangulation of Dense
			  Image Correspondences Using Optical Flow."
  
			Parameters:
				Input:  undistorted 2D vector (x, y)
				Output: distorted 2D Vector
	
				Return Value: distorted 2D Vector
	  -----------------------------------------------------------------*/

        public Vector2D Distort(Vector2D rUvIn)
        {
            // The input is copied, so the caller's vector is not changed.
            Vector2D distortedVector = new Vector2D(rUvIn.X, rUvIn.Y);
            double LengthSquared = distortedVector.LengthSquared;
            Vector2D kTerm = distortedVector * (_mK[0] * LengthSquared + _mK[1] * LengthSquared * LengthSquared);

            Vector2D pTerm;
            pTerm = default(Vector2D);
            // In each axis the tangential coefficients are swapped between the cross term and the
            // r² term, as in the formula above.
            pTerm[0] = 2.0 * _mP[0] * distortedVector[0] * distortedVector[1] + _mP[1] * (LengthSquared + 2 * distortedVector[0] * distortedVector[0]);
            pTerm[1] = 2.0 * _mP[1] * distortedVector[0] * distortedVector[1] + _mP[0] * (LengthSquared + 2 * distortedVector[1] * distortedVector[1]);

            distortedVector += kTerm + pTerm;
            return distortedVector;
        }

        /*- IsSet --------------------------------------------
		Function: IsSet
		Class:    CyImpPerspectiveCameraModel
		Purpose:   Return whether the camera model is defined (focal length set).
  
			Parameters:
				Input: none
				Output: none
	
				Return Value: BOOL
	  -----------------------------------------------------------------*/
        public Boolean IsSet()
        {
            // If the focal length is defined, it means the cameral model is defined
            return _mF != 0.0;
        }

        /// <summary>
        /// Removes the center and pixel scaling, applies forward distortion, then puts the scaling
        /// back. It maps a pixel to its distorted pixel position.
        /// </summary>
        public Vector2D GetDistortedCoord(Vector2D rCorrected)
        {
            // Convert the passed in pixel coordinate to distorted density coordinate
            Vector2D res;
            res = default(Vector2D);
            res.X = rCorrected.X - _mCenter.X;
            res.Y = rCorrected.Y - _mCenter.Y;
            res[0] /= _mSu * _mD[0];
            res[1] /= _mD[1];

            res = Distort(res);

            res[0] *= _mSu * _mD[0];
            res[1] *= _mD[1];
            res += _mCenter;

            return new Vector2D(res[0], res[1]);
        }

        public Int16[] GetDistortedCoords()
        {
            if (!CorrectForDistortions())
            {
                return null;
            }
            int _width, _height;

            _height = 0;
            _width = 0;
            GetPixelCount(out _width, out _height);

            Int16[] pDistortedCoord;
            // Stores two Int16 values (x, y) per pixel in row-major order. For example, 4000 by
            // 3000 gives 24,000,000 entries.
            pDistortedCoord = new Int16[_height * _width * 2];
            for (int ii = 0; ii < _height * _width * 2; ii++)
            {
                pDistortedCoord[ii] = 0;
            }
            // Returns null instead of an array when the model has no distortion.
            ComputeDistortedCoords(pDistortedCoord);
            return pDistortedCoord;
        }

        private void ComputeDistortedCoords(Int16[] pDistortedCoords)
        {
            if (pDistortedCoords == null)
            {
                return;
            }

            int _height, _width;
            GetPixelCount(out _width, out _height);

            Vector2D corrected;
            Vector2D uv;
            uv = default(Vector2D);

            int pSet = 0;
            for (int row = 0; row < _height; row++)
            {
                uv[1] = row;

                for (int col = 0; col < _width; col++)
                {
                    uv[0] = col;

                    corrected = GetDistortedCoord(uv);

                    // The cast truncates toward zero and does not round. Values outside the Int16
                    // range wrap silently, since unchecked is the default.
                    pDistortedCoords[pSet++] = (Int16)corrected.X;
                    pDistortedCoords[pSet++] = (Int16)corrected.Y;
                }
            }
        }
        #endregion

        private static double GetAt(Matrix3x4 mat, int row, int col)
        {
            // Flat row-major indexing with 4 columns per row, so (1,3) maps to 7.
            return mat[row * 4 + col];
        }

        private static void SetAt(ref Matrix3x4  mat, int row, int col, double value)
        {
            mat[row * 4 + col] = value;
        }

        /// <summary>
        /// Folds the intrinsics into the extrinsic matrix. Dividing rows 0 and 1 by row 2 then
        /// gives pixel coordinates with no distortion.
        /// </summary>
        public Matrix3x4 GetLinearTransform()
        {
            // Works on a clone so that the stored transform is left unchanged.
            Matrix3x4 affMatrix = (Matrix3x4)WorldToCameraTransform.Matrix.Clone();
            for (Int32 col = 0; col < 4; col++)
            {
                double elem = GetAt(affMatrix, 0, col);
                elem *= _mF * _mSu * _mD[0];
                elem += _mCenter[0] * GetAt(affMatrix, 2, col);
                SetAt(ref affMatrix, 0, col, elem);

                elem = GetAt(affMatrix, 1, col);
                elem *= _mF * _mD[1];
                elem += _mCenter[1] * GetAt(affMatrix, 2, col);
                SetAt(ref affMatrix, 1, col, elem);
            }

            return affMatrix;
        }
    }
}
