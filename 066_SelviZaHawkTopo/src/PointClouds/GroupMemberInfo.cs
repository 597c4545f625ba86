using SelviZa.LinearAlgebra;

namespace SelviZa.Hawk.Topo.PointClouds
{
    /// <summary>
    /// A member of a point cloud group: the file of the member cloud and its pose in the group.
    /// </summary>
    public class GroupMemberInfo
    {
        private readonly string _FileName;
        private readonly Vector3D _Position;
        private readonly Quaternion _Rotation;

        /// <summary>
        /// A member whose points are rotated by <paramref name="rotation"/> and then moved by
        /// <paramref name="position"/>.
        /// </summary>
        public GroupMemberInfo(string fileName, Vector3D position, Quaternion rotation)
        {
            _FileName = fileName;
            _Position = position;
            _Rotation = rotation;
        }

        /// <summary>
        /// The file (or location) of the member cloud.
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
        }

        /// <summary>
        /// The position of the member's origin in the group.
        /// </summary>
        public Vector3D Position
        {
            get { return _Position; }
        }

        /// <summary>
        /// The rotation of the member in the group.
        /// </summary>
        public Quaternion Rotation
        {
            get { return _Rotation; }
        }
    }
}
