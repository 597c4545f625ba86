using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.SDK.Registration;
using Xunit;

namespace Math.Tests
{
    public class RegistrationTests
    {
        internal static ScanWorld World(IEnumerable<Point3D> points, string[] ids)
        {
            var world = new ScanWorld { Targets = new List<RegObj>(), TargetIds = new List<string>(ids) };
            foreach (var p in points)
                world.Targets.Add(new RegPoint(p));
            world.CreateTargetPairs();
            return world;
        }

        [Fact]
        public void TargetMatcherRegistersTwoScanWorldsOfKnownTargets()
        {
            var targets = new[]
            {
                new Point3D(0, 0, 0), new Point3D(4.1, 0.3, 0.2), new Point3D(1.2, 5.7, -0.4),
                new Point3D(-3.3, 2.2, 1.5), new Point3D(2.5, -4.4, 0.9)
            };
            var known = new Transform(new Quaternion(Vector3D.ZAxis, 0.6), new Vector3D(10, -5, 0.5), 1.0);
            int[] order = { 3, 0, 4, 1, 2 };
            var seen = new List<Point3D>();
            foreach (int i in order)
                seen.Add(known.ApplyTo(targets[i]));

            string[] noIds = { "", "", "", "", "" };
            var matcher = new TargetMatcher(World(targets, noIds), World(seen, noIds)) { UsingTargetIds = false };
            var constraints = new List<IntPair>();
            Assert.True(matcher.Match(constraints));

            Assert.Equal(5, constraints.Count);
            var from = new Point3D[5];
            var to = new Point3D[5];
            for (int k = 0; k < 5; k++)
            {
                Assert.Equal(constraints[k].First, order[constraints[k].Second]);
                from[k] = targets[constraints[k].First];
                to[k] = seen[constraints[k].Second];
            }
            var builder = new TransformBuilderEx();
            builder.AlignPoints(from, to);
            ITransform found = builder.GetTransform();

            Assert.True(found.Quaternion.EqualsWithinAbsoluteTolerance(known.Quaternion, 1e-9));
            foreach (var p in targets)
                Assert.True(found.ApplyTo(p).DistanceTo(known.ApplyTo(p)) < 1e-9);
        }
    }
}
