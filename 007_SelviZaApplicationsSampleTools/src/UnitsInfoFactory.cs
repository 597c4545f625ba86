using System;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// Finds the length unit of a point cloud from its units-to-meters metadata.
    /// </summary>
    public static class UnitsInfoFactory
    {
        /// <summary>
        /// The unit of the point cloud's coordinates. A cloud without the metadata is in meters; a
        /// factor that matches no known unit gives the unknown unit.
        /// </summary>
        public static UnitsInfo UnitsInfo(IRProperties3D pointCloud)
        {
            double unitsToMeters = pointCloud.IntrinsicMetadata.GetDoubleByName(UnitsToMetersName, 1.0);

            if (IsFactor(unitsToMeters, 1.0))
                return new UnitsInfo(StringTable.MeterFormat(), StringTable.MetersFormat(), StringTable.MeterAbbreviationFormat());
            if (IsFactor(unitsToMeters, 0.3048))
                return new UnitsInfo(StringTable.FootFormat(), StringTable.FeetFormat(), StringTable.FootAbbreviationFormat());
            if (IsFactor(unitsToMeters, 0.0254))
                return new UnitsInfo(StringTable.InchFormat(), StringTable.InchesFormat(), StringTable.InchAbbreviationFormat());
            if (IsFactor(unitsToMeters, 0.01))
                return new UnitsInfo(StringTable.CentimeterFormat(), StringTable.CentimetersFormat(), StringTable.CentimeterAbbreviationFormat());
            if (IsFactor(unitsToMeters, 0.001))
                return new UnitsInfo(StringTable.MillimeterFormat(), StringTable.MillimetersFormat(), StringTable.MillimeterAbbreviationFormat());
            if (IsFactor(unitsToMeters, 1000.0))
                return new UnitsInfo(StringTable.KilometerFormat(), StringTable.KilometersFormat(), StringTable.KilometerAbbreviationFormat());

            return new UnitsInfo(StringTable.UnknownUnitNameFormat(), StringTable.UnknownUnitsNameFormat(), StringTable.UnknownUnitsAbbreviationFormat());
        }

        private static bool IsFactor(double unitsToMeters, double factor)
        {
            return Math.Abs(unitsToMeters - factor) <= factor * 1e-9;
        }

        private const string UnitsToMetersName = "PointCloudEngine.Metadata.UnitsToMeters";
    }
}
