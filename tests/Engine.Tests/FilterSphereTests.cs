using System.Collections.Generic;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using Xunit;

namespace Engine.Tests
{
    public class FilterSphereTests
    {
        /// <summary>
        /// Returns a new instance on each call, so equality here can only come from the sphere's
        /// values.
        /// </summary>
        private static FilterSphere UnitSphereAt(double x)
        {
            NVSphere sphere = new NVSphere();
            sphere.Center = new NVDouble3D { X = x, Y = 2, Z = 3 };
            sphere.Radius = 1;
            return new FilterSphere(sphere);
        }

        [Fact]
        public void FiltersOfEqualSpheresAreOneKey()
        {
            // HashSet needs Equals and GetHashCode to agree before Contains can find a separate
            // but equal instance.
            HashSet<FilterSphere> filters = new HashSet<FilterSphere> { UnitSphereAt(1) };

            Assert.Equal(UnitSphereAt(1), UnitSphereAt(1));
            Assert.Equal(UnitSphereAt(1).GetHashCode(), UnitSphereAt(1).GetHashCode());
            Assert.Contains(UnitSphereAt(1), filters);
            // Only the center X differs, and that alone makes it another key.
            Assert.DoesNotContain(UnitSphereAt(5), filters);
        }
    }
}
