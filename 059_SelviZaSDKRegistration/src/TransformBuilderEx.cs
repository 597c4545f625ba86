using SelviZa.LinearAlgebra;
using System;

namespace SelviZa.SDK.Registration {
    /// <summary>
    /// Class for finding a best-fit transformation from one set of points to a corresponding set of points.
    /// </summary>
    public class TransformBuilderEx {
        /// <summary>
        /// Componentwise orientation of transform.
        /// </summary>
        public Quaternion Quaternion => _Quaternion;

        /// <summary>
        /// Componentwise translation of transform.
        /// </summary>
        public Vector3D Translation => _Translation;

        /// <summary>
        /// Scale of transform
        /// </summary>
        public double Scale => _Scale;

        /// <summary>
        /// Find the transformation to align one point set to another.
        /// </summary>
        /// <remarks>
        /// If one point is provided, the 1st point set is translated on to the 2nd.
        /// </remarks>
        /// <param name="pointList0">Array of 3D points.</param>
        /// <param name="pointList1">Corresponding array of 3D points.</param>
        public void AlignPoints(Point3D[] pointList0, Point3D[] pointList1) {
            // Extra entries in the longer list are ignored; with n of zero nothing changes and the
            // previous rotation and translation stay.
            int n = Math.Min(pointList0.Length, pointList1.Length);
            if (n == 1) {
                // A single pair gives a pure shift and keeps whatever rotation was set before.
                _Translation = pointList1[0] - pointList0[0];
            }
            else if (n > 1) {
                Point3D centroid0 = new Point3D(0);
                Point3D centroid1 = new Point3D(0);
                for (int i = 0; i < n; i++) {
                    centroid0 += pointList0[i];
                    centroid1 += pointList1[i];
                }
                // Centroids use all n points, even when n is then dropped to one below.
                centroid0 /= n;
                centroid1 /= n;

                // With two points only the first centred pair is kept, so AlignVectors falls back
                // to the minimal rotation of one vector.
                if (n == 2)
                    // Algorithm does not work using 2 points as there is a pathological condition.
                    n--;

                Vector3D[] vectorList0 = new Vector3D[n];
                Vector3D[] vectorList1 = new Vector3D[n];

                for (int i = 0; i < n; i++) {
                    vectorList0[i] = pointList0[i] - centroid0;
                    vectorList1[i] = pointList1[i] - centroid1;
                }

                AlignVectors(vectorList0, vectorList1);
                // Set after AlignVectors, which resets the translation to zero; rotating centroid0
                // first makes the two centroids coincide.
                _Translation = centroid1 - _Quaternion * centroid0;
            }
        }

        /// <summary>
        /// Find the transformation to align a set of vectors.
        /// </summary>
        /// <param name="rVectorList0">Array of 3D vectors.</param>
        /// <param name="rVectorList1">Corresponding array of 3D vectors.</param>
        public void AlignVectors(Vector3D[] rVectorList0, Vector3D[] rVectorList1) {
            _Translation = new Vector3D(0);
            int n = Math.Min(rVectorList0.Length, rVectorList1.Length);
            if (n > 1) {
                try {
                    Matrix3x3 om = new Matrix3x3(0);
                    for (int i = 0; i < n; i++) {
                        // Sum of outer products gives the cross-covariance matrix from which the
                        // Horn matrix is built.
                        om += rVectorList0[i].OuterProduct(rVectorList1[i]);
                    }
                    Matrix K = om.HornsMatrix();
                    Vector v = null;
                    Matrix q = null;
                    // The column order of q is taken as given by this call; column zero is read as
                    // the rotation quaternion.
                    MklUtilities.FindEigenValuesAndVectors(K, ref v, ref q, true, 3, 3);

                    // q are column vectors
                    _Quaternion = new Quaternion(q[1, 0], q[2, 0], q[3, 0], q[0, 0]);
                }
                catch {
                    // On any failure only the first pair is used.
                    n = 1; // Go for a single alignment.
                }
            }
            if (n == 1) {
                AlignVector(rVectorList0[0], rVectorList1[0]);
            }
        }

        /// <summary>
        /// Find the quaternion that rotates one vector to another without any assumption on the orientation about that axis.
        /// </summary>
        /// <param name="rVector0">3D vector.</param>
        /// <param name="rVector1">corresponding 3D vector</param>
        public void AlignVector(Vector3D rVector0, Vector3D rVector1) {
            _Translation = new Vector3D(0);
            Vector3D v0 = rVector0.UnitVector();
            Vector3D v1 = rVector1.UnitVector();
            Vector3D v01 = v0.Cross(v1);
            double angle = v0.AngleWith(v1);
            // Parallel or opposite vectors give no cross product axis, so one is chosen: any
            // perpendicular for opposite, X when the angle is zero.
            if (MathUtilities.EqualsWithinAbsoluteTolerance(v01.Length, 0)) {
                if (angle > 0) {
                    v01 = v0.PerpendicularVectorAligned();
                }
                else {
                    v01 = Vector3D.XAxis;
                }
            }
            _Quaternion.SetAxisAndAngle(v01, angle);
        }

        public ITransform GetTransform() {
            return new Transform(_Quaternion, _Translation, _Scale);
        }
        private Quaternion _Quaternion = new Quaternion(Matrix3x3.IdentityMatrix);
        private Vector3D _Translation = new Vector3D(0);
        private double _Scale = 1;
    }
}
