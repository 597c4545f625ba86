/*
 * Maps a pixel coordinate to its world point and intensity.
 */
using SelviZa.LinearAlgebra;

namespace CsUtility
{
    public interface IPerspectiveCameraModel
    {
        Point3D GetWorldPoint(int x, int y);
        short GetIntensity(int x, int y);
    }
}
