using System;
using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace SelviZa.SDK.Registration
{
    /// <summary>
    /// Finds matched target pairs between two ScanWorlds.
    /// </summary>
    public class TargetMatcher
    {
        private readonly ScanWorld[] _ScanWorlds = new ScanWorld[2];
        private readonly List<int>[] _MatchedTargetPairIndexes = new List<int>[2];

        private readonly int[] _TargetCount = new int[2]; // 0: For ScanWorld0, 1:For ScanWorld1

        private readonly TargetPair[] _SortedTargetPairs0;
        private readonly TargetPair[] _SortedTargetPairs1;

        private readonly SymmetricMatrix<int>[] _TargetPairCountMatrix = new SymmetricMatrix<int>[2];
        // stores the backup of _TargetPairCountMatrix
        private readonly SymmetricMatrix<int>[] _SavedTargetPairCountMatrix = new SymmetricMatrix<int>[2];
        private readonly SymmetricMatrix<LinkedList<IntPair>>[] _TargetPairListMatrix = new SymmetricMatrix<LinkedList<IntPair>>[2];
        // stores the backup of _TargetPairListMatrix
        private readonly SymmetricMatrix<LinkedList<IntPair>>[] _SavedTargetPairListMatrix = new SymmetricMatrix<LinkedList<IntPair>>[2];

        private readonly List<IntTriple>[] _MatchedTriangles = new List<IntTriple>[2];

        // the i-th element stores the number of matched triangles for the i-th target
        private readonly int[][] _TargetTriangleCounts = new int[2][];
        // the i-th element stores the number of connections for the i-th target row
        private readonly int[][] _ConnectedTargetCounts = new int[2][];
        // stores the backup of _ConnectedTargetCounts
        private readonly int[][] _SavedConnectedTargetCounts = new int[2][];

        // used in RemoveBadRows() and RestoreRows()
        private readonly LinkedList<RowInfo> _RemovedRowInfos = new LinkedList<RowInfo>();

        private readonly bool _Initialized;

        private double _DistanceTolerance;
        /// <summary>
        /// Gets and sets the tolerance value for the distance between target and the distance of target pairs.
        /// Target pairs are considered to be candidates for matched target pairs only when the
        /// difference between the distance distances of the pairs are below the threshold.
        /// </summary>
        public double DistanceTolerance
        {
            get { return _DistanceTolerance; }
            set { _DistanceTolerance = value; }
        }

        private bool _UsingTargetIds;
        /// <summary>
        /// Gets and sets the value whether using IDs of the targets or not.
        /// When the ScanWorlds are adjacent or overlapping, the targets share common target ids.
        /// </summary>
        public bool UsingTargetIds
        {
            get { return _UsingTargetIds; }
            set { _UsingTargetIds = value; }
        }

        private bool _AssumingZUp;
        /// <summary>
        /// Gets and sets the value whether assuming a Z-axis is up and is kept during
        /// the registration process. when this property is set "true", the process
        /// ignores any pairs of targets which have different {horizontal distance / height}.
        /// </summary>
        public bool AssumingZUp
        {
            get { return _AssumingZUp; }
            set { _AssumingZUp = value; }
        }

        private double _AngleTolerance; // in radian
        /// <summary>
        /// Gets and sets the tolerance value for the angle between target and the angle of target pairs.
        /// Target pairs are considered to be candidates for matched target pairs only when the
        /// difference between the distance angles of the pairs are below the threshold.
        /// </summary>
        /// <remarks>This property is valid only when the Z axis is up.</remarks>
        public double AngleTolerance
        {
            get { return _AngleTolerance; }
            set { _AngleTolerance = value; }
        }

        private int _MinMatchedTargetCount;
        /// <summary>
        /// Gets and sets the requirement minimum number of matched targets for successful registration.
        /// The value should be between 1 and 3.
        /// </summary>
        public int MinMatchedTargetCount
        {
            get { return _MinMatchedTargetCount; }
            set
            {
                // Only 1 to 3 are accepted. Match falls back to pair matching below 3 and to ID
                // matching below 2.
                if (value < 1 || value > 3)
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalArgument);

                _MinMatchedTargetCount = value;
            }
        }


        /// <summary>
        /// Initializes a new instance of the TargetMatcher with the specified ScanWorlds.
        /// </summary>
        /// <param name="scanWorld0"></param>
        /// <param name="scanWorld1"></param>
        public TargetMatcher(ScanWorld scanWorld0, ScanWorld scanWorld1)
        {
            _Initialized = false;

            // This is the default maximum difference between two pair distances, in the units of
            // the target coordinates.
            _DistanceTolerance = 9E-3;

            _AssumingZUp = true;
            _UsingTargetIds = true;
            // π/60 radians is 3 degrees.
            _AngleTolerance = Math.PI / 60d; // 3 degrees

            _ScanWorlds[0] = scanWorld0;
            _ScanWorlds[1] = scanWorld1;
            _TargetCount[0] = _ScanWorlds[0].Targets.Count;
            _TargetCount[1] = _ScanWorlds[1].Targets.Count;

            // With no targets on either side, the constructor returns early. The matrices stay
            // unallocated and _Initialized stays false, so every Match overload returns false.
            if (_TargetCount[0] < 1 || _TargetCount[1] < 1)
                return;

            _SortedTargetPairs0 = _ScanWorlds[0].SortedTargetPairs;
            _SortedTargetPairs1 = _ScanWorlds[1].SortedTargetPairs;

            for (int i = 0; i < 2; ++i)
            {
                var count = _ScanWorlds[i].Targets.Count;

                _ConnectedTargetCounts[i] = new int[count];
                _SavedConnectedTargetCounts[i] = new int[count];

                _TargetPairCountMatrix[i] = new SymmetricMatrix<int>();
                _SavedTargetPairCountMatrix[i] = new SymmetricMatrix<int>();

                _TargetPairListMatrix[i] = new SymmetricMatrix<LinkedList<IntPair>>();
                _SavedTargetPairListMatrix[i] = new SymmetricMatrix<LinkedList<IntPair>>();

                _TargetTriangleCounts[i] = new int[count];
                _MatchedTriangles[i] = new List<IntTriple>();

                _TargetPairCountMatrix[i].Init(count, 0);
                _SavedTargetPairCountMatrix[i].Init(count, 0);
                _TargetPairListMatrix[i].Init(count);
                _SavedTargetPairListMatrix[i].Init(count);

                _MatchedTargetPairIndexes[i] = new List<int>();
            }

            _RemovedRowInfos.Clear();

            _Initialized = true;
        }

        private void BuildMatchedTargetPairsMatrix()
        {
            // A target pair needs at least two targets on each side.
            if (_TargetCount[0] < 2 || _TargetCount[1] < 2)
                return;

            int startIndex0 = 0;
            int startIndex1 = 0;

            int targetPairCount0 = _SortedTargetPairs0.Length;
            int targetPairCount1 = _SortedTargetPairs1.Length;

            for (int index0 = 0; index0 < targetPairCount0; ++index0)
            {
                double distance0 = _SortedTargetPairs0[index0].Distance;

                // check the next several target pairs with lower distance in _SortedTargetPairs1
                for (int i = startIndex0; i >= 0; --i)
                {
                    double distance1 = _SortedTargetPairs1[i].Distance;

                    if (distance1 - distance0 < -_DistanceTolerance || distance1 - distance0 > _DistanceTolerance)
                        break;

                    if (_AssumingZUp)
                    {
                        if (Math.Abs(_SortedTargetPairs0[index0].Angle - _SortedTargetPairs1[i].Angle) > _AngleTolerance)
                            continue;
                    }

                    AddMatchedTargetPairToMatrix(index0, i);
                    startIndex1 = i;
                }

                // check the next several target pairs which have higher distance in _SortedTargetPairs1
                for (int i = startIndex0 + 1; i < targetPairCount1; ++i)
                {
                    double distance1 = _SortedTargetPairs1[i].Distance;
                    if (distance1 - distance0 > _DistanceTolerance)
                        break;

                    if (distance1 - distance0 < -_DistanceTolerance)
                        continue;

                    if (_AssumingZUp)
                    {
                        if (Math.Abs(_SortedTargetPairs0[index0].Angle - _SortedTargetPairs1[i].Angle) > _AngleTolerance)
                            continue;
                    }

                    AddMatchedTargetPairToMatrix(index0, i);
                    startIndex1 = i;
                }

                // Both pair arrays are sorted by distance, so the search for the next, longer pair
                // in the first array resumes at the last index that matched in the second. This
                // avoids rescanning from the start.
                startIndex0 = startIndex1;
            }

            GetConnectedTargetCounts(_TargetPairCountMatrix[0], _ConnectedTargetCounts[0]);
            GetConnectedTargetCounts(_TargetPairCountMatrix[1], _ConnectedTargetCounts[1]);
        }

        /// <summary>
        /// Removes wrong connections from the matched target pairs matrix.
        /// </summary>
        /// <returns></returns>
        public bool RefineMatchedTargetPairsMatrix()
        {
            while (true)
            {
                // refine the connections iteratively

                // if no matched triangle exists, find the matched triangles
                // otherwise refine the matched triangles themselves
                if (_MatchedTriangles[0].Count == 0 || _MatchedTriangles[1].Count == 0)
                {
                    // The first pass searches the pair matrix for triangles. Later passes only
                    // filter the existing triangles against targets that are still connected.
                    if (!FindMatchedTrianglesAndCalculateTargetWeights())
                        return false;
                }
                else
                {
                    if (!RefineMatchedTrianglesAndCalculateTargetWeights())
                        return false;
                }

                // build target pair matrix from the refined matched triangles
                // so that following low-count targets removal process works adequately
                BuildTargetPairMatrixFromMatchedTriangles(_MatchedTriangles[0], _MatchedTriangles[1]);

                // remove rows which have low triangle weight
                int minValueInWeight0 = 0;
                int maxValueInWeight0 = 0;
                GetMinMaxNonZeroValue(_TargetTriangleCounts[0], ref minValueInWeight0, ref maxValueInWeight0);

                // Rows are dropped at the minimum weight only when that minimum is below a quarter
                // of the maximum, using integer arithmetic. With max 20, 20*25/100 = 5, so min 3
                // gives threshold 3 and every row with weight 3 or less goes. Min 6 gives
                // threshold 0, so only rows with zero weight or fewer than two connections go.
                int threshold0 = (minValueInWeight0 < maxValueInWeight0 * 25 / 100) ? minValueInWeight0 : 0;
                int removedRowsCount0 = RemoveLowWeightRows(0, threshold0, false);

                int minValueInWeight1 = 0;
                int maxValueInWeight1 = 0;
                GetMinMaxNonZeroValue(_TargetTriangleCounts[1], ref minValueInWeight1, ref maxValueInWeight1);

                int threshold1 = (minValueInWeight1 < maxValueInWeight1 * 25 / 100) ? minValueInWeight1 : 0;
                int removedRowsCount1 = RemoveLowWeightRows(1, threshold1, false);

                // The loop stops once neither ScanWorld loses a row, so the weights and matrix are
                // stable.
                if (removedRowsCount0 == 0 && removedRowsCount1 == 0)
                    break;
            }

            return true;
        }

        private void AddMatchedTargetPairToMatrix(int pairIndex0, int pairIndex1)
        {
            var targetPair0 = _SortedTargetPairs0[pairIndex0];

            int index01 = targetPair0.Index0;
            int index02 = targetPair0.Index1;

            var targetPair1 = _SortedTargetPairs1[pairIndex1];

            int index11 = targetPair1.Index0;
            int index12 = targetPair1.Index1;

            AddMatchedTargetPairToMatrix(MakeIntPair(index01, index02), MakeIntPair(index11, index12));

            // The sorted-pair indexes are recorded in parallel lists, one entry per candidate
            // match, for FindBestMatchedTargetPairs.
            _MatchedTargetPairIndexes[0].Add(pairIndex0);
            _MatchedTargetPairIndexes[1].Add(pairIndex1);
        }

        private void AddMatchedTargetPairToMatrix(IntPair pair0, IntPair pair1)
        {
            int tp00 = pair0.First;
            int tp01 = pair0.Second;

            int tp10 = pair1.First;
            int tp11 = pair1.Second;

            // add a new weighted vertex (edge) between the two vertices (ex: A -- B, Weight of edge between A and B: 1)
            // - if the edge doesn't exist yet, a new edge(A--B) is added with the weight "1"
            // - if the edge already exists, the weight of the edge is incremented by one
            if (_TargetPairListMatrix[0][tp00, tp01] == null)
            {
                _TargetPairListMatrix[0][tp00, tp01] = new LinkedList<IntPair>();
                _TargetPairListMatrix[0][tp00, tp01].AddLast(pair1);

                // The count matrix and list matrix for one ScanWorld are kept in step here, in
                // RemoveRow and in RestoreRow. A count of 1 means the target pair has exactly one
                // unambiguous partner.
                _TargetPairCountMatrix[0][tp00, tp01] = _TargetPairCountMatrix[0][tp00, tp01] + 1;
            }
            else if (!_TargetPairListMatrix[0][tp00, tp01].Contains(pair1))
            {
                _TargetPairListMatrix[0][tp00, tp01].AddLast(pair1);

                _TargetPairCountMatrix[0][tp00, tp01] = _TargetPairCountMatrix[0][tp00, tp01] + 1;
            }

            if (_TargetPairListMatrix[1][tp10, tp11] == null)
            {
                _TargetPairListMatrix[1][tp10, tp11] = new LinkedList<IntPair>();
                _TargetPairListMatrix[1][tp10, tp11].AddLast(pair0);

                _TargetPairCountMatrix[1][tp10, tp11] = _TargetPairCountMatrix[1][tp10, tp11] + 1;
            }
            else if (!_TargetPairListMatrix[1][tp10, tp11].Contains(pair0))
            {
                _TargetPairListMatrix[1][tp10, tp11].AddLast(pair0);

                _TargetPairCountMatrix[1][tp10, tp11] = _TargetPairCountMatrix[1][tp10, tp11] + 1;
            }
        }

        private void ClearTargetPairMatrix(int swIndex)
        {
            var matrix = _TargetPairCountMatrix[swIndex];
            var listMatrix = _TargetPairListMatrix[swIndex];
            int[] targetCounts = _ConnectedTargetCounts[swIndex];

            int targetCount = _TargetCount[swIndex];

            for (int i = 0; i < targetCount; ++i)
            {
                // A zero-count row has no nonzero cells to clear. Because the matrix is symmetric,
                // clearing row i also clears (j, i).
                if (targetCounts[i] == 0)
                    continue;

                for (int j = 0; j < targetCount; ++j)
                {
                    matrix[i, j] = 0;

                    if (listMatrix[i, j] != null)
                    {
                        listMatrix[i, j].Clear();
                        listMatrix[i, j] = null;
                    }
                }

                targetCounts[i] = 0;
            }
        }

        private void ClearTargetPairMatrix()
        {
            ClearTargetPairMatrix(0);
            ClearTargetPairMatrix(1);
        }

        private void BuildTargetPairMatrixFromMatchedTriangles(IList<IntTriple> triangles0, IList<IntTriple> triangles1)
        {
            ClearTargetPairMatrix();

            // The triangle lists are parallel, and each triangle contributes its three edges with
            // matching vertex order on both sides.
            int count = triangles0.Count;
            for (int i = 0; i < count; ++i)
            {
                int t0I0 = triangles0[i].Index0;
                int t0I1 = triangles0[i].Index1;
                int t0I2 = triangles0[i].Index2;

                int t1I0 = triangles1[i].Index0;
                int t1I1 = triangles1[i].Index1;
                int t1I2 = triangles1[i].Index2;

                AddMatchedTargetPairToMatrix(MakeIntPair(t0I0, t0I1), MakeIntPair(t1I0, t1I1));
                AddMatchedTargetPairToMatrix(MakeIntPair(t0I0, t0I2), MakeIntPair(t1I0, t1I2));
                AddMatchedTargetPairToMatrix(MakeIntPair(t0I1, t0I2), MakeIntPair(t1I1, t1I2));
            }

            GetConnectedTargetCounts(_TargetPairCountMatrix[0], _ConnectedTargetCounts[0]);
            GetConnectedTargetCounts(_TargetPairCountMatrix[1], _ConnectedTargetCounts[1]);
        }

        private int RemoveLowWeightRows(int swIndex, int weightThreshold, bool saveRowInfo)
        {
            int cwIndex = swIndex;

            // count vertices in the graph
            int[] connectedCounts = _ConnectedTargetCounts[cwIndex];

            // get individual weight of vertex
            int[] triangleCounts = _TargetTriangleCounts[cwIndex];

            int rowCount = _TargetTriangleCounts[cwIndex].Length;
            int removedRowCount = 0;

            for (int i = 0; i < rowCount; ++i)
            {
                if (connectedCounts[i] > 0)  // if there is connection for a target
                {
                    // A row is also removed when it has fewer than two connections, because such a
                    // target cannot be a triangle vertex.
                    if (triangleCounts[i] <= weightThreshold || connectedCounts[i] < 2)
                    {
                        RemoveRow(swIndex, i, saveRowInfo);

                        // The weight is zeroed so a removed row does not count in later min/max
                        // weight passes.
                        triangleCounts[i] = 0;

                        ++removedRowCount;
                    }
                }
            }

            return removedRowCount;
        }

        private void ResetTargetWeights()
        {
            int targetCount0 = _TargetCount[0];
            int targetCount1 = _TargetCount[1];

            for (int i = 0; i < targetCount0; ++i)
                _TargetTriangleCounts[0][i] = 0;

            for (int i = 0; i < targetCount1; ++i)
                _TargetTriangleCounts[1][i] = 0;
        }

        private bool FindMatchedTrianglesAndCalculateTargetWeights()
        {
            ResetTargetWeights();

            var targetPairMatrix0 = _TargetPairListMatrix[0];
            var connectedTargetCounts0 = _ConnectedTargetCounts[0];
            var targetTriangleCounts0 = _TargetTriangleCounts[0];
            var targetTriangleCounts1 = _TargetTriangleCounts[1];

            var triangles0 = _MatchedTriangles[0];
            var triangles1 = _MatchedTriangles[1];

            int rowCount = connectedTargetCounts0.Length;
            // i < j < k is enforced by the loop bounds, so each unordered triangle in the first
            // ScanWorld is visited once per matching pair combination.
            for (int i = 0; i < rowCount - 2; ++i)
            {
                if (connectedTargetCounts0[i] == 0)
                    continue;

                for (int j = i + 1; j < rowCount - 1; ++j)
                {
                    if (i == j || connectedTargetCounts0[j] == 0)
                        continue;

                    var lPairs = targetPairMatrix0[i, j];  // find the target pair matched to i-th, j-th vertex
                    if (lPairs == null || lPairs.Count == 0)
                        continue;

                    foreach (var cTargetPair in lPairs)
                    {
                        int i1I0 = cTargetPair.First;  // first vertex in target pair
                        int i1I1 = cTargetPair.Second;  // second vertex in target pair

                        for (int k = j + 1; k < rowCount; ++k)
                        {
                            if (k == i || k == j || connectedTargetCounts0[k] == 0)
                                continue;

                            // find all the target pairs connected with the i-th target
                            var targetPairs0 = targetPairMatrix0[i, k];
                            if (targetPairs0 == null || targetPairs0.Count == 0)
                                continue;

                            // find all the target pairs connected with the j-th target
                            var targetPairs1 = targetPairMatrix0[j, k];
                            if (targetPairs1 == null || targetPairs1.Count == 0)
                                continue;

                            foreach (var targetPair0 in targetPairs0)  // find the target pair matched to the i-th target from targetPairs0
                            {
                                bool needSwapping = false;

                                int i2I1;

                                // The pair found for (i, k) must share one end with the pair
                                // (i1I0, i1I1) matched to (i, j). If it shares i1I1 instead of
                                // i1I0, the roles of the two ends are reversed, and the stored
                                // triangle swaps them so its vertices line up with i, j and k.
                                if (targetPair0.First == i1I0)
                                {
                                    i2I1 = targetPair0.Second;
                                }
                                else if (targetPair0.Second == i1I0)
                                {
                                    i2I1 = targetPair0.First;
                                }
                                else if (targetPair0.First == i1I1)
                                {
                                    i2I1 = targetPair0.Second;
                                    needSwapping = true;
                                }
                                else if (targetPair0.Second == i1I1)
                                {
                                    i2I1 = targetPair0.First;
                                    needSwapping = true;
                                }
                                else
                                {
                                    continue;
                                }

                                // The pair found for (j, k) must join the remaining end of the (i,
                                // j) match with the far end i2I1 of the (i, k) match, closing a
                                // triangle in both ScanWorlds. Both orders of its ends are
                                // accepted.
                                foreach (var targetPair1 in targetPairs1)  // find the target pair matched to the j-th target from targetPairs1
                                {
                                    if (!needSwapping)
                                    {
                                        if (targetPair1.First == i2I1)
                                        {
                                            if (targetPair1.Second == i1I1)
                                            {
                                                // now we have found a matched triangle
                                                ++targetTriangleCounts0[i];  // increment weight of the i-th target
                                                ++targetTriangleCounts0[j];  // increment weight of the j-th target
                                                ++targetTriangleCounts0[k];  // increment weight of the k-th target

                                                ++targetTriangleCounts1[i1I0];  // increment weight of the i1_0-th target
                                                ++targetTriangleCounts1[i1I1];  // increment weight of the i1_1-th target
                                                ++targetTriangleCounts1[i2I1];  // increment weight of the i2_1-th target

                                                // triangles0[n] and triangles1[n] stay parallel.
                                                // Index0, Index1 and Index2 of one correspond to the
                                                // same positions in the other, and later constraint
                                                // building depends on this.
                                                triangles0.Add(new IntTriple(i, j, k));
                                                triangles1.Add(new IntTriple(i1I0, i1I1, i2I1));
                                            }
                                        }
                                        else if (targetPair1.Second == i2I1)
                                        {
                                            if (targetPair1.First == i1I1)
                                            {
                                                // now we have found a matched triangle
                                                ++targetTriangleCounts0[i];  // increment weight of the i-th target
                                                ++targetTriangleCounts0[j];  // increment weight of the j-th target
                                                ++targetTriangleCounts0[k];  // increment weight of the k-th target

                                                ++targetTriangleCounts1[i1I0];  // increment weight of the i1_0-th target
                                                ++targetTriangleCounts1[i1I1];  // increment weight of the i1_1-th target
                                                ++targetTriangleCounts1[i2I1];  // increment weight of the i2_1-th target

                                                triangles0.Add(new IntTriple(i, j, k));
                                                triangles1.Add(new IntTriple(i1I0, i1I1, i2I1));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (targetPair1.First == i2I1)
                                        {
                                            if (targetPair1.Second == i1I0)
                                            {
                                                // now we have found a matched triangle
                                                ++targetTriangleCounts0[i];  // increment weight of the i-th target
                                                ++targetTriangleCounts0[j];  // increment weight of the j-th target
                                                ++targetTriangleCounts0[k];  // increment weight of the k-th target

                                                ++targetTriangleCounts1[i1I0];  // increment weight of the i1_0-th target
                                                ++targetTriangleCounts1[i1I1];  // increment weight of the i1_1-th target
                                                ++targetTriangleCounts1[i2I1];  // increment weight of the i2_1-th target

                                                triangles0.Add(new IntTriple(i, j, k));
                                                triangles1.Add(new IntTriple(i1I1, i1I0, i2I1));  // Triangle with swapped order
                                            }
                                        }
                                        else if (targetPair1.Second == i2I1)
                                        {
                                            if (targetPair1.First == i1I0)
                                            {
                                                // now we have found a matched triangle
                                                ++targetTriangleCounts0[i];  // increment weight of the i-th target
                                                ++targetTriangleCounts0[j];  // increment weight of the j-th target
                                                ++targetTriangleCounts0[k];  // increment weight of the k-th target

                                                ++targetTriangleCounts1[i1I0];  // increment weight of the i1_0-th target
                                                ++targetTriangleCounts1[i1I1];  // increment weight of the i1_1-th target
                                                ++targetTriangleCounts1[i2I1];  // increment weight of the i2_1-th target

                                                triangles0.Add(new IntTriple(i, j, k));
                                                triangles1.Add(new IntTriple(i1I1, i1I0, i2I1));  // Triangle with swapped order
                                            }
                                        }
                                    }
                                } // end of foreach (targetPair1 in targetPairs1)
                            } // end of foreach (targetPair0 in targetPairs0)
                        }
                    } // end of foreach (cTargetPair in lPairs)
                }
            }

            // Success requires at least one triangle. The target weights are the number of
            // triangles each target belongs to.
            return _MatchedTriangles[0].Count > 0;
        }

        private bool RefineMatchedTrianglesAndCalculateTargetWeights()
        {
            ResetTargetWeights();

            var triangles0 = _MatchedTriangles[0];
            var triangles1 = _MatchedTriangles[1];
            var connectedTargetCounts0 = _ConnectedTargetCounts[0];
            var connectedTargetCounts1 = _ConnectedTargetCounts[1];
            var targetTriangleCounts0 = _TargetTriangleCounts[0];
            var targetTriangleCounts1 = _TargetTriangleCounts[1];

            var tempTriangles0 = new List<IntTriple>();
            var tempTriangles1 = new List<IntTriple>();

            int triangleCount = triangles0.Count;
            for (int index = 0; index < triangleCount; ++index)
            {
                var triangle0 = triangles0[index];

                // A triangle is dropped when any of its vertices in either ScanWorld has lost all
                // connections.
                if (connectedTargetCounts0[triangle0.Index0] == 0 ||
                    connectedTargetCounts0[triangle0.Index1] == 0 ||
                    connectedTargetCounts0[triangle0.Index2] == 0)
                {
                    continue;
                }

                var triangle1 = triangles1[index];

                if (connectedTargetCounts1[triangle1.Index0] == 0 ||
                    connectedTargetCounts1[triangle1.Index1] == 0 ||
                    connectedTargetCounts1[triangle1.Index2] == 0)
                {
                    continue;
                }

                // now we have found a matched triangle
                ++targetTriangleCounts0[triangle0.Index0];  // increment weight of the node 0
                ++targetTriangleCounts0[triangle0.Index1];  // increment weight of the node 1
                ++targetTriangleCounts0[triangle0.Index2];  // increment weight of the node 2

                ++targetTriangleCounts1[triangle1.Index0];  // increment weight of the node 0
                ++targetTriangleCounts1[triangle1.Index1];  // increment weight of the node 1
                ++targetTriangleCounts1[triangle1.Index2];  // increment weight of the node 2

                tempTriangles0.Add(triangle0);
                tempTriangles1.Add(triangle1);
            }

            // The lists are replaced rather than filtered in place, so indexes into the old lists
            // stay valid during the loop.
            _MatchedTriangles[0] = tempTriangles0;
            _MatchedTriangles[1] = tempTriangles1;

            return tempTriangles0.Count > 0;
        }

        /// <summary>
        /// Finds matched targets.
        /// </summary>
        /// <param name="constraints">Gets a list of constraints.</param>
        /// <returns>Returns true if enough matched targets are found, otherwise false.</returns>
        /// <remarks>
        /// List object that is passed as a constraint parameter is cleared first.
        /// </remarks>
        public bool Match(List<IntPair> constraints)
        {
            constraints.Clear();

            var constraintsList = new List<List<IntPair>>();

            if (Match(constraintsList))
            {
                // A single candidate needs no scoring.
                if (constraintsList.Count == 1)
                {
                    CloneList(constraintsList[0], constraints);
                }
                else
                {
                    List<IntPair> bestConstraints = FindBestConstraints(_ScanWorlds[0], _ScanWorlds[1], _UsingTargetIds,
                                                                        _DistanceTolerance, constraintsList);

                    CloneList(bestConstraints, constraints);
                }

                return true;
            }

            // Pair matching compares pair angles, so it is tried only when a Z-up orientation is
            // assumed.
            if (_MinMatchedTargetCount < 3 && _AssumingZUp)
            {
                constraints.Clear();

                if (MatchPairs(constraints))
                    return true;
            }

            // A single ID-matched target is accepted only when one matched target is enough.
            if (_MinMatchedTargetCount < 2 && _UsingTargetIds)
            {
                constraints.Clear();

                if (MatchTargetsByIdFast(_ScanWorlds[0], _ScanWorlds[1], constraints) > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Finds matched targets.
        /// </summary>
        /// <param name="constraintsList">Gets a list of constraints.</param>
        /// <returns>Returns true if enough matched targets are found, otherwise false.</returns>
        /// <remarks>
        /// List object that is passed as a constraint parameter is cleared first.
        /// </remarks>
        public bool Match(List<List<IntPair>> constraintsList)
        {
            constraintsList.Clear();

            if (!_Initialized)
                return false;

            BuildMatchedTargetPairsMatrix();  // initial matched target pairs matrix is built

            // Fewer than three targets on either side cannot form a triangle. The pair matrix is
            // still built first, so MatchPairs can use it afterwards.
            if (_TargetCount[0] < 3 || _TargetCount[1] < 3)
                return false;

            if (!RefineMatchedTargetPairsMatrix())  // the matched target pairs matrix is refined iteratively
                return false;

            // now get the lowest count of constraints
            int[] connectedTargetCounts0 = _ConnectedTargetCounts[0];
            int[] connectedTargetCounts1 = _ConnectedTargetCounts[1];

            // finds the least count from two connectedTargetCounts.
            int maxPossibleConstraintCount = GetMaxConstraintCount(connectedTargetCounts0, connectedTargetCounts1);

            // If at most three targets can be fully connected, each matched triangle becomes its
            // own candidate list of three constraints.
            if (maxPossibleConstraintCount == 3)
            {
                CreateConstraintsFromMatchedTriangles(_MatchedTriangles[0], _MatchedTriangles[1], constraintsList);

                return true;
            }

            // now find possible number of constraints from matchedTargetPair
            int swIndex0 = -1;
            int constraintCount = 0;

            for (int i = 0; i < 2; ++i)
            {
                if (PossibleToCreateConstraints(_ConnectedTargetCounts[i], ref constraintCount))
                {
                    swIndex0 = i;

                    break;
                }
            }

            if (swIndex0 >= 0)
            {
                // A target in the other ScanWorld with constraintCount - 2 or fewer connections
                // cannot belong to a fully connected group of constraintCount targets, so it is
                // removed. The removal is saved so it can be undone.
                RemoveBadRows(1 - swIndex0, constraintCount - 2, true);

                // A constraint set is built only if removing weak rows did not reduce the clique
                // size achievable in ScanWorld 0. Otherwise the exhaustive removal search runs.
                if (GetMaxConstraintCount(connectedTargetCounts0) == maxPossibleConstraintCount)
                {
                    var constraints = new List<IntPair>();

                    if (CreateConstraints(swIndex0, constraints))
                    {
                        constraintsList.Add(constraints);

                        return true;
                    }
                }
            }

            return RemoveWorstAndMatch(constraintsList);
        }

        /// <summary>
        /// Finds matched targets using the given two target pairs.
        /// </summary>
        /// <param name="constraints">Gets a list of constraints.</param>
        /// <returns>Returns true if enough matched targets are found, otherwise false.</returns>
        /// <remarks>
        /// Any pair of targets is ignored if the coordinate system is not Z-up.
        /// List object that is passed as a constraint parameter is cleared first.
        /// </remarks>
        public bool MatchPairs(List<IntPair> constraints)
        {
            if (!_Initialized)
                return false;

            IntPair matchedPair0, matchedPair1;
            if (!FindBestMatchedTargetPairs(out matchedPair0, out matchedPair1))
                return false;

            CreateConstraintsFromMatchedPair(matchedPair0, matchedPair1, constraints);

            return true;
        }

        /// <summary>
        /// Checks the two target IDs are equal or not.
        /// </summary>
        /// <param name="id0">A target ID.</param>
        /// <param name="id1">A target ID.</param>
        /// <returns>Returns 1 when the ids are equal.
        /// Returns 0 when one of ids are empty.
        /// Returns -1 when not equal.</returns>
        private static int TargetIdMatches(string id0, string id1)
        {
            // An empty ID matches anything and counts as neither a match nor a mismatch.
            if (id0 == "" || id1 == "")
                return 0;

            return (id0 == id1) ? 1 : -1;
        }

        /// <summary>
        /// Find the better pair from two pair of target Ids, one pair is (targetIds0[0], targetIds1[0]).
        /// and (targetIds0[1], targetIds1[1]), and other pair is (targetIds0[0], targetIds1[1]) and
        /// (targetIds0[1], targetIds1[0]).
        /// An empty identifier means it is 'no Id' so it can be any other concrete value.
        /// </summary>
        /// <param name="targetIds0">Array of 2 target ids from a first ScanWorld.</param>
        /// <param name="targetIds1">Array of 2 target ids from a second ScanWorld.</param>
        /// <param name="swapped">Returns true if one pair matches better.</param>
        /// <returns>Returns 2 if both pair have identical value. Returns 1 if a pair
        /// match better than other pair. Returns -1 if there id mismatch. Returns 0 if all ids are empty.</returns>
        /// <remarks>
        /// When there is a match with the same ScanWorld then it is a perfect match. In this situation
        /// we can immediately return, because there is no better match either with this or with the
        /// other pair. At Id mismatch we return -1 to eliminate it from the result. At second pair's mismatch
        /// we return the positive number of first pair, because it can have a match.
        /// When one of the ids are empty then match can be either bidirectional.
        /// If the legit numbers are equal, then we go into ambiguous situation and need examine further
        /// with the measured data, so we switch off boolean \c swapped.
        /// </remarks>
        private static int GetMaxMatchedIdCount(string[] targetIds0, string[] targetIds1, out bool swapped)
        {
            int matchNoSwap = 0, mismatchNoSwap=0;
            int matchYesSwap = 0, mismatchYesSwap=0;

            // calculate the total number of matching target Ids
            int matchingCount0 = TargetIdMatches(targetIds0[0], targetIds1[0]);
            if (matchingCount0 > 0)
                ++matchNoSwap;
            else if (matchingCount0 < 0)
                ++mismatchNoSwap;

            int matchingCount1 = TargetIdMatches(targetIds0[1], targetIds1[1]);
            if (matchingCount1 > 0)
                ++matchNoSwap;
            else if (matchingCount1 < 0)
                ++mismatchNoSwap;

            // Example: ("A","B") against ("A","B") returns 2 unswapped immediately. ("A","B")
            // against ("B","A") returns 2 swapped after the second check.
            if (matchNoSwap == 2)
            {
                // total match, we immediately return
                swapped = false;
                return matchNoSwap;
            }

            // calculate uncommitted matchings if the pairs are swapped
            matchingCount0 = TargetIdMatches(targetIds0[0], targetIds1[1]);
            if (matchingCount0 > 0)
                ++matchYesSwap;
            else if (matchingCount0 < 0)
                ++mismatchYesSwap;

            matchingCount1 = TargetIdMatches(targetIds0[1], targetIds1[0]);
            if (matchingCount1 > 0)
                ++matchYesSwap;
            else if (matchingCount1 < 0)
                ++mismatchYesSwap;

            if (matchYesSwap == 2)
            {
                swapped = true;
                return matchYesSwap;
            }

            // compare matchings of two pairs
            if (matchNoSwap > matchYesSwap &&  0 == mismatchNoSwap)
            {
                swapped = false;
                return matchNoSwap;
            }

            if (matchYesSwap > matchNoSwap && 0 == mismatchYesSwap)
            {
                swapped = true;
                return matchYesSwap;
            }

            // there is no match, we have to find the pair matched with real values
            swapped = false;

            // -1 means the IDs contradict each other in both orders, and the caller discards this
            // pair. 0 leaves the choice to geometry.
            if (mismatchNoSwap > 0 || mismatchYesSwap > 0)
                return -1;

            return 0;
        }

        private static double CalculateTargetPairMatchingError(TargetPair targetPair0, TargetPair targetPair1, bool swapped)
        {
            double deltaDistance = Math.Abs(targetPair0.Distance - targetPair1.Distance);
            double averageDistance = (targetPair0.Distance + targetPair1.Distance) / 2;

            // The error is the distance difference plus the lateral offset the angle difference
            // produces at the mean distance. For example, 0.002 + 10·tan(0.01) ≈ 0.102. Reversing
            // the pair's direction is treated as negating its Angle, so the sum of angles is used.
            if (!swapped)
            {
                double deltaAngle = Math.Abs(targetPair0.Angle - targetPair1.Angle);

                return deltaDistance + averageDistance * Math.Tan(deltaAngle);
            }
            else
            {
                double deltaAngle = Math.Abs(targetPair0.Angle + targetPair1.Angle);

                return deltaDistance + averageDistance * Math.Tan(deltaAngle);
            }
        }

        private bool FindBestMatchedTargetPairs(out IntPair pair0, out IntPair pair1)
        {
            int pairCount = _MatchedTargetPairIndexes[0].Count;

            double matchingError = double.MaxValue;
            int bestPairIndex = -1;
            int tolerance = 0;
            bool swapped = false;

            Console.WriteLine("{0} vs {1}", _ScanWorlds[0].Name, _ScanWorlds[1].Name);
            Console.WriteLine("pair count: {0}", pairCount);

            string[] sourceIds = new string[2];
            string[] referenceIds = new string[2];

            for (int index = 0; index < pairCount; ++index)
            {
                TargetPair targetPair0 = _SortedTargetPairs0[_MatchedTargetPairIndexes[0][index]];
                TargetPair targetPair1 = _SortedTargetPairs1[_MatchedTargetPairIndexes[1][index]];

                sourceIds[0] = _ScanWorlds[0].TargetIds[targetPair0.Index0];
                sourceIds[1] = _ScanWorlds[0].TargetIds[targetPair0.Index1];
                referenceIds[0] = _ScanWorlds[1].TargetIds[targetPair1.Index0];
                referenceIds[1] = _ScanWorlds[1].TargetIds[targetPair1.Index1];

                bool pairSwapped = false;
                int matchingCount = 0;

                if (_UsingTargetIds)
                {
                    matchingCount = GetMaxMatchedIdCount(sourceIds, referenceIds, out pairSwapped);
                }

                if (matchingCount >= 0) // value -1 means mismatching Ids
                {
                    // tolerance holds the best ID match count so far. A pair with more ID matches
                    // wins outright whatever its geometric error, and ties are decided by the
                    // smaller error.
                    if (matchingCount > tolerance)
                    {
                        tolerance = matchingCount;
                        matchingError = CalculateTargetPairMatchingError(targetPair0, targetPair1, pairSwapped);
                        bestPairIndex = index;
                        swapped = pairSwapped;
                    }
                    else if (matchingCount == tolerance)
                    {
                        double mismatch0 = CalculateTargetPairMatchingError(targetPair0, targetPair1, false);
                        double mismatch1 = CalculateTargetPairMatchingError(targetPair0, targetPair1, true);
                        // Without ID matches, the orientation with the smaller error is used. On
                        // equal error, the swapped orientation is chosen.
                        if (matchingCount == 0)
                            pairSwapped = mismatch0 >= mismatch1 ? true : false;
                        double minimalDiff = (matchingCount == 0) ? Math.Min(mismatch0, mismatch1) : (pairSwapped ? mismatch1 : mismatch0);

                        if (minimalDiff < matchingError)
                        {
                            matchingError = minimalDiff;
                            bestPairIndex = index;
                            swapped = pairSwapped;
                        }
                    }
                }
            }

            // No candidate survived, because there were no matched pairs or every one had
            // conflicting IDs.
            if (bestPairIndex < 0)
            {
                pair0 = null;
                pair1 = null;

                return false;
            }

            {
                TargetPair targetPair0 = _SortedTargetPairs0[_MatchedTargetPairIndexes[0][bestPairIndex]];
                TargetPair targetPair1 = _SortedTargetPairs1[_MatchedTargetPairIndexes[1][bestPairIndex]];

                if (swapped == false)
                {
                    pair0 = new IntPair(targetPair0.Index0, targetPair0.Index1);
                    pair1 = new IntPair(targetPair1.Index0, targetPair1.Index1);
                }
                else
                {
                    pair0 = new IntPair(targetPair0.Index0, targetPair0.Index1);
                    pair1 = new IntPair(targetPair1.Index1, targetPair1.Index0);
                }

                Console.WriteLine("Matched");
                Console.WriteLine("targetPair0: {0}, {1}", _ScanWorlds[0].TargetIds[pair0.First], _ScanWorlds[0].TargetIds[pair0.Second]);
                Console.WriteLine("targetPair1: {0}, {1}", _ScanWorlds[1].TargetIds[pair1.First], _ScanWorlds[1].TargetIds[pair1.Second]);

                return true;
            }
        }

        private bool CreateConstraints(int swIndex, List<IntPair> constraints)
        {
            constraints.Clear();

            // The matrices are saved first because the rounds below remove rows without saving
            // them. The failure paths restore this snapshot.
            BackupMatrixes();

            int cwIndex = swIndex;

            SymmetricMatrix<int> targetPairCountMatrix = _TargetPairCountMatrix[cwIndex];
            SymmetricMatrix<LinkedList<IntPair>> targetPairListMatrix = _TargetPairListMatrix[cwIndex];

            int count = GetPositiveValueCount(_ConnectedTargetCounts[cwIndex]);  // get the number of possible connections
            if (count < 3)
                return false;

            var sourcePairs = new List<IntPair>();
            var targetPairs = new List<IntPair>();

            // Find most contacted vertex and remove all vertices not connected to it from the graph
            while (true)
            {
                // Each round takes the row with the most unambiguous, single-partner connections.
                // It then turns that star of pairs into constraints and removes the matched rows,
                // repeating until no such row is left.
                int sbw = FindBestRowWithSingleConnection(targetPairCountMatrix, _ConnectedTargetCounts[cwIndex]);
                if (sbw < 0)
                    break;

                GetSingleConnectionTargetPairs(_ConnectedTargetCounts[cwIndex], targetPairCountMatrix, targetPairListMatrix,
                                               sbw, sourcePairs, targetPairs);

                // make pairs of correspondences (aka target pairs)
                var tempConstraints = new List<IntPair>();

                if (!CreateConstraintsFromTargetPairs((swIndex == 0) ? sourcePairs : targetPairs,
                                                      (swIndex == 0) ? targetPairs : sourcePairs,
                                                      tempConstraints))
                    break;

                // All connected targets are matched, so the constraints are complete.
                if (constraints.Count + tempConstraints.Count == count)  // if all targets are matched
                {
                    constraints.AddRange(tempConstraints);

                    return true;
                }

                // Trailing constraints are dropped until at least three connected targets remain
                // outside the accepted set. This leaves enough rows for a later round to find
                // another shared-vertex star.
                while (count - constraints.Count - tempConstraints.Count < 3)
                    tempConstraints.RemoveAt(tempConstraints.Count - 1);

                if (tempConstraints.Count == 0)
                    break;

                constraints.AddRange(tempConstraints);

                RemoveConnectionUsingConstraints(constraints, false);
            }

            // Find first vertex in graph with any connection
            int rowIndex = Array.FindIndex(_ConnectedTargetCounts[cwIndex], GreaterThanZero);

            // it may happen that the algorithm through previous vertex for all the connections in the graph,
            // that would mean that we got 'good' match
            if (rowIndex == -1)
            {
                RestoreMatrixes();

                return false;
            }

            count = GetPositiveValueCount(_ConnectedTargetCounts[cwIndex]);

            // Remember number of connections for first vertex with some connections
            List<int> nonZeroValueCounts = new List<int>();
            List<int> connectionIndexes = new List<int>();

            targetPairCountMatrix.GetRow(rowIndex, nonZeroValueCounts);

            int sum = nonZeroValueCounts.Count;
            for (int i = 0; i < sum; ++i)
                connectionIndexes.Add(0);

            // Odometer over the choices of partner for each connected column of the row.
            // connectionIndexes[c] selects which list entry of cell (rowIndex, c) is used, and
            // IncrementIndex carries into the next column and returns false once every combination
            // has been tried.
            do  // try adding all permutation of vertices in first indexed row to the 'penalties'
            {
                GetTargetPairs(_ConnectedTargetCounts[cwIndex], targetPairCountMatrix, targetPairListMatrix,
                               rowIndex, connectionIndexes, sourcePairs, targetPairs);
                List<IntPair> tempConstraints = new List<IntPair>();

                if (CreateConstraintsFromTargetPairs((swIndex == 0) ? sourcePairs : targetPairs,
                                                     (swIndex == 0) ? targetPairs : sourcePairs,
                                                     tempConstraints))
                {
                    if (tempConstraints.Count == count)
                    {
                        constraints.AddRange(tempConstraints);

                        return true;
                    }
                }
            } while (IncrementIndex(nonZeroValueCounts, connectionIndexes, 0));

            RestoreMatrixes();

            return false;
        }

        private bool RemoveWorstAndMatch(ICollection<List<IntPair>> constraintsList)
        {
            int pcw0 = GetPositiveValueCount(_ConnectedTargetCounts[0]);
            int pcw1 = GetPositiveValueCount(_ConnectedTargetCounts[1]);
            // The ScanWorld with more connected targets is chosen for row removal. A tie picks
            // ScanWorld 1.
            int swIndex0 = (pcw0 > pcw1) ? 0 : 1;
            int cwIndex0 = swIndex0;
            int cwIndex1 = 1 - swIndex0;

            // count vertices(target ids) in graph
            int[] connectedCounts0 = _ConnectedTargetCounts[cwIndex0];
            int[] connectedCounts1 = _ConnectedTargetCounts[cwIndex1];

            var indexes0 = new List<int>();
            var combIndexes = new List<int>();

            GetNonZeroValueIndexes(connectedCounts0, indexes0);

            int maxPossibleConstraintCount = GetMaxConstraintCount(connectedCounts0, connectedCounts1);

            int count0 = indexes0.Count;

            // Subset sizes run from count0 - maxPossibleConstraintCount up to count0. For example,
            // 6 connected targets and a maximum of 4 try removing 2, 3, ..., 6 rows. Every
            // successful subset adds one candidate constraint list.
            for (int j = count0 - maxPossibleConstraintCount; j <= count0; ++j)  // with this variable we decide on combination size
            {
                combIndexes.Clear();
                combIndexes.Capacity = j;

                for (int i = 0; i < j; ++i)  // preallocates combination vector with 0 every time since recursion modifies it
                    combIndexes.Add(0);

                var constraints = new List<IntPair>();

                // rows or columns per combination for removal out of indexes0
                bool constraintCreated = CombineIndexesAndCreateConstraints(indexes0, 0, combIndexes, 0, j,
                                                                            count0 - j, cwIndex0, constraints);

                if (constraintCreated)
                    constraintsList.Add(constraints);
            }

            return constraintsList.Count > 0;
        }

        private int RemoveBadRows(int swIndex, int minValueCount, bool saveRowInfo)
        {
            int cwIndex = swIndex;

            int[] counts = _ConnectedTargetCounts[cwIndex];
            int removedRows = 0;

            // Rows with zero connections are already removed, so the threshold is at least 1 and
            // removes only rows with some connection.
            if (minValueCount < 1)
                minValueCount = 1;

            int rowCount = _ConnectedTargetCounts[swIndex].Length;

            for (int i = 0; i < rowCount; ++i)
            {
                if (counts[i] > 0 && counts[i] <= minValueCount)
                {
                    RemoveRow(swIndex, i, saveRowInfo);

                    ++removedRows;
                }
            }

            return removedRows;
        }

        private void RemoveRow(int swIndex, int rowIndex, bool saveRowInfo)
        {
            int cwIndex = swIndex;
            int iwIndex = 1 - swIndex;

            var pVertGraph = _TargetPairCountMatrix[cwIndex];
            var iVertGraph = _TargetPairCountMatrix[iwIndex];
            var pPenaltyGraph = _TargetPairListMatrix[cwIndex];
            var iPenaltyGraph = _TargetPairListMatrix[iwIndex];
            int[] pVertCounts = _ConnectedTargetCounts[cwIndex];
            int[] iVertCounts = _ConnectedTargetCounts[iwIndex];

            if (saveRowInfo)
            {
                var rowInfo = new RowInfo
                {
                    SwIndex = swIndex,
                    RowIndex = rowIndex,
                    ConnectedTargetCount = pVertCounts[rowIndex]
                };

                _RemovedRowInfos.AddLast(rowInfo);

                pVertGraph.GetRow(rowIndex, rowInfo.TargetPairCount);

                var lists = new List<LinkedList<IntPair>>();
                pPenaltyGraph.GetRow(rowIndex, lists);

                CloneList(lists, rowInfo.TargetPairLists);
            }

            int count = pPenaltyGraph.Size;

            // Following removes entries in pVertGraph, pPenallgraph, iVertGraph and iPenaltyGraph for corresponding arguments.
            // These graphs are symmetrical so that each it removes entry


            int r = rowIndex;

            // Each removed cell also unlinks the mirrored entries in the other ScanWorld's
            // matrices. A target's connection count in the other ScanWorld drops only when a cell
            // there falls from a nonzero count to 0.
            for (int c = 0; c < count; ++c)  // remove all the target pair connections to the target (r)
            {
                if (pVertGraph[r, c] != 0)
                {
                    foreach (var targetPair in pPenaltyGraph[r, c])
                    {
                        int tp00 = targetPair.First;
                        int tp01 = targetPair.Second;

                        var tVP = MakeIntPair(r, c);

                        if (iPenaltyGraph[tp00, tp01].Contains(tVP))
                        {
                            iPenaltyGraph[tp00, tp01].Remove(tVP);

                            iVertGraph[tp00, tp01] = iVertGraph[tp00, tp01] - 1;

                            if (iVertGraph[tp00, tp01] == 0)
                            {
                                --iVertCounts[tp00];  // decrease count of the connection related to the vertex tp00
                                --iVertCounts[tp01];  // decrease count of the connection related to the vertex tp01
                            }
                        }
                    }

                    pPenaltyGraph[r, c].Clear();

                    pVertGraph[r, c] = 0;  // remove all the connections to the target (r)

                    // The connection count drops on both ends because the matrix is symmetric.
                    // Cell (r, c) is also cell (c, r).
                    --pVertCounts[r];  // decrease count of the connection
                    --pVertCounts[c];  // decrease count of the connection related to the vertex c
                }
            }
        }

        private void RestoreRows(int rows)
        {
            for (int i = 0; i < rows; ++i)
                RestoreRow();
        }

        private void RestoreRow()
        {
            // Rows are restored last-in, first-out. Each call undoes the most recent saved
            // removal, so callers must restore exactly as many rows as they removed with saving
            // enabled.
            var rowInfo = _RemovedRowInfos.Last.Value;
            int swIndex = rowInfo.SwIndex;
            int rowIndex = rowInfo.RowIndex;

            _TargetPairCountMatrix[swIndex].SetRow(rowIndex, rowInfo.TargetPairCount);

            var lists = new List<LinkedList<IntPair>>();
            CloneList(rowInfo.TargetPairLists, lists);
            _TargetPairListMatrix[swIndex].SetRow(rowIndex, lists);

            _RemovedRowInfos.RemoveLast();

            int cwIndex = swIndex;
            int iwIndex = 1 - swIndex;

            var pVertGraph = _TargetPairCountMatrix[cwIndex];
            var iVertGraph = _TargetPairCountMatrix[iwIndex];
            var pPenaltyGraph = _TargetPairListMatrix[cwIndex];
            var iPenaltyGraph = _TargetPairListMatrix[iwIndex];
            int[] pVertCounts = _ConnectedTargetCounts[cwIndex];
            int[] iVertCounts = _ConnectedTargetCounts[iwIndex];

            // Connection counts for both ScanWorlds are recomputed from the count matrices. This
            // replaces incremental adjustment for the restored row.
            GetConnectedTargetCounts(pVertGraph, pVertCounts);
            GetConnectedTargetCounts(iVertGraph, iVertCounts);

            int count = pPenaltyGraph.Size;

            int r = rowIndex;

            for (int c = 0; c < count; ++c)
            {
                // Target r can have 'pVertCounts[r]' target pairs, if some of them (r,c) stuck to target ids in iVertGraph require increment
                if (pVertGraph[r, c] != 0) // Move over all target pairs for target r
                {
                    int curPVertCount = pVertGraph[r, c];  // Each target pair (r,c), count >1 means target pair has multiple connections with other target id
                    int curIPenaltyCount = pPenaltyGraph[r, c].Count;

                    // The other ScanWorld is re-linked only when the restored count matches the
                    // restored list length.
                    if (curPVertCount == curIPenaltyCount)  // Each pair in target r has PenLisr collection
                    {
                        foreach (var targetPair in pPenaltyGraph[r, c])  // Move over all those target pairs
                        {
                            int tpa = targetPair.First;
                            int tpb = targetPair.Second;

                            // The other ScanWorld's connection counts rise only when a cell goes
                            // from 0 to 1, mirroring the decrement in RemoveRow.
                            if (iVertGraph[tpa, tpb] == 0)
                            {
                                ++iVertCounts[tpa];
                                ++iVertCounts[tpb];
                            }

                            ++iVertGraph[tpa, tpb];

                            // change order of my connection and push_back it with the seperated indices,
                            iPenaltyGraph[tpa, tpb].AddLast(MakeIntPair(r, c));
                        }
                    }
                }
            }
        }

        private bool CombineIndexesAndCreateConstraints(IList<int> allIndexes, int columnOfAllIndexes, IList<int> subIndexes, int columnOfSubIndexes,
                                                        int subSetSize, int loop, int swIndex, List<IntPair> constraints)
        {
            int cwIndex = swIndex;

            // At a leaf, the chosen target rows are switched off with saving, and a constraint set
            // is attempted on what remains.
            if (columnOfSubIndexes == subSetSize)
            {
                // switch combinations off
                for (int i = 0; i < subIndexes.Count; ++i)
                {
                    if (subIndexes[i] >= 0)
                        RemoveRow(cwIndex, subIndexes[i], true);
                }

                // create constraints
                swIndex = -1;
                int maxConstraintCount = 0;

                for (int i = 0; i < 2; ++i)
                {
                    if (PossibleToCreateConstraints(_ConnectedTargetCounts[i], ref maxConstraintCount) &&
                        GetMaxConstraintCount(_ConnectedTargetCounts[1 - i]) >= maxConstraintCount)
                    {
                        swIndex = i;

                        break;
                    }
                }

                if (swIndex >= 0)
                {
                    int removedRows = 0;
                    {
                        // remove matched correspondence rows

                        while (true)
                        {
                            int removedRows2 = RemoveBadRows(1 - swIndex, maxConstraintCount - 2, true);
                            if (removedRows2 == 0)
                                break;

                            removedRows += removedRows2;
                        }
                    }

                    int constraintCount = 0;
                    bool possibdleToCreateConstraints = PossibleToCreateConstraints(_ConnectedTargetCounts[swIndex], ref constraintCount);

                    if (possibdleToCreateConstraints && maxConstraintCount == constraintCount)
                    {
                        if (CreateConstraints(swIndex, constraints))
                        {
                            // Rows removed by the clean-up loop are restored on success as well as
                            // on failure, followed by the combination's own rows, in reverse order
                            // of removal.
                            RestoreMatrixes();
                            RestoreRows(removedRows);
                            RestoreRows(subIndexes.Count);

                            return true;
                        }
                    }

                    RestoreRows(removedRows);
                }

                // This restores the rows removed for this combination. They were saved before the
                // bad-row clean-up, so they come off the stack after it.
                RestoreRows(subIndexes.Count);

                return false;
            }

            int rowsToTry = loop;
            int irIndex = columnOfAllIndexes;

            // Standard combination recursion. loop is the number of extra candidates still
            // available for this slot, so later slots always have enough indexes left to fill the
            // subset.
            for (int i = 0; i <= loop; ++i)
            {
                subIndexes[columnOfSubIndexes] = allIndexes[columnOfAllIndexes + i];

                irIndex = irIndex + 1;

                if (CombineIndexesAndCreateConstraints(allIndexes, irIndex, subIndexes, columnOfSubIndexes + 1, subSetSize, rowsToTry,
                                                       cwIndex, constraints))
                    return true;

                rowsToTry = rowsToTry - 1;
            }

            return false;
        }

        private void RemoveConnectionUsingConstraints(IEnumerable<IntPair> constraints, bool saveRowInfo)
        {
            // Both targets of each accepted constraint are taken out of the graph, so later rounds
            // only match the remaining targets.
            foreach (var constraint in constraints)
            {
                RemoveRow(0, constraint.First, saveRowInfo);
                RemoveRow(1, constraint.Second, saveRowInfo);
            }
        }

        private void BackupMatrixes()
        {
            for (int i = 0; i < 2; ++i)
            {
                CloneSymmetricMatrix(_TargetPairCountMatrix[i], _SavedTargetPairCountMatrix[i]);
                CloneSymmetricMatrix(_TargetPairListMatrix[i], _SavedTargetPairListMatrix[i]);
                // BlockCopy counts bytes, hence length × sizeof(int).
                Buffer.BlockCopy(_ConnectedTargetCounts[i], 0, _SavedConnectedTargetCounts[i], 0, _ConnectedTargetCounts[i].Length * sizeof(int));
            }
        }

        private void RestoreMatrixes()
        {
            for (int i = 0; i < 2; ++i)
            {
                CloneSymmetricMatrix(_SavedTargetPairCountMatrix[i], _TargetPairCountMatrix[i]);
                CloneSymmetricMatrix(_SavedTargetPairListMatrix[i], _TargetPairListMatrix[i]);
                Buffer.BlockCopy(_SavedConnectedTargetCounts[i], 0, _ConnectedTargetCounts[i], 0, _SavedConnectedTargetCounts[i].Length * sizeof(int));
            }
        }

        private static int GetSharedIndex(IList<IntPair> targetPairs)
        {
            int count = targetPairs.Count;
            if (count < 2)
                return -1;

            int sharedId = GetSharedIndex(targetPairs[0], targetPairs[1]);
            if (sharedId < 0)
                return -1;

            for (int i = 2; i < count; ++i)
            {
                var targetPair = targetPairs[i];

                if (sharedId != targetPair.First && sharedId != targetPair.Second)
                {
                    // shared id is not found
                    return -1;
                }
            }

            return sharedId;
        }

        private static int GetSharedIndex(IntPair pair0, IntPair pair1)
        {
            if (pair0.First == pair1.First || pair0.First == pair1.Second)
                return pair0.First;

            if (pair0.Second == pair1.First || pair0.Second == pair1.Second)
                return pair0.Second;

            return -1;
        }

        private static int GetMaxConstraintCount(IList<int> connectedTargetCounts0, IList<int> connectedTargetCounts1)
        {
            int count0 = GetMaxConstraintCount(connectedTargetCounts0);
            int count1 = GetMaxConstraintCount(connectedTargetCounts1);

            return Math.Min(count0, count1);
        }

        private static int GetMaxConstraintCount(IList<int> connectedTargetCounts)
        {
            var histogram = new Dictionary<int, int>();

            int connectedTargetCount = connectedTargetCounts.Count;
            for (int i = 0; i < connectedTargetCount; ++i)
            {
                int count = connectedTargetCounts[i];

                if (count > 0)  // if there is connection for a target
                {
                    if (histogram.ContainsKey(count))
                    {
                        ++histogram[count];
                    }
                    else
                    {
                        histogram[count] = 1;
                    }
                }
            }

            var list = new List<IntPair>();
            foreach (var pair in histogram)
            {
                list.Add(new IntPair(pair.Key, pair.Value));
            }

            list.Sort();

            int n = 0;

            for (int i = list.Count - 1; i >= 0; --i)
            {
                var pair = list[i];

                int connectedTargetCount1 = pair.First;
                int targetCount = pair.Second;
                n += targetCount;

                // Walking the histogram from the highest connection count down, n is the number of
                // targets with at least this many connections. The first count k where more than k
                // targets have k or more connections gives k + 1, the size of the largest fully
                // connected group the counts allow. For example, counts {3,3,3,3,1} give the
                // histogram 3→4, 1→1, so n = 4 > 3 and the result is 4. Counts {2,2,1} give n = 2
                // at k = 2, which is not greater than 2, then n = 3 > 1 at k = 1, so the result is
                // 2. The walk relies on the sort ordering the pairs by connection count.
                if (n > connectedTargetCount1)
                    return connectedTargetCount1 + 1;
            }

            return 0;
        }

        private static int FindBestRowWithSingleConnection(SymmetricMatrix<int> targetPairCountMatrix, IList<int> connectedTargetCounts)
        {
            int targetCount = targetPairCountMatrix.Size;

            int bestRow = -1;
            int maxConnectionCount = 0;
            for (int i = 0; i < targetCount; ++i)
            {
                if (connectedTargetCounts[i] == 0)
                    continue;

                int numberOfConnections = 0;

                for (int j = 0; j < targetCount; ++j)
                {
                    if (j != i && targetPairCountMatrix[i, j] == 1)
                        ++numberOfConnections;
                }

                if (numberOfConnections > maxConnectionCount)
                {
                    maxConnectionCount = numberOfConnections;
                    bestRow = i;

                    // Every connection of this row is single-partner, so no later row can do
                    // better.
                    if (maxConnectionCount == connectedTargetCounts[i])
                        return bestRow;
                }
            }

            return bestRow;
        }

        private static void GetSingleConnectionTargetPairs(IList<int> connectedTargetCounts0,
                                                           SymmetricMatrix<int> targetPairCountMatrix0,
                                                           SymmetricMatrix<LinkedList<IntPair>> targetPairListMatrix0,
                                                           int row0,
                                                           List<IntPair> targetPairs0, List<IntPair> targetPairs1)
        {
            targetPairs0.Clear();
            targetPairs1.Clear();

            int row = row0;
            if (connectedTargetCounts0[row] == 0)
                return;

            int rowCount = connectedTargetCounts0.Count;

            targetPairs0.Capacity = rowCount;
            targetPairs1.Capacity = rowCount;

            for (int col = 0; col < rowCount; ++col)
            {
                int targetPairCount = targetPairCountMatrix0[row, col];

                // A count of 1 means this target pair has a single partner pair, so the
                // correspondence is unambiguous.
                if (targetPairCount == 1)
                {
                    var pair = targetPairListMatrix0[row, col].First.Value;

                    targetPairs0.Add(new IntPair(row, col));
                    targetPairs1.Add(pair);
                }
            }
        }

        private static bool CreateConstraintsFromTargetPairs(IList<IntPair> targetPairs0, IList<IntPair> targetPairs1,
                                                             ICollection<IntPair> constraints)
        {
            constraints.Clear();

            var map0 = new Dictionary<int, int>();  // Id to Id mapping table
            var map1 = new Dictionary<int, int>();  // Id to Id mapping table

            if (targetPairs0.Count != targetPairs1.Count)
                return false;

            // All pairs on each side must share one target, forming a star. That shared target is
            // the first constraint, and the opposite ends give the rest.
            int sharedIndex0 = GetSharedIndex(targetPairs0);
            if (sharedIndex0 == -1)
                return false;

            int sharedIndex1 = GetSharedIndex(targetPairs1);
            if (sharedIndex1 == -1)
                return false;

            map0[sharedIndex0] = sharedIndex1;
            map1[sharedIndex1] = sharedIndex0;

            constraints.Add(new IntPair(sharedIndex0, sharedIndex1));

            int targetPairCount = targetPairs0.Count;
            for (int i = 0; i < targetPairCount; ++i)
            {
                var targetPair0 = targetPairs0[i];
                var targetPair1 = targetPairs1[i];

                // This is the end of the pair opposite the shared target.
                int key0 = (sharedIndex0 == targetPair0.First) ? targetPair0.Second : targetPair0.First;  // index0 is target, so get oposite indices
                int key1 = (sharedIndex1 == targetPair1.First) ? targetPair1.Second : targetPair1.First;

                // A target already mapped on either side means conflicting correspondences, so the
                // star is rejected. This keeps the mapping one-to-one.
                if (map0.ContainsKey(key0) || map1.ContainsKey(key1))
                    return false;

                // above should fix empty constraints ... conflicting constraints

                map0[key0] = key1;
                map1[key1] = key0;

                constraints.Add(new IntPair(key0, key1));
            }

            return true;
        }

        private static bool PossibleToCreateConstraints(IList<int> connectTargetCounts, ref int constraintCount)
        {
            int count;

            int value = GetUniqueNonZeroValue(connectTargetCounts, out count);

            // Every connected target must have the same count, that count must be one less than
            // the number of connected targets, and there must be more than two of them. This is
            // exactly a fully connected graph. For example, 4 targets with 3 connections each give
            // constraintCount 4.
            if (value > 0 && count > 2 && value == count - 1)
            {
                constraintCount = count;

                return true;
            }

            constraintCount = 0;

            return false;
        }

        private static void GetMinMaxNonZeroValue(IList<int> values, ref int minNonZeroValue, ref int maxNonZeroValue)
        {
            // With no nonzero value, the outputs stay at int.MaxValue and int.MinValue.
            minNonZeroValue = int.MaxValue;
            maxNonZeroValue = int.MinValue;

            int count = values.Count;
            for (int i = 0; i < count; ++i)
            {
                var value = values[i];
                if (value == 0)
                    continue;

                if (minNonZeroValue > value)
                    minNonZeroValue = value;

                if (maxNonZeroValue < value)
                    maxNonZeroValue = value;
            }
        }

        private static int GetUniqueNonZeroValue(IList<int> values, out int occurance)
        {
            int count = values.Count;

            int value = 0;
            occurance = 0;

            for (int i = 0; i < count; ++i)
            {
                int j = values[i];

                if (j == 0)
                    continue;

                // 0 is returned as soon as two different nonzero values are seen. All-zero input
                // returns 0 with occurance 0.
                if (value == 0)
                {
                    value = j;
                    occurance += 1;
                }
                else if (j == value)
                {
                    occurance += 1;
                }
                else
                {
                    return 0;
                }
            }

            return value;
        }

        private static void GetNonZeroValueIndexes(IList<int> values, List<int> nonZeroValueIndexes)
        {
            int length = values.Count;

            var list = new List<IntPair>();
            list.Capacity = length;

            for (int i = 0; i < length; ++i)
            {
                if (values[i] != 0)
                    list.Add(new IntPair(values[i], i));
            }

            // Pairs are (connection count, index), so sorting puts the least connected targets
            // first. Combination prefixes therefore try removing weakly connected rows first.
            list.Sort();

            length = list.Count;
            nonZeroValueIndexes.Clear();
            nonZeroValueIndexes.Capacity = length;

            for (int i = 0; i < length; ++i)
                nonZeroValueIndexes.Add(list[i].Second);
        }

        private static void GetConnectedTargetCounts(SymmetricMatrix<int> targetPairCountMatrix, int[] connectedTargetCounts)
        {
            int count = targetPairCountMatrix.Size;

            for (int j = 0; j < count; ++j)
            {
                int num = 0;

                for (int k = 0; k < count; ++k)
                {
                    if (targetPairCountMatrix[j, k] > 0)
                        ++num;
                }

                connectedTargetCounts[j] = num;
            }
        }

        /// <summary>
        /// Matches targets by IDs.
        /// </summary>
        /// <param name="scanWorld0"></param>
        /// <param name="scanWorld1"></param>
        /// <param name="constraints">Gets a list of constraints.</param>
        /// <returns>Returns the number of constraints.</returns>
        /// <remarks>
        /// List object that is passed as a constraint parameter is cleared first.
        /// </remarks>
        public static int MatchTargetsByIdFast(ScanWorld scanWorld0, ScanWorld scanWorld1, List<IntPair> constraints)
        {
            int targetIdCount0 = scanWorld0.TargetIds.Count;
            int targetIdCount1 = scanWorld1.TargetIds.Count;

            var nonEmptyIdMap = new Dictionary<string, IntPair>();
            var matchedCountMap = new Dictionary<string, int>();

            for (int i = 0; i < targetIdCount0; ++i)
            {
                string id = scanWorld0.TargetIds[i];

                if (id == "")
                    continue;

                // The count records how often an ID appears across both ScanWorlds. Only a count
                // of 1 after both passes, meaning exactly one occurrence in ScanWorld 0 and one or
                // none in ScanWorld 1, yields a constraint.
                if (nonEmptyIdMap.ContainsKey(id))
                {
                    ++matchedCountMap[id];
                }
                else
                {
                    nonEmptyIdMap.Add(id, new IntPair(i, -1));
                    matchedCountMap.Add(id, 1);
                }
            }

            for (int i = 0; i < targetIdCount1; ++i)
            {
                string id = scanWorld1.TargetIds[i];

                if (id == "")
                    continue;

                if (nonEmptyIdMap.ContainsKey(id))
                {
                    var targetIndexPair = nonEmptyIdMap[id];

                    if (targetIndexPair.Second == -1)
                    {
                        // This updates the stored pair object itself, so the dictionary entry
                        // gains the ScanWorld 1 index.
                        targetIndexPair.Second = i;
                    }
                    else
                    {
                        ++matchedCountMap[id];
                    }
                }
            }

            constraints.Clear();

            foreach (var pair in matchedCountMap)
            {
                if (pair.Value == 1)
                {
                    var indexPair = nonEmptyIdMap[pair.Key];
                    // A Second of -1 means the ID was never seen in ScanWorld 1.
                    if (indexPair.Second >= 0)
                        constraints.Add(nonEmptyIdMap[pair.Key]);
                }
            }

            return constraints.Count;
        }

        private static int GetPositiveValueCount(IEnumerable<int> values)
        {
            int n = 0;
            foreach (int value in values)
            {
                if (value > 0)
                    n += 1;
            }

            return n;
        }

        /// <summary>
        /// The smaller index always comes first, so the same two targets always produce the same
        /// pair. Contains, Remove and matrix lookups on these pairs depend on that.
        /// </summary>
        private static IntPair MakeIntPair(int i, int j)
        {
            if (i >= j)
            {
                return new IntPair(j, i);
            }

            return new IntPair(i, j);
        }

        private static bool IncrementIndex(IList<int> counts, IList<int> indexes, int i)
        {
            if (i == counts.Count)
                return false;

            indexes[i] = indexes[i] + 1;

            if (indexes[i] >= counts[i])
            {
                indexes[i] = 0;

                return IncrementIndex(counts, indexes, i + 1);
            }

            return true;
        }

        private static void GetTargetPairs(IList<int> nonZeroValueCounts0, SymmetricMatrix<int> targetPairCountMatrix0,
                                           SymmetricMatrix<LinkedList<IntPair>> targetPairListMatrix0, int row0,
                                           IList<int> connectionIndexes, ICollection<IntPair> targetPairs0,
                                           ICollection<IntPair> targetPairs1)
        {
            targetPairs0.Clear();
            targetPairs1.Clear();

            int row = row0;

            if (nonZeroValueCounts0[row] == 0)
                return;

            int nonZeroValueCount0 = nonZeroValueCounts0.Count;
            for (int col = 0; col < nonZeroValueCount0; ++col)
            {
                int targetPairCount = targetPairCountMatrix0[row, col];

                if (targetPairCount != 0)
                {
                    LinkedListNode<IntPair> node = targetPairListMatrix0[row, col].First;

                    int iwIndex = 0;
                    // Advances connectionIndexes[col] steps along the cell's partner list to reach
                    // the chosen partner pair.
                    while (iwIndex < connectionIndexes[col])
                    {
                        ++iwIndex;

                        node = node.Next;
                    }

                    targetPairs0.Add(new IntPair(row, col));
                    targetPairs1.Add(node.Value);
                }
            }
        }

        private static bool GreaterThanZero(int value)
        {
            return value > 0;
        }

        private static void CloneSymmetricMatrix(SymmetricMatrix<LinkedList<IntPair>> srcMatrix, SymmetricMatrix<LinkedList<IntPair>> dstMatrix)
        {
            int order = srcMatrix.Size;

            // Init resets the destination, so cells that are null in the source end up null.
            dstMatrix.Init(order);

            for (int rowIndex = 0; rowIndex < order; ++rowIndex)
            {
                for (int columnIndex = 0; columnIndex < order; ++columnIndex)
                {
                    if (srcMatrix[rowIndex, columnIndex] != null)
                    {
                        var srcList = srcMatrix[rowIndex, columnIndex];
                        var dstList = new LinkedList<IntPair>();

                        CloneList(srcList, dstList);

                        dstMatrix[rowIndex, columnIndex] = dstList;
                    }
                }
            }
        }

        private static void CloneSymmetricMatrix(SymmetricMatrix<int> srcMatrix, SymmetricMatrix<int> dstMatrix)
        {
            int order = srcMatrix.Size;

            dstMatrix.Init(order);

            for (int rowIndex = 0; rowIndex < order; ++rowIndex)
            {
                for (int columnIndex = 0; columnIndex < order; ++columnIndex)
                    dstMatrix[rowIndex, columnIndex] = srcMatrix[rowIndex, columnIndex];
            }
        }

        private static void CloneList(ICollection<int> srcList, List<int> dstList)
        {
            dstList.Clear();
            dstList.Capacity = srcList.Count;
            dstList.AddRange(srcList);
        }

        private static void CloneList(ICollection<IntPair> srcList, List<IntPair> dstList)
        {
            dstList.Clear();
            dstList.Capacity = srcList.Count;

            foreach (var pair in srcList)
            {
                if (pair != null)
                    dstList.Add(new IntPair(pair.First, pair.Second));
                else
                    dstList.Add(null);
            }
        }

        private static void CloneList(IEnumerable<IntPair> srcList, LinkedList<IntPair> dstList)
        {
            dstList.Clear();

            foreach (var pair in srcList)
            {
                if (pair != null)
                    dstList.AddLast(new IntPair(pair.First, pair.Second));
                else
                    dstList.AddLast((IntPair)null);
            }
        }

        private static void CloneList(ICollection<LinkedList<IntPair>> srcList, List<LinkedList<IntPair>> dstList)
        {
            dstList.Clear();
            dstList.Capacity = srcList.Count;

            foreach (var list in srcList)
            {
                if (list != null)
                {
                    var newList = new LinkedList<IntPair>();

                    dstList.Add(newList);

                    CloneList(list, newList);
                }
                else
                {
                    dstList.Add(null);
                }
            }
        }

        /// <summary>
        /// The pairs are assumed already oriented, so the first ends correspond and the second ends
        /// correspond.
        /// </summary>
        private static void CreateConstraintsFromMatchedPair(IntPair pair0, IntPair pair1, List<IntPair> constraints)
        {
            constraints.Clear();
            constraints.Capacity = 2;
            constraints.Add(new IntPair(pair0.First, pair1.First));
            constraints.Add(new IntPair(pair0.Second, pair1.Second));
        }

        private static void CreateConstraintsFromMatchedTriangle(IntTriple matchedTriangle0, IntTriple matchedTriangle1, List<IntPair> constraints)
        {
            constraints.Capacity = 3;
            constraints.Add(new IntPair(matchedTriangle0.Index0, matchedTriangle1.Index0));
            constraints.Add(new IntPair(matchedTriangle0.Index1, matchedTriangle1.Index1));
            constraints.Add(new IntPair(matchedTriangle0.Index2, matchedTriangle1.Index2));
        }

        private static void CreateConstraintsFromMatchedTriangles(IList<IntTriple> matchedTriangles0,
                                                                  IList<IntTriple> matchedTriangles1,
                                                                  List<List<IntPair>> constraintsList)
        {
            // Only the index positions present in both triangle lists are paired.
            int count = Math.Min(matchedTriangles0.Count, matchedTriangles1.Count);
            constraintsList.Capacity = count;

            for (int i = 0; i < count; ++i)
            {
                var constraints = new List<IntPair>(3);
                CreateConstraintsFromMatchedTriangle(matchedTriangles0[i], matchedTriangles1[i], constraints);
                constraintsList.Add(constraints);
            }
        }

        /// <summary>
        /// Finds the best constraints between given ScanWorlds.
        /// </summary>
        /// <param name="scanWorld0"></param>
        /// <param name="scanWorld1"></param>
        /// <param name="usingTargetIds"></param>
        /// <param name="distanceTolearnce"></param>
        /// <param name="constraintsList"></param>
        /// <returns>Returns a list of constraints which matches target IDs and have minimum mismatch.</returns>
        /// <remarks>
        /// The list with the max IDs is choosen.
        /// If there is only one without IDs then it is the best.
        /// If there are not IDs then the list with min mismatch error is choosen.
        /// Mismatch err is avarage distance diff.
        /// </remarks>
        public static List<IntPair> FindBestConstraints(ScanWorld scanWorld0, ScanWorld scanWorld1, bool usingTargetIds,
                                                        double distanceTolearnce, List<List<IntPair>> constraintsList)
        {
            // This stays null when constraintsList is empty.
            List<IntPair> bestMatch = null;
            double bestMismatchErr = double.MaxValue;
            int maxMatches = 0;
            // Compare all matches
            foreach (List<IntPair> pairs in constraintsList)
            {
                int pairsSize = pairs.Count;
                Point3D[] points0 = new Point3D[pairsSize];
                Point3D[] points1 = new Point3D[pairsSize];
                int matchingIdCount = 0;

                for (int i = 0; i < pairsSize; ++i)
                {
                    // preparing Points and check the tragetIds
                    RegPoint target0 = (RegPoint)scanWorld0.Targets[pairs[i].First];
                    RegPoint target1 = (RegPoint)scanWorld1.Targets[pairs[i].Second];

                    points0[i] = target0.Point;
                    points1[i] = target1.Point;

                    if (usingTargetIds)
                    {
                        string id0 = scanWorld0.TargetIds[pairs[i].First];
                        string id1 = scanWorld1.TargetIds[pairs[i].Second];

                        if (id0 != "" && id0 == id1)
                            ++matchingIdCount;
                    }
                }

                // Equal ID counts compete on alignment error. A higher ID count replaces the best
                // candidate whatever its error.
                if (matchingIdCount >= maxMatches)
                {
                    // Calculate mismatch error between best transformation and points.
                    TransformBuilderEx tb = new TransformBuilderEx();
                    tb.AlignPoints(points0, points1);
                    var t = tb.GetTransform();

                    double mismatchErr = 0.0;

                    for (int i = 0; i < pairsSize; ++i)
                    {
                        // The error is the mean distance between the reference points and the
                        // source points after the best-fit transform.
                        mismatchErr += points1[i].DistanceTo(t.ApplyTo(points0[i]));
                    }

                    mismatchErr /= pairsSize;

                    // Save maxMatches and mismatchErr values and the Constraints they found.
                    if (matchingIdCount > maxMatches)
                    {
                        maxMatches = matchingIdCount;
                        bestMatch = pairs;
                        bestMismatchErr = mismatchErr;
                    }
                    else if (mismatchErr < bestMismatchErr)
                    {
                        bestMismatchErr = mismatchErr;
                        bestMatch = pairs;
                    }
                }
            }

            return bestMatch;
        }
    }
}
