/*
 * Low-level helpers for isotope clustering. They build and release clusters, follower records and
 * peak lists as 32-bit fields at fixed byte offsets, and test whether a peak's mass and height fit
 * a cluster. They also supply container primitives for vectors, lists and deque-style iterators of
 * peak and cluster pointers. A cluster stores the z argument at offset 0, two 32-bit values at 4
 * and 8, and a peak-pointer buffer at 12; InitCluster fills that buffer and ReleaseCluster,
 * DeletingDestructor and KeepBetterCluster pass it to dvs. bzu and IsGoodCluster both run
 * PassesPrimaryCheck then PassesSecondaryCheck with carbon limits of the kind GetCarbonCountRange
 * derives. The vector helpers keep begin, end and capacity-end pointers with begin ≤ end ≤
 * capacity-end, and every allocate caps its count so the byte size fits in 32 bits.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Empty-cluster form: offset 8 is zeroed and offset 4 is set to 4, matching the four 4-byte
    /// pointer slots in the 16-byte block from dvt whose address goes to offset 12. Offset 0 is
    /// left as the memory already held it.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* InitCluster(IsotopeGrouper_008.IsotopeCluster* a) {
        *(int*)((nint)a + 4) = 4;
        *(int*)((nint)a + 8) = 0;
        void* buffer = dvt(16u);
        *(int*)((nint)a + 12) = (int)buffer;
        return a;
    }

    /// <summary>
    /// Single-peak form: stores z at offset 0, sets offsets 4 and 8 to 1, and makes a one-slot
    /// 4-byte buffer whose only entry is singlePeak. The cluster holds the peak pointer but not the
    /// peak itself.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* InitCluster(IsotopeGrouper_008.IsotopeCluster* a, IsotopeGrouper_008.Peak* singlePeak, int z) {
        *(int*)a = z;
        *(int*)((nint)a + 4) = 1;
        *(int*)((nint)a + 8) = 1;
        void* peaks = dvt(4u);
        *(int*)((nint)a + 12) = (int)peaks;
        *(int*)peaks = (int)singlePeak;
        return a;
    }

    /// <summary>
    /// Copy form: offset 12 is zeroed before AssignCluster runs, so that call sees zero in the
    /// buffer field rather than whatever the raw memory held.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* InitCluster(IsotopeGrouper_008.IsotopeCluster* a, IsotopeGrouper_008.IsotopeCluster* cluster) {
        *(int*)((nint)a + 12) = 0;
        AssignCluster(a, cluster);
        return a;
    }

    /// <summary>
    /// Hands only the buffer at offset 12 to dvs; the cluster's own memory is left to its owner.
    /// DeletingDestructor does the same and can also delete the cluster.
    /// </summary>
    internal static unsafe void ReleaseCluster(IsotopeGrouper_008.IsotopeCluster* a) {
        dvs(*(int*)((nint)a + 12));
        return;
    }

    /// <summary>
    /// Puts short.MaxValue in the first two bytes and 0 in the byte after them, which fits the
    /// 4-byte element stride that At and ItemAt use for followers.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.FirstFollower* Construct(IsotopeGrouper_008.FirstFollower* a) {
        *(short*)a = 32767;
        *(sbyte*)((nint)a + 2) = 0;
        return a;
    }

    /// <summary>
    /// True for any nonzero value at offset 28, so the mode 2 that GetCarbonCountRange tests for
    /// also counts as true here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool byg(IsotopeGrouper_008* a) {
        int flag;
        if (*(int*)((nint)a + 28) == 0) { flag = 0; } else { flag = 1; };
        return ((byte)flag) != 0;
    }

    internal static unsafe void byl(std.kc* a) {
        return;
    }

    internal static unsafe void byn(std.kd* a) {
        return;
    }

    internal static unsafe void byr(std.kf* a) {
        return;
    }

    internal static unsafe void bys(std.kg* a) {
        return;
    }

    /// <summary>
    /// Both fields are zeroed before cio is called, so cio gets a fully zeroed object; its return
    /// value then replaces the first field. Init for kk, ko and kr uses the same order.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.PeakList* Init(IsotopeGrouper_008.PeakList* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = cio((std.kr*)a, 0, 0);
        return a;
    }

    internal static unsafe void byx(std.kh* a) {
        return;
    }

    internal static unsafe void bza(std.ki* a) {
        return;
    }

    /// <summary>
    /// Passes the buffer at offset 12 to dvs in every case; the cluster itself is deleted only when
    /// bit 0 of A_0 is set. The original pointer is returned either way, so after a delete the
    /// caller must not dereference it.
    /// </summary>
    internal static unsafe void* DeletingDestructor(IsotopeGrouper_008.IsotopeCluster* a, uint A_0) {
        dvs(*(int*)((nint)a + 12));
        if ((A_0 & 1u) != 0u) {
            delete((void*)a);
        }
        return (void*)(a);
    }

    /// <summary>
    /// Keeps whichever cluster IsSecondClusterBetter prefers and destroys the other. The buffer and
    /// the cluster are both freed for the loser, and a null loser is skipped. The caller must not
    /// use the discarded pointer again.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* KeepBetterCluster(IsotopeGrouper_008.IsotopeCluster* c1, IsotopeGrouper_008.IsotopeCluster* c2) {
        // The branch taken also decides which pointer survives: c2 on true, c1 on false.
        if (IsSecondClusterBetter(c1, c2)) {
            if (c1 != null) {
                dvs(*(int*)((nint)c1 + 12));
                delete((void*)c1);
            }
            return c2;
        }
        if (c2 != null) {
            dvs(*(int*)((nint)c2 + 12));
            delete((void*)c2);
        }
        return c1;
    }

    /// <summary>
    /// Tests whether the fractional part of mass lies within a window around defect = mass·0.00048
    /// with half-width 0.2 + mass·0.00013. The window can wrap past 0 or past 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInMassDefect(double mass) {
        // At mass = 0.3/0.00013 ≈ 2307.69 the half-width reaches 0.5, so the window spans one full
        // unit and any fraction fits. The early return gives that answer directly.
        if (mass >= 2307.6923076923076) {
            return true;
        }
        double fraction;
        double defect;
        bool result;
        int inWindow;
        double spread = mass * 0.00013;
        double tolerance = spread + 0.2;
        defect = mass * 0.00048;
        double upper = defect + tolerance;
        double lower = defect - tolerance;
        // Truncation toward zero keeps fraction in [0,1) for non-negative masses.
        fraction = mass - (int)mass;
        // Window reaches below zero, for example mass 500: defect 0.24, tolerance 0.265, range
        // [-0.025, 0.505]. A fraction of 0.99 passes because 0.99 - 1 = -0.01 ≥ -0.025.
        if (lower <= 0d) {
            if (!(fraction <= upper) && !(fraction - 1d >= lower)) { inWindow = 0; } else { inWindow = 1; };
            result = (((byte)inWindow) != 0);
        } else if (upper <= 1d) {
            if (fraction <= upper && fraction >= lower) { inWindow = 1; } else { inWindow = 0; };
            result = (((byte)inWindow) != 0);
        } else {
            if (!(fraction <= upper - 1d) && !(fraction >= lower)) { inWindow = 0; } else { inWindow = 1; };
            result = (((byte)inWindow) != 0);
        }
        return result;
    }

    /// <summary>
    /// Returns the truncated positive root n of n² + n = 1/locationError. For 0.01: sqrt(401) ≈
    /// 20.025, minus 1, halved ≈ 9.51, giving 9, and 9·10 = 90 ≤ 100.
    /// </summary>
    internal static int FindRemainder(float locationError) {
        double discriminant, root;
        double radicand = (4d / locationError) + 1;
        root = Math.Sqrt(radicand) - 1;
        discriminant = root * 0.5;
        return (int)discriminant;
    }

    /// <summary>
    /// Linear in mz: the double at offset 16 is the slope and the double at offset 8 the intercept.
    /// The sum is narrowed to float before the factor 3 is applied. With slope 2e-6, intercept
    /// 0.001 and mz 500, the result is (0.001 + 0.001)·3 = 0.006.
    /// </summary>
    internal static unsafe float FindTolerance(IsotopeGrouper_008* a, double mz) {
        return (float)(((*(double*)((nint)a + 16)) * mz) + (*(double*)((nint)a + 8))) * 3f;
    }

    /// <summary>
    /// The smaller of two truncated counts; 0.8999999761581421 is 0.9 as a float widened to double.
    /// Example: m 1000 gives 900/78.918 → 11, and span 10 gives 10/1.9979 → 5, so the result is 5.
    /// </summary>
    internal static int bzt(float m, float maxMassSpan) {
        int byMass = (int)(m * 0.8999999761581421 / 78.9183379);
        int bySpan = (int)(maxMassSpan / 1.9979000091552734);
        int count;
        if (byMass >= bySpan) { count = bySpan; } else { count = byMass; };
        return count;
    }

    internal static unsafe IsotopeGrouper_008.PeakInClusterStatus bzu(IsotopeGrouper_008.IsotopeCluster* cluster, IsotopeGrouper_008.Peak* pk, [MarshalAs(UnmanagedType.U1)] bool carbonIsotopeAssumed, float locationError, int maxCarbonCount, int minCarbonCount, int maxBromineCount) {
        float foundAt;
        // Any status other than Accepted from bzv is passed back unchanged and the checks that
        // follow are skipped.
        IsotopeGrouper_008.PeakInClusterStatus clusterHasPeak = bzv(cluster, pk, locationError, carbonIsotopeAssumed);
        if (clusterHasPeak != IsotopeGrouper_008.PeakInClusterStatus.Accepted) {
            return clusterHasPeak;
        }
        // The double at offset 8 of the peak goes into the same parameter slot that IsGoodCluster
        // fills with height, narrowed to float.
        foundAt = (float)(*(double*)((nint)pk + 8));
        // Either check failing gives RatioMismatch; short-circuiting skips PassesSecondaryCheck
        // once the primary check fails.
        if (!PassesPrimaryCheck(cluster, carbonIsotopeAssumed, foundAt, maxCarbonCount, maxBromineCount) || !PassesSecondaryCheck(cluster, foundAt, minCarbonCount)) {
            return IsotopeGrouper_008.PeakInClusterStatus.RatioMismatch;
        }
        return IsotopeGrouper_008.PeakInClusterStatus.Accepted;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsGoodCluster(IsotopeGrouper_008.IsotopeCluster* cluster, int z, [MarshalAs(UnmanagedType.U1)] bool carbonIsotopeAssumed, float height, int maxCarbonCount, int minCarbonCount, int maxBromineCount) {
        int fits;
        if (!PassesPrimaryCheck(cluster, carbonIsotopeAssumed, height, maxCarbonCount, maxBromineCount)) {
            return false;
        }
        if (PassesSecondaryCheck(cluster, height, minCarbonCount)) { fits = 1; } else { fits = 0; };
        return fits != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bzy(float prevHeight, float thisPeakHeight, float maxPredictedRatio) {
        float ratio;
        float scaledPH = (float)(((double)prevHeight + (double)thisPeakHeight) * 0.15000000596046448);
        if ((double)thisPeakHeight > (double)prevHeight) {
            ratio = (float)((double)thisPeakHeight / ((double)prevHeight + (double)scaledPH));
        } else {
            ratio = (float)(((double)thisPeakHeight - (double)scaledPH) / (double)prevHeight);
        }
        return (double)ratio <= (double)maxPredictedRatio;
    }

    /// <summary>
    /// (n - m)/(m + 1) equals C(n, m+1)/C(n, m), so the result is that binomial step scaled by
    /// pOver1_p. Example: n 10, m 2, p 0.5 gives 8·0.5/3 ≈ 1.333.
    /// </summary>
    internal static float bzz(int n, int m, float pOver1_p) {
        return (float)((double)(float)(n - m) * (double)pOver1_p / (float)(m + 1));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool cab(float prevHeight, float thisPeakHeight, float minPredictedRatio) {
        double limit;
        float scaledPH = (float)(((double)prevHeight + (double)thisPeakHeight) * 0.15000000596046448);
        limit = (double)xg * (double)thisPeakHeight;
        if (scaledPH > limit) {
            scaledPH = (float)limit;
        }
        return (double)(float)(((double)scaledPH + (double)thisPeakHeight) / (double)prevHeight) >= (double)minPredictedRatio;
    }

    /// <summary>
    /// Sets the starting limits to bzs for the maximum and 1 for the minimum, then tightens them by
    /// mass. In mode 2, mass 1200 caps the maximum at 1080/12 = 90 and raises the minimum to 588/12
    /// → 49. In other modes, a mass of 800 or more lifts the minimum to mass·0.1/12, which is 10
    /// for 1200.
    /// </summary>
    internal static unsafe void GetCarbonCountRange(IsotopeGrouper_008* a, float mass, float maxMassSpan, int* minCarbonCount, int* maxCarbonCount) {
        *(int*)maxCarbonCount = bzs(mass, maxMassSpan);
        *(int*)minCarbonCount = 1;
        if (*(int*)((nint)a + 28) == 2) {
            int byMass = (int)(mass * 0.8999999761581421 / 12d);
            int limited;
            int smaller;
            if (byMass < (*(int*)maxCarbonCount)) { smaller = byMass; } else { smaller = *(int*)maxCarbonCount; };
            limited = smaller;
            *(int*)maxCarbonCount = limited;
            *(int*)minCarbonCount = (int)(mass * 0.49000000953674316 / 12d);
        } else if ((double)mass >= 800d) {
            *(int*)minCarbonCount = (int)(mass * 0.10000000149011612 / 12d);
        }
    }

    internal static unsafe std.kk* Init(std.kk* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = cio((std.kr*)a, 0, 0);
        return a;
    }

    /// <summary>
    /// Copies the first field of the structure into an iterator; for jx that is the node pointer
    /// that IteratorTarget offsets by 8.
    /// </summary>
    internal static unsafe std.kl* cag(std.kk* a, std.kl* b) {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe std.jx* cag(std.kk* a, std.jx* b) {
        *(int*)b = *(int*)a;
        return b;
    }

    /// <summary>
    /// Returns the second field as unsigned; Init leaves it at 0.
    /// </summary>
    internal static unsafe uint cah(std.kk* a) {
        return (uint)(*(int*)((nint)a + 4));
    }

    internal static unsafe std.ke* Construct(std.ke* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe void Destruct(std.ke* a) {
        VectorTidy(a);
        return;
    }

    /// <summary>
    /// Vector layout: begin at 0, end at 4, capacity end at 8, with 4-byte elements. Begin 0x1000
    /// and end 0x100C give 3.
    /// </summary>
    internal static unsafe uint VectorSize(std.ke* a) {
        return (uint)(*(int*)((nint)a + 4) - *(int*)a >> 2);
    }

    /// <summary>
    /// Neither At nor ItemAt checks bounds; _Pos must be below VectorSize.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** At(std.ke* a, uint _Pos) {
        return (IsotopeGrouper_008.Peak**)((int)(_Pos * 4) + *(int*)a);
    }

    internal static unsafe IsotopeGrouper_008.Peak** ItemAt(std.ke* a, uint _Pos) {
        return (IsotopeGrouper_008.Peak**)((int)(_Pos * 4) + *(int*)a);
    }

    /// <summary>
    /// Appends a copy of *_Val. When _Val points into this vector, its index is recorded first and
    /// the element is found again from the begin pointer after cda, so the copy reads the right
    /// slot even if cda moves storage.
    /// </summary>
    internal static unsafe void PushBack(std.ke* a, IsotopeGrouper_008.Peak** _Val) {
        IsotopeGrouper_008.Peak** slot;
        uint last = (uint)(*(int*)((nint)a + 4));
        IsotopeGrouper_008.Peak** target;
        int inside;
        // Same begin ≤ _Val < end test as VectorOwns.
        if (!((nuint)_Val >= last) && !((uint)(*(int*)a) > (nuint)_Val)) { inside = 1; } else { inside = 0; };
        if (((byte)inside) != 0) {
            nint index = (nint)_Val - *(int*)a >> 2;
            // cda runs only when end has reached capacity end, so no growth is requested while
            // slots remain.
            if ((int)last == *(int*)((nint)a + 8)) {
                cda(a, 1u);
            }
            IsotopeGrouper_008.Peak** source = (IsotopeGrouper_008.Peak**)(index * 4 + *(int*)a);
            IsotopeGrouper_008.Peak** placed;
            slot = (IsotopeGrouper_008.Peak**)(*(int*)((nint)a + 4));
            placed = slot;
            bool constructed = false;
            // constructed turns true only after the copy, so the finally block deletes only if the
            // copy threw.
            try {
                if (slot != null) {
                    *(int*)slot = *(int*)source;
                }
                constructed = true;
            } finally {
                if (!constructed) delete((void*)placed, (void*)slot);
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        } else {
            if ((int)last == *(int*)((nint)a + 8)) {
                cda(a, 1u);
            }
            target = (IsotopeGrouper_008.Peak**)(*(int*)((nint)a + 4));
            if (target != null) {
                *(int*)target = *(int*)_Val;
            }
            *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + 4;
        }
    }

    /// <summary>
    /// Resets end to begin but keeps the storage block, so capacity survives a clear.
    /// </summary>
    internal static unsafe void VectorClear(std.ke* a) {
        _Orphan_all((std._Container_base0*)a);
        *(int*)((nint)a + 4) = *(int*)a;
    }

    internal static unsafe uint VectorSize(std.ka* a) {
        // Elements here are 24-byte Peak records, so 72 bytes of range give a size of 3.
        return (uint)((*(int*)((nint)a + 4) - *(int*)a) / 24);
    }

    internal static unsafe IsotopeGrouper_008.Peak* At(std.ka* a, uint _Pos) {
        return (IsotopeGrouper_008.Peak*)((int)(_Pos * 24) + *(int*)a);
    }

    internal static unsafe void caz(std.kb* a) {
        cdg(a);
        return;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* cba(std.kc* a) {
        return cbc((std.kd*)a);
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* cbd(std.kd* a) {
        return cbc(a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(std.kd* a, std.kd* _Right) {
        // Only the position value at offset 8 is compared; the container field at offset 0 is
        // ignored. IteratorsEqual is its exact inverse.
        return *(int*)((nint)a + 8) != *(int*)((nint)_Right + 8);
    }

    internal static unsafe uint cbk(std.km* a) {
        return (uint)(*(int*)((nint)a + 16));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(std.kf* a, std.kf* _Right) {
        return *(int*)((nint)a + 8) != *(int*)((nint)_Right + 8);
    }

    internal static unsafe IsotopeGrouper_008.PeakList* cbx(std.kh* a) {
        return cei((std.ki*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(std.ki* a, std.ki* _Right) {
        return *(int*)((nint)a + 8) != *(int*)((nint)_Right + 8);
    }

    internal static unsafe std.jx* InitIterator(std.jx* a) {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe IsotopeGrouper_008.Peak** IteratorTarget(std.jx* a) {
        // List nodes keep their Peak* payload 8 bytes in, the same offset cct uses.
        return (IsotopeGrouper_008.Peak**)((*(int*)a) + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(std.jx* a, std.jx* _Right) {
        return *(int*)a != *(int*)_Right;
    }

    internal static unsafe std.kj* Construct(std.kj* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe void Destruct(std.kj* a) {
        VectorTidy(a);
        return;
    }

    internal static unsafe IsotopeGrouper_008.FirstFollower* At(std.kj* a, uint _Pos) {
        // Follower records use a 4-byte stride, matching Construct's two-byte value plus one byte.
        return (IsotopeGrouper_008.FirstFollower*)((int)(_Pos * 4) + *(int*)a);
    }

    internal static unsafe IsotopeGrouper_008.FirstFollower* ItemAt(std.kj* a, uint _Pos) {
        return (IsotopeGrouper_008.FirstFollower*)((int)(_Pos * 4) + *(int*)a);
    }

    internal static unsafe void cci(std.ko* a) {
        delete((void*)*(int*)a);
        return;
    }

    internal static unsafe std.kp* cck(std.kk* a, std.kp* b) {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe void ccm(std.kk* a) {
        cfd(a);
        return;
    }

    internal static unsafe std.ko* Init(std.ko* a, std.kq* _Al) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = cio((std.kr*)a, 0, 0);
        return a;
    }

    internal static unsafe std.kq* cco(std.kq* a) {
        return a;
    }

    internal static unsafe void ccp(std.kr* a) {
        delete((void*)*(int*)a);
        return;
    }

    internal static unsafe std.ks* ccq(std.ks* a, std.ks* b) {
        return b;
    }

    /// <summary>
    /// Used for 4-byte pointer elements; the allocators for 16-byte clusters and 8-byte peak lists
    /// use 2^28 - 1 and 2^29 - 1 so the byte count stays under 2^32.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.Peak** allocate(std.ks* a, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            // Counts above 2^30 - 1 would overflow the 4-byte size, so _Xbad_alloc is called and null
            // returned. A count of zero returns null without allocating.
            if (1073741823u < _Count) {
                _Xbad_alloc();
                return null;
            }
            block = @new(_Count << 2);
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.Peak**)(block);
    }

    internal static unsafe std.ky** ccs(std.ky* _Pnode) {
        return (std.ky**)(_Pnode);
    }

    internal static unsafe IsotopeGrouper_008.Peak** cct(std.ky* _Pnode) {
        return (IsotopeGrouper_008.Peak**)((nint)_Pnode + 8);
    }

    internal static unsafe std.jy* VectorBegin(std.ke* a, std.jy* b) {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe std.jy* VectorEnd(std.ke* a, std.jy* b) {
        *(int*)b = *(int*)((nint)a + 4);
        return b;
    }

    /// <summary>
    /// Moves end back by 4·_Count bytes without a check; _Count must not exceed VectorSize.
    /// </summary>
    internal static unsafe void VectorDropLast(std.ke* a, uint _Count) {
        *(int*)((nint)a + 4) = *(int*)((nint)a + 4) + (int)_Count * -4;
    }

    internal static unsafe void VectorOrphanRange(std.ke* a, IsotopeGrouper_008.Peak** _First, IsotopeGrouper_008.Peak** _Last) {
        return;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VectorOwns(std.ke* a, IsotopeGrouper_008.Peak** _Ptr) {
        int inside;
        if (!((nuint)_Ptr >= (uint)(*(int*)((nint)a + 4))) && !((uint)(*(int*)a) > (nuint)_Ptr)) { inside = 1; } else { inside = 0; };
        return (((byte)inside) != 0);
    }

    /// <summary>
    /// Does nothing on a vector with no storage. Otherwise it frees the block and zeroes all three
    /// pointers, so a second call is harmless and the vector is left empty.
    /// </summary>
    internal static unsafe void VectorTidy(std.ke* a) {
        if (*(int*)a != 0) {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    /// <summary>
    /// Elements are raw pointers, so no per-element teardown is done before storage is freed.
    /// </summary>
    internal static unsafe void VectorDestroyRange(std.ke* a, IsotopeGrouper_008.Peak** A_0, IsotopeGrouper_008.Peak** A_1) {
        return;
    }

    internal static unsafe std.kz* cdd(std.kz* a, std.kq* A_0) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe std.ks* cde(std.kz* a, std.ks* b) {
        return b;
    }

    internal static unsafe std.la* cdh(std.la* a) {
        return a;
    }

    internal static unsafe std.lc* cdk(std.lb* a, std.lc* b) {
        return b;
    }

    /// <summary>
    /// IsotopeCluster is 16 bytes, matching its fields at offsets 0, 4, 8 and 12; 268435455 is 2^28
    /// - 1.
    /// </summary>
    internal static unsafe IsotopeGrouper_008.IsotopeCluster* allocate(std.lc* a, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (268435455u < _Count) {
                _Xbad_alloc();
                return null;
            }
            block = @new(_Count * 16u);
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.IsotopeCluster*)(block);
    }

    /// <summary>
    /// Masking by (offset 8 value - 1) acts as a modulo only when that value is a power of two: 8
    /// and _Off 13 give 5.
    /// </summary>
    internal static unsafe uint GetBlock(std.lg* a, uint _Off) {
        return (uint)(*(int*)((nint)a + 8) - 1) & _Off;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* cdn(std.kc* a) {
        return cbc((std.kd*)a);
    }

    internal static unsafe std.kc* IteratorIncrement(std.kc* a) {
        *(int*)((nint)a + 8) = *(int*)((nint)a + 8) + 1;
        return a;
    }

    internal static unsafe std.kd* IteratorIncrement(std.kd* a) {
        *(int*)((nint)a + 8) = *(int*)((nint)a + 8) + 1;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.kd* a, std.kd* _Right) {
        return *(int*)((nint)a + 8) == *(int*)((nint)_Right + 8);
    }

    /// <summary>
    /// A null _Pdeque leaves offset 0 unchanged rather than zeroing it.
    /// </summary>
    internal static unsafe void AssignContainer(std.kd* a, std.lg* _Pdeque) {
        if (_Pdeque != null) {
            *(int*)a = *(int*)_Pdeque;
        }
        return;
    }

    internal static unsafe std.ks* cdu(std.lh* a, std.ks* b) {
        return b;
    }

    internal static unsafe uint GetBlock(std.li* a, uint _Off) {
        // The shift binds before &, so _Off is divided by 4 first: 8 and _Off 13 give 7 & 3 = 3.
        return (uint)(*(int*)((nint)a + 8) - 1) & _Off >> 2;
    }

    internal static unsafe std.kf* IteratorIncrement(std.kf* a) {
        *(int*)((nint)a + 8) = *(int*)((nint)a + 8) + 1;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.kf* a, std.kf* _Right) {
        return *(int*)((nint)a + 8) == *(int*)((nint)_Right + 8);
    }

    internal static unsafe void AssignContainer(std.kf* a, std.li* _Pdeque) {
        if (_Pdeque != null) {
            *(int*)a = *(int*)_Pdeque;
        }
        return;
    }

    internal static unsafe std.lj* ceb(std.lj* a) {
        return a;
    }

    internal static unsafe std.ll* cee(std.lk* a, std.ll* b) {
        return b;
    }

    internal static unsafe IsotopeGrouper_008.PeakList* allocate(std.ll* a, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (536870911u < _Count) {
                _Xbad_alloc();
                return null;
            }
            block = @new(_Count << 3);
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.PeakList*)(block);
    }

    internal static unsafe uint GetBlock(std.lp* a, uint _Off) {
        // Same mask as the other GetBlock forms, with _Off halved first.
        return (uint)(*(int*)((nint)a + 8) - 1) & _Off >> 1;
    }

    internal static unsafe std.kh* IteratorIncrement(std.kh* a) {
        *(int*)((nint)a + 8) = *(int*)((nint)a + 8) + 1;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.ki* a, std.ki* _Right) {
        return *(int*)((nint)a + 8) == *(int*)((nint)_Right + 8);
    }

    internal static unsafe std.jx* InitIterator(std.jx* a, std.ky* _Pnode, std.kx* _Plist) {
        *(int*)a = (int)_Pnode;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.jx* a, std.jx* _Right) {
        return *(int*)a == *(int*)_Right;
    }

    internal static unsafe std.jw* cel(std.jw* a) {
        *(int*)a = 0;
        return a;
    }

    internal static unsafe std.kl* InitConstIterator(std.kl* a, std.ky* _Pnode, std.kx* _Plist) {
        *(int*)a = (int)_Pnode;
        return a;
    }

    internal static unsafe IsotopeGrouper_008.Peak** ConstIteratorTarget(std.kl* a) {
        return (IsotopeGrouper_008.Peak**)((*(int*)a) + 8);
    }

    internal static unsafe uint VectorSize(std.kj* a) {
        return (uint)(*(int*)((nint)a + 4) - *(int*)a >> 2);
    }

    /// <summary>
    /// Like the ke form, nothing stops _Count from exceeding the size.
    /// </summary>
    internal static unsafe void VectorDropLast(std.kj* a, uint _Count) {
        IsotopeGrouper_008.FirstFollower* newLast = (IsotopeGrouper_008.FirstFollower*)(*(int*)((nint)a + 4) - (int)(_Count << 2));
        *(int*)((nint)a + 4) = (int)newLast;
    }

    /// <summary>
    /// Same release pattern as VectorTidy for the follower vector.
    /// </summary>
    internal static unsafe void VectorTidy(std.kj* a) {
        if (*(int*)a != 0) {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((nint)a + 4) = 0;
            *(int*)((nint)a + 8) = 0;
        }
    }

    internal static unsafe std.lq* cet(std.lq* a) {
        return a;
    }

    internal static unsafe std.lr* ceu(std.lr* a, std.lq* A_0) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    internal static unsafe std.ls* cev(std.lr* a, std.ls* b) {
        return b;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* cew(IsotopeGrouper_008.IsotopeCluster* _Val) {
        return _Val;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* cex(IsotopeGrouper_008.IsotopeCluster* _Val) {
        return _Val;
    }

    internal static unsafe void _Destroy(std.lg* a) {
        dvq((std._Container_base12*)a);
    }

    internal static unsafe void _Destroy(std.li* a) {
        dvq((std._Container_base12*)a);
    }

    internal static unsafe void _Destroy(std.lp* a) {
        dvq((std._Container_base12*)a);
    }

    internal static unsafe void cfe(std.ko* a, std.ky* _Pnode) {
        delete((void*)_Pnode);
    }

    internal static unsafe IsotopeGrouper_008.Peak** allocate(std.kq* a, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (1073741823u < _Count) {
                _Xbad_alloc();
                return null;
            }
            block = @new(_Count << 2);
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.Peak**)(block);
    }

    internal static unsafe std.kr* Init(std.kr* a, std.kq* A_0) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)a = cio(a, 0, 0);
        return a;
    }

    internal static unsafe void cfh(std.kr* a, std.ky* _Pnode) {
        delete((void*)_Pnode);
    }

    internal static unsafe std.ks* cfi(std.ks* a) {
        return a;
    }

    internal static unsafe std.ks* cfi(std.ks* a, std.kq* _Right) {
        return a;
    }

    internal static unsafe void deallocate(std.ks* a, IsotopeGrouper_008.Peak** _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }

    internal static unsafe std.kq* cfk(std.kq* a, std.kq* _Al) {
        return a;
    }

    internal static unsafe uint VectorUnusedCapacity(std.ke* a) {
        return (uint)(*(int*)((nint)a + 8) - *(int*)((nint)a + 4) >> 2);
    }

    internal static unsafe uint VectorMaxSize(std.ke* a) {
        // 2^30 - 1, the largest count of 4-byte elements whose byte size fits in 32 bits.
        return 1073741823u;
    }

    /// <summary>
    /// Grows by half again, then takes the larger of that and _Count. Capacity 10 gives 15, so a
    /// request for 12 gets 15 and one for 20 gets 20. Capacity 0 gives 0, so the request decides.
    /// </summary>
    internal static unsafe uint VectorGrowCapacity(std.ke* a, uint _Count) {
        uint result, grown;
        uint capacity = (uint)(*(int*)((nint)a + 8) - *(int*)a >> 2);
        uint half = capacity >> 1;
        // When adding half would pass the maximum, grown becomes 0 and _Count alone decides.
        if (1073741823u - half < capacity) { grown = 0u; } else { grown = half + capacity; };
        result = grown;
        uint chosen;
        if (grown >= _Count) { chosen = result; } else { chosen = _Count; };
        result = chosen;
        return result;
    }

    internal static unsafe std.ly* cfq(std.ly* a) {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// The 16-byte cluster limit, the same as the cluster allocators.
    /// </summary>
    internal static unsafe uint max_size(std.kb* a) {
        return 268435455u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool empty(std.kb* a) {
        // Offset 16 is the field that empty tests here and that cbk and cgg read for the km form.
        return *(int*)((nint)a + 16) == 0;
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster* allocate(std.la* a, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (268435455u < _Count) {
                _Xbad_alloc();
                return null;
            }
            block = @new(_Count * 16u);
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.IsotopeCluster*)(block);
    }

    /// <summary>
    /// Releases the map through _Orphan_all before freeing it and then nulls the pointer.
    /// </summary>
    internal static unsafe void tidy(std.lb* a) {
        _Orphan_all((std._Container_base12*)a);
        delete((void*)*(int*)a);
        *(int*)a = 0;
    }

    internal static unsafe std.lc* cfy(std.lc* a) {
        return a;
    }

    internal static unsafe void deallocate(std.lc* a, IsotopeGrouper_008.IsotopeCluster* _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }

    internal static unsafe IsotopeGrouper_008.IsotopeCluster** allocate(std.lz* a, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (1073741823u < _Count) {
                _Xbad_alloc();
                return null;
            }
            block = @new(_Count << 2);
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.IsotopeCluster**)(block);
    }

    internal static unsafe void deallocate(std.lz* a, IsotopeGrouper_008.IsotopeCluster** _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }

    internal static unsafe void cgd(std.kd* a, std.kd* A_0) {
        return;
    }

    internal static unsafe uint max_size(std.km* a) {
        return 1073741823u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool empty(std.km* a) {
        return *(int*)((nint)a + 16) == 0;
    }

    /// <summary>
    /// Decrements offset 16; when it reaches zero offset 12 is also reset, so the next use starts
    /// from zero. Callers must not call it on an empty container, which empty reports.
    /// </summary>
    internal static unsafe void cgg(std.km* a) {
        *(int*)((nint)a + 16) = *(int*)((nint)a + 16) + -1;
        if (*(int*)((nint)a + 16) == 0) {
            *(int*)((nint)a + 12) = 0;
        }
    }

    /// <summary>
    /// Same release order as tidy for lb: _Orphan_all, then delete, then null the pointer.
    /// </summary>
    internal static unsafe void tidy(std.lh* a) {
        _Orphan_all((std._Container_base12*)a);
        delete((void*)*(int*)a);
        *(int*)a = 0;
    }

    internal static unsafe IsotopeGrouper_008.Peak*** allocate(std.mb* a, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (1073741823u < _Count) {
                _Xbad_alloc();
                return null;
            }
            block = @new(_Count << 2);
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.Peak***)(block);
    }

    internal static unsafe void deallocate(std.mb* a, IsotopeGrouper_008.Peak*** _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }

    internal static unsafe void cgn(std.kf* a, std.kf* A_0) {
        return;
    }

    /// <summary>
    /// 2^29 - 1, matching the 8-byte peak-list allocators.
    /// </summary>
    internal static unsafe uint max_size(std.kn* a) {
        return 536870911u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool empty(std.kn* a) {
        return *(int*)((nint)a + 16) == 0;
    }

    internal static unsafe IsotopeGrouper_008.PeakList* allocate(std.lj* a, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (536870911u < _Count) {
                _Xbad_alloc();
                return null;
            }
            block = @new(_Count << 3);
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper_008.PeakList*)(block);
    }

    /// <summary>
    /// Same release order as the other tidy forms; the nulled pointer makes the later state plain.
    /// </summary>
    internal static unsafe void tidy(std.lk* a) {
        _Orphan_all((std._Container_base12*)a);
        delete((void*)*(int*)a);
        *(int*)a = 0;
    }

    internal static unsafe std.ll* cgv(std.ll* a) {
        return a;
    }

    /// <summary>
    /// The block is released with delete alone; _Count plays no part.
    /// </summary>
    internal static unsafe void deallocate(std.ll* a, IsotopeGrouper_008.PeakList* _Ptr, uint _Count) {
        delete((void*)_Ptr);
    }
}
