using System;
using SelviZa.LinearAlgebra;

namespace SelviZa.TruViewPublish.API.Interface
{
    /*- Documentation -----------------------------------------------

		Name: ICyImpPerspectiveCameraModel
  		Purpose: A model representing a camera lens/image-plane configuration which provides
                 an index-space representation of the image.  Note that all funtionality is supported
                 by CyImpPerspectiveCameraModel, which implements this interface.
        Used By:
        Notes: -

     -------------------------------------------------*/

    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImpPerspectiveCameraModel
    {
        /// <summary>
        /// Zero means the model is not set, as IsSet reports.
        /// </summary>
        double FocalLength { get; set; }

        Vector2D ImageCenter { get; set; }

        double HorizontalScale { get; set; }

        Vector2D PixelScale { get; set; }

        Vector2D RadialDistortionFactors { get; set; }

        Vector2D TangentialDistortionFactors { get; set; }

        Transform WorldToCameraTransform { get; set; }

        /// <summary>
        /// The layout is (cols, rows), and the implementation returns a copy.
        /// </summary>
        Int32[] PixelCount{get;set;}

        bool IsSet();

    }

}
