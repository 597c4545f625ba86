using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.SDK.Registration;
using Xunit;

namespace Math.Tests
{
    public class TargetPairMatchingTests
    {
        [Fact]
        public void PairWithMatchingIdsIsKeptOverACloserPairWithoutIds()
        {
            // A-B is 5 apart in both worlds, within the distance tolerance, and its IDs match; the
            // unnamed pair B-C fits D-E exactly but has no ID to match.
            ScanWorld world0 = RegistrationTests.World(
                new[] { new Point3D(0, 0, 0), new Point3D(5, 0, 0), new Point3D(5, 8, 0) },
                new[] { "A", "B", "" });
            ScanWorld world1 = RegistrationTests.World(
                new[] { new Point3D(100, 0, 0), new Point3D(105.005, 0, 0), new Point3D(200, 0, 0), new Point3D(200, 8, 0) },
                new[] { "A", "B", "", "" });

            var constraints = new List<IntPair>();
            Assert.True(new TargetMatcher(world0, world1).Match(constraints));

            Assert.Equal(new[] { new IntPair(0, 0), new IntPair(1, 1) }, constraints);
        }

        [Fact]
        public void PairWithMatchingIdsKeepsTheOrientationItsIdsGive()
        {
            // B-C fits exactly and its IDs match unswapped; level pairs fit equally well either
            // way round.
            ScanWorld world0 = RegistrationTests.World(
                new[] { new Point3D(0, 0, 0), new Point3D(5, 0, 0), new Point3D(5, 8, 0) },
                new[] { "A", "B", "C" });
            ScanWorld world1 = RegistrationTests.World(
                new[] { new Point3D(100, 0, 0), new Point3D(105.005, 0, 0), new Point3D(113.005, 0, 0) },
                new[] { "A", "B", "C" });

            var constraints = new List<IntPair>();
            Assert.True(new TargetMatcher(world0, world1).Match(constraints));

            Assert.Equal(new[] { new IntPair(1, 1), new IntPair(2, 2) }, constraints);
        }

        [Fact]
        public void MatchPairsReplacesWhatTheListHeld()
        {
            ScanWorld world0 = RegistrationTests.World(new[] { new Point3D(0, 0, 0), new Point3D(5, 0, 0) }, new[] { "", "" });
            ScanWorld world1 = RegistrationTests.World(new[] { new Point3D(10, 10, 0), new Point3D(10, 15, 0) }, new[] { "", "" });
            var matcher = new TargetMatcher(world0, world1);
            var constraints = new List<IntPair>();
            Assert.True(matcher.Match(constraints));
            var first = new List<IntPair>(constraints);
            Assert.Equal(2, first.Count);

            Assert.True(matcher.MatchPairs(constraints));

            Assert.Equal(first, constraints);
        }

        [Fact]
        public void MatchReplacesTheCandidateListsTheListHeld()
        {
            var targets = new[]
            {
                new Point3D(0, 0, 0), new Point3D(4.1, 0.3, 0.2), new Point3D(1.2, 5.7, -0.4),
                new Point3D(-3.3, 2.2, 1.5), new Point3D(2.5, -4.4, 0.9)
            };
            var known = new Transform(new Quaternion(Vector3D.ZAxis, 0.6), new Vector3D(10, -5, 0.5), 1.0);
            var seen = new Point3D[targets.Length];
            for (int i = 0; i < targets.Length; i++)
                seen[i] = known.ApplyTo(targets[i]);
            string[] noIds = { "", "", "", "", "" };
            var stale = new List<IntPair> { new IntPair(0, 4), new IntPair(1, 3) };
            var constraintsList = new List<List<IntPair>> { stale, stale, stale, stale, stale };

            Assert.True(new TargetMatcher(RegistrationTests.World(targets, noIds), RegistrationTests.World(seen, noIds)) { UsingTargetIds = false }.Match(constraintsList));

            Assert.DoesNotContain(stale, constraintsList);
            Assert.All(constraintsList, constraints => Assert.All(constraints, c => Assert.Equal(c.First, c.Second)));
        }
    }
}
