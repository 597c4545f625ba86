/*
 * Describes a planar pose as center, normal and two in-plane axes; it is built from a normal and
 * an angle, then refined by three-value deltas.
 */
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    internal class CrossTargetParams
    {
        #region Constructors


        public CrossTargetParams()
        {

        }
        public CrossTargetParams(CrossTargetParams rOther)
        {
            _Center = rOther._Center;
            _Normal = rOther._Normal;
            _UAxis = rOther._UAxis;
            _VAxis = rOther._VAxis;
        }
        public CrossTargetParams(Point3D rCenter, Vector3D rNormal, double theta)
        {
            _Center = rCenter;
            _Normal = rNormal;
            // V starts perpendicular to the normal and is turned about it by theta; U is V cross
            // normal, both rescaled to unit length.
            _VAxis = _Normal.PerpendicularVector();
            Quaternion lQuatZ = new Quaternion(_Normal, theta);
            _VAxis = lQuatZ * _VAxis;
            _VAxis = _VAxis.UnitVector();
            _UAxis = _VAxis.Cross(_Normal);
            _UAxis = _UAxis.UnitVector();
        }

        #endregion

        #region Methods
        /// <summary>
        /// rParams needs at least three entries: [0] and [1] shift the center along current U and
        /// V, [2] turns both axes about the unchanged normal.
        /// </summary>
        public void DeltaUpdate(IList<double> rParams)
        {
            _Center = _Center + _UAxis * rParams[0] + _VAxis * rParams[1];
            Quaternion lQuatZ = new Quaternion(_Normal, rParams[2]);
            _UAxis = lQuatZ * _UAxis;
            _UAxis = _UAxis.UnitVector();
            _VAxis = lQuatZ * _VAxis;
            _VAxis = _VAxis.UnitVector();
        }
        #endregion

        #region Members
        public Point3D _Center;
        public Vector3D _Normal;
        public Vector3D _UAxis;
        public Vector3D _VAxis;
        #endregion
    }
}
