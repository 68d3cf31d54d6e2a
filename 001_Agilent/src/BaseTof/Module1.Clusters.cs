/*
 * Creates, copies, compares and validates isotope clusters, and computes the ratios and tolerances
 * used with them. Each InitCluster overload sets capacity to the length of the peaks array it
 * allocates and count to the peaks in use. KeepBetterCluster discards the losing cluster by
 * passing it to ReleaseCluster.
 */
using System;

namespace BaseTof
{
    internal static partial class Module1
    {
        internal static int GetClusterSize(IsotopeGrouper2005.IsotopeCluster cluster)
        {
            return cluster.count;
        }

        // empty cluster with room for four peaks
        internal static IsotopeGrouper2005.IsotopeCluster InitCluster(IsotopeGrouper2005.IsotopeCluster cluster)
        {
            cluster.capacity = 4;
            cluster.count = 0;
            cluster.peaks = new IsotopeGrouper2005.Peak[4];
            return cluster;
        }

        // cluster holding a single peak at the given charge
        internal static IsotopeGrouper2005.IsotopeCluster InitCluster(IsotopeGrouper2005.IsotopeCluster cluster, IsotopeGrouper2005.Peak singlePeak, int z)
        {
            cluster.charge = z;
            cluster.capacity = 1;
            cluster.count = 1;
            cluster.peaks = new IsotopeGrouper2005.Peak[1];
            cluster.peaks[0] = singlePeak;
            return cluster;
        }

        // copy of another cluster
        internal static IsotopeGrouper2005.IsotopeCluster InitCluster(IsotopeGrouper2005.IsotopeCluster cluster, IsotopeGrouper2005.IsotopeCluster source)
        {
            // The target's old array is dropped before the source's contents are assigned.
            cluster.peaks = null;
            AssignCluster(cluster, source);
            return cluster;
        }

        internal static void ReleaseCluster(IsotopeGrouper2005.IsotopeCluster cluster)
        {
            cluster.peaks = null;
        }

        // keeps the better of the two clusters and releases the other one
        internal static IsotopeGrouper2005.IsotopeCluster KeepBetterCluster(IsotopeGrouper2005.IsotopeCluster c1, IsotopeGrouper2005.IsotopeCluster c2)
        {
            // Either argument may be null; only a non-null loser is released, and the winner is
            // returned as is.
            if (IsSecondClusterBetter(c1, c2))
            {
                if (c1 != null)
                {
                    ReleaseCluster(c1);
                }
                return c2;
            }
            if (c2 != null)
            {
                ReleaseCluster(c2);
            }
            return c1;
        }

        internal static bool IsGoodCluster(IsotopeGrouper2005.IsotopeCluster cluster, int z, bool carbonIsotopeAssumed, float height)
        {
            // The secondary check runs only for clusters that pass the primary one.
            if (!PassesPrimaryCheck(cluster, z, carbonIsotopeAssumed, height))
            {
                return false;
            }
            return PassesSecondaryCheck(cluster, z, carbonIsotopeAssumed, height);
        }

        // expected ratio of isotope peak m + 1 to isotope peak m for n carbons (1.08% carbon-13)
        internal static float ExpectedIsotopeRatio(int n, int m)
        {
            // For n = 10, m = 0 gives 10 × 0.0108 / 1 = 0.108, and m = 1 gives 9 × 0.0108 / 2 =
            // 0.0486.
            return (float)((float)(n - m) * (double)0.0108f / (float)(m + 1));
        }

        internal static int FindRemainder(float locationError)
        {
            // Returns the largest whole k with k(k + 1) ≤ 1 / locationError, which is the positive
            // root of k² + k = 1 / locationError, truncated; for 0.5 that is (√9 − 1) / 2 = 1, and
            // for 0.04 it is (√101 − 1) / 2 ≈ 4.5, giving 4.
            return (int)((Math.Sqrt(4d / locationError + 1d) - 1d) * 0.5);
        }

        internal static float FindTolerance(IsotopeGrouper2005 grouper, double mz)
        {
            // Widens the m/z-linear tolerance by 20%.
            return (float)(grouper.toleranceSlope * mz + grouper.toleranceIntercept) * 1.2f;
        }
    }
}
