/*
 * Declares an estimator contract that takes Point3D arrays per column index and a caller-supplied
 * Vector3DFloat array for normals.
 */
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.NormalGenerator.Client
{
    public interface INormalEstimator
    {
        void AddColumn(int column, Point3D[] points);
        void EndAddColumns();
        int GetNormals(Vector3DFloat[] normals);
    }
}
