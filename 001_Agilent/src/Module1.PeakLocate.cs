/*
 * Provides the low-level helpers behind peak location. It stores peak-filter settings in statics
 * and converts the spectrum's time axis into index ranges for baseline and peak searches. It
 * measures one peak's centre as a cubed-weight centroid, and it handles pointer copy, fill and
 * construct operations. It also manages a vector of SPeakLoc records held as three raw pointers
 * (first, one past last, end of capacity), including allocation, growth, sorting and pivot
 * selection. The range and measurement code reads shared statics (bin width, minimum examinable
 * bin, X window, mass-assign threshold), so those must be set before either range function or
 * MeasureOnePeakFast is called. The Init functions write default values straight into parameter
 * structs at fixed byte offsets.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// A null _Ptr writes nothing. Otherwise the pointer held at _Val is copied into the slot at
    /// _Ptr. The flag becomes true only after the store succeeds, so the finally block's delete
    /// would run only if that store threw.
    /// </summary>
    internal static void ConstructEntryPointer(std.oo* _Al, std.ni** _Ptr, std.ni** _Val) {
        std.ni** ptr = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
            } else {
                *_Ptr = *_Val;
                flag = true;
            }
        } finally {
            if (!flag) {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Does the same null-checked store as ConstructEntryPointer, but with no cleanup path.
    /// </summary>
    internal static void ConstructPeakPointer(std.ne* list, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val) {
        if (_Ptr != null) {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Builds a PeakList in place at _Ptr by handing both addresses to csg, the same routine
    /// AssignPeakList uses. A null _Ptr does nothing.
    /// </summary>
    internal static void ConstructPeakList(std.nj* allocator, IsotopeGrouper2005.PeakList* _Ptr, IsotopeGrouper2005.PeakList* _Val) {
        IsotopeGrouper2005.PeakList* ptr = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
            } else {
                csg((std.my*)_Ptr, (std.my*)_Val);
                flag = true;
            }
        } finally {
            if (!flag) {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static void ConstructIsotopeCluster(std.ns* allocator, IsotopeGrouper2005.IsotopeCluster* _Ptr, IsotopeGrouper2005.IsotopeCluster* _Val) {
        IsotopeGrouper2005.IsotopeCluster* ptr = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
            } else {
                ((void**)_Ptr)[3] = null;
                cqw(_Ptr, _Val);
                flag = true;
            }
        } finally {
            if (!flag) {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Returns target so calls can be chained.
    /// </summary>
    internal static IsotopeGrouper2005.PeakList* AssignPeakList(IsotopeGrouper2005.PeakList* target, IsotopeGrouper2005.PeakList* source) {
        csg((std.my*)target, (std.my*)source);
        return target;
    }

    /// <summary>
    /// This method and the four after it return one of their arguments unchanged and ignore the
    /// other. AssignAllocator copies nothing from source.
    /// </summary>
    internal static std.oj* SelectSecondPeakVector(std.oj* first, std.oj* second) {
        return second;
    }

    internal static std.oj* ReturnPeakVector(std.oj* vector, std.oo* _Right) {
        return vector;
    }

    internal static std.oo* ReturnAllocator(std.oo* allocator, std.oo* _Al) {
        return allocator;
    }

    internal static std.oo* SelectSecondAllocator(std.oo* first, std.oo* second) {
        return second;
    }

    internal static std.oo* AssignAllocator(std.oo* target, std.oo* source) {
        return target;
    }

    /// <summary>
    /// Uses the same null-checked store pattern as ConstructEntryPointer.
    /// </summary>
    internal static void ConstructPeakPointerInVector(std.oj* vector, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val) {
        IsotopeGrouper2005.Peak** ptr = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
            }
            else {
                *_Ptr = *_Val;
                flag = true;
            }
        } finally {
            if (!flag) {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Writes the same pointer value *_Val into _Count consecutive slots and returns the address
    /// one past the last slot written. For example, _Count 3 fills _Dest[0] to _Dest[2] and returns
    /// _Dest+3. _Count 0 returns _Dest untouched.
    /// </summary>
    internal static IsotopeGrouper2005.Peak** FillPeakPointers(IsotopeGrouper2005.Peak** _Dest, uint _Count, IsotopeGrouper2005.Peak** _Val) {
        if (_Count > 0) { 
            do {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            }
            while (_Count > 0);
        }
        return _Dest;
    }

    /// <summary>
    /// Uses the same null-checked store pattern as ConstructEntryPointer.
    /// </summary>
    internal static void ConstructPeakPointerInList(std.ne* list, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val) {
        IsotopeGrouper2005.Peak** ptr = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
            } else {
                *_Ptr = *_Val;
                flag = true;
            }
        } finally {
            if (!flag) {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static IsotopeGrouper2005.PeakList** CopyPeakListPointers(IsotopeGrouper2005.PeakList** _First, IsotopeGrouper2005.PeakList** _Last, IsotopeGrouper2005.PeakList** _Dest, std.og* allocator, std._Scalar_ptr_iterator_tag category)
    {
		// Copies the byte span from _First to _Last, rounded down to a multiple of 4, using
		// memmove, so overlapping ranges are handled. It returns _Dest advanced by that span
		// divided by 4. For example, a 12-byte span copies 12 bytes and returns _Dest+3.
		return (IsotopeGrouper2005.PeakList**)memmove(_Dest, _First, (uint)(((byte*)_Last - (byte*)_First) >> 2 << 2)) + ((byte*)_Last - (byte*)_First >> 2);
    }

    /// <summary>
    /// Fills _Count slots like FillPeakPointers, but with PeakList pointers.
    /// </summary>
    internal static IsotopeGrouper2005.PeakList** FillPeakListPointers(IsotopeGrouper2005.PeakList** _Dest, uint _Count, IsotopeGrouper2005.PeakList** _Val) {
	   if (_Count > 0) {
            do
            {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            } while (_Count > 0);
        }
        return _Dest;
    }

    /// <summary>
    /// The pointer slot needs no teardown, and the PeakList it points to is not touched.
    /// </summary>
    internal static void DestroyPeakListPointer(std.nj* allocator, IsotopeGrouper2005.PeakList** _Ptr) {
    }

    internal static IsotopeGrouper2005.IsotopeCluster** CopyIsotopeClusterPointers(IsotopeGrouper2005.IsotopeCluster** _First, IsotopeGrouper2005.IsotopeCluster** _Last, IsotopeGrouper2005.IsotopeCluster** _Dest, std.oh* allocator, std._Scalar_ptr_iterator_tag category) {
		// Uses the same memmove copy and return arithmetic as CopyPeakListPointers.
		return (IsotopeGrouper2005.IsotopeCluster**)memmove(_Dest, _First, (uint)(((byte*)_Last - (byte*)_First) >> 2 << 2)) + ((byte*)_Last - (byte*)_First >> 2);
    }

    /// <summary>
    /// Fills _Count slots like FillPeakPointers, but with cluster pointers.
    /// </summary>
    internal static IsotopeGrouper2005.IsotopeCluster** FillIsotopeClusterPointers(IsotopeGrouper2005.IsotopeCluster** _Dest, uint _Count, IsotopeGrouper2005.IsotopeCluster** _Val) {
        if (_Count > 0) {
            do {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            } while (_Count > 0);
        }
        return _Dest;
    }

    /// <summary>
    /// Does nothing, like the other pointer Destroy methods. The object pointed to is never
    /// released here.
    /// </summary>
    internal static void DestroyIsotopeClusterPointer(std.ns* allocator, IsotopeGrouper2005.IsotopeCluster** _Ptr) {
    }

    internal static void DestroyEntryPointer(std.oo* allocator, std.ni** _Ptr) {
    }

    internal static void DestroyPeakPointer(std.oo* allocator, IsotopeGrouper2005.Peak** _Ptr) {
    }

    internal static void ReleaseIsotopeCluster(std.ns* allocator, IsotopeGrouper2005.IsotopeCluster* _Ptr) {
        // Releases only what the word at index 3 refers to, by passing it to dvs. The cluster's
        // own storage is left to the caller. ConstructIsotopeCluster nulls this word, so a freshly
        // built cluster passes null.
        dvs(((void**)_Ptr)[3]);
    }

    internal static IsotopeGrouper2005.Peak** CheckedPeakIterator(IsotopeGrouper2005.Peak** _Src) {
	   return _Src;
    }

    /// <summary>
    /// Uses the same memmove copy and return arithmetic as CopyPeakListPointers. _Al is ignored.
    /// </summary>
    internal static IsotopeGrouper2005.Peak** CopyPeakPointers(IsotopeGrouper2005.Peak** _First, IsotopeGrouper2005.Peak** _Last, IsotopeGrouper2005.Peak** _Dest, std.oa* _Al) {
        return (IsotopeGrouper2005.Peak**)memmove(_Dest, _First, (uint)(((byte*)_Last - (byte*)_First) >> 2 << 2)) + ((byte*)_Last - (byte*)_First >> 2);
    }

    /// <summary>
    /// Writes _Src into the slot at _Dest and returns _Dest itself, not the stored value.
    /// </summary>
    internal static IsotopeGrouper2005.Peak*** StorePeakIterator(IsotopeGrouper2005.Peak*** _Dest, IsotopeGrouper2005.Peak** _Src) {
		*_Dest = _Src;
	    return _Dest;
    }

    /// <summary>
    /// Uses the same null-checked store pattern as ConstructEntryPointer.
    /// </summary>
    internal static void ConstructEntryPointerAt(std.oo* allocator, std.ni** _Ptr, std.ni** _Val) {
        std.ni** ptr = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
            }
            else {
                *_Ptr = *_Val;
                flag = true;
            }
        } finally {
            if (!flag) {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static std.ne* ReturnPeakList(std.ne* list, std.oo* allocator) {
       return list;
    }

    /// <summary>
    /// Copies only the first int-sized word from source to target, treating the iterator as a
    /// single value.
    /// </summary>
    internal static std.mp* CopyConstIterator(std.mq* source, std.mp* target) {
		*(int*)target = *(int*)source;
        return target;
    }

    /// <summary>
    /// Uses the same null-checked store pattern as ConstructEntryPointer. _Al is ignored.
    /// </summary>
    internal static void ConstructPeakPointerWithAllocator(std.oo* _Al, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val) {
        IsotopeGrouper2005.Peak** ptr = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
            } else {
                *_Ptr = *_Val;
                flag = true;
            }
        } finally {
            if (!flag) {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Uses the same memmove copy as CopyPeakListPointers. The allocator, value-type and category
    /// arguments only select this overload.
    /// </summary>
    internal static IsotopeGrouper2005.Peak** CopyPeakPointersForward(IsotopeGrouper2005.Peak** _First, IsotopeGrouper2005.Peak** _Last, IsotopeGrouper2005.Peak** _Dest, std.oa* allocator, IsotopeGrouper2005.Peak** valueType, std._Scalar_ptr_iterator_tag category) {
        return (IsotopeGrouper2005.Peak**)memmove(_Dest, _First, (uint)(((byte*)_Last - (byte*)_First) >> 2 << 2)) + ((byte*)_Last - (byte*)_First >> 2);
    }

    /// <summary>
    /// Returns tag unchanged. The iterator argument is unused.
    /// </summary>
    internal static std.bidirectional_iterator_tag* BidirectionalCategory(std.bidirectional_iterator_tag* tag, std.mq* iterator) {
		return tag;
    }

    /// <summary>
    /// Uses the same null-checked store pattern as ConstructEntryPointer.
    /// </summary>
    internal static void ConstructPeakPointerInPlace(std.oo* allocator, IsotopeGrouper2005.Peak** _Ptr, IsotopeGrouper2005.Peak** _Val)
    {
        IsotopeGrouper2005.Peak** ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                *_Ptr = *_Val;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static std._Ignore* PassIgnore(std._Ignore* value) {
       return value;
    }

    internal static std.ov* AssignIteratorPair(std.ov* target, std.ov* source) {
       return target;
    }

    //---------------------------------------------------

    // setting and getting global variables

    internal static void SetPeakFilterParms(double htFilterAbs,
                    double htFilterPct)
    {
        // Stores both height-rejection limits as given, with no range check.
        m_HeightRejectAbs = htFilterAbs;
        m_HeightRejectPct = htFilterPct;
    }

    internal static void SetPeakLocateParms(double valley)
    {
        // Stores the required valley as given, with no range check.
        m_dRequiredValley = valley;
    }

    internal static void SetMaxPeakCount(int maxCount)
    {
        // Negative counts are clamped to 0 after the store. For example, -5 becomes 0 and 7 stays
        // 7.
        m_maxPkCount = maxCount;
        if (maxCount < 0)
        {
            m_maxPkCount = 0;
        } 
    
    }

    //---------------------------------------------------

    // range setters

    internal static void GetSpectrumSearchRange ( int nPoints, double* pdYArray,
        double firstXTimeNS,
        SBinRange* baselineRange)
    {
        // Computes baselineRange as array indices. It starts from the whole array, moves the start
        // up to the minimum examinable bin, and trims zero-filled samples at the tail.
        int init_index;
        int lastIndex;
        baselineRange->nStart = 0;
        if ( nPoints <= 0 ) 
        {
            // For an empty or negative length, nEnd is 0 so the range stays non-inverted.
            baselineRange->nEnd = 0;
        }
        else 
        {
            baselineRange->nEnd = nPoints-1;
        }

        // Converts the first sample's time to a bin number, rounding half up through Floor(x+0.5).
        // For example, 10.2 / 0.5 gives 20.4, which becomes 20.
        int binOffset = (int)System.Math.Floor(firstXTimeNS/m_dBinWidthNS+0.5);
        
        // Gives the array index of the minimum examinable bin. For example, minimum bin 50 with
        // offset 20 gives index 30.
        init_index = m_lMinBinToExamineInSpectrum - binOffset;

        if ( init_index < 0 ) 
        {
            init_index = 0;
        }
        else 
        {
            // Here init_index is at least 0, so a positive value becomes the start and 0 keeps the
            // start at 0.
            baselineRange->nStart = (0 < init_index ? init_index : baselineRange->nStart);
        }
        // Raises nEnd to at least the start index, so the range is never inverted even when the
        // minimum bin lies past the data.
        baselineRange->nEnd = (baselineRange->nEnd >= init_index ? baselineRange->nEnd : init_index);

        // When nEnd is within four points of the array end, it is reset to the last index and then
        // lowered once for each zero among the last four samples. This reads pdYArray from
        // nPoints-4 to nPoints-1. The four checks are independent, so with nPoints 100, y[99]=0
        // and y[97]=0, nEnd becomes 97.
        if ( baselineRange->nEnd >= nPoints-4)
        {
                // There can be some zero filled points at the end.
            lastIndex = nPoints-1;
            baselineRange->nEnd = lastIndex;
            if ( pdYArray[lastIndex] == 0.0)
                baselineRange->nEnd -= 1;
            if ( pdYArray[lastIndex-1] == 0.0)
                baselineRange->nEnd -= 1;
            if ( pdYArray[lastIndex-2] == 0.0)
                baselineRange->nEnd -= 1;
            if ( pdYArray[lastIndex-3] == 0.0)
                baselineRange->nEnd -= 1;
        }
    }

    internal static void GetPeakSearchRange(int nPoints, double* pdYArray, 
        double firstXTimeNS,
        int* binOffset, 
        SBinRange* searchRange, 
        SBinRange* apexRange)
    {
        // Computes the apex range (where peak tops may lie) and a wider search range around it,
        // both as array indices. It also returns the bin offset of the first sample through
        // binOffset.
        int mult;
        int scan_width;
        int lastIndex;

        *binOffset = (int)System.Math.Floor(firstXTimeNS/m_dBinWidthNS+0.5);

        // Both X limits being 0 means no window, so the whole array is the apex range. Otherwise
        // each limit is rounded to a bin and shifted by binOffset. For example, 100 and 200 with
        // width 0.5 and offset 20 give 180 and 380.
        if ( m_dXStartNS == 0 && m_dXEndNS == 0 ) 
        {
            apexRange->nStart = 0;
            apexRange->nEnd = nPoints-1;
        }
        else 
        {
            apexRange->nStart = (int)System.Math.Floor(m_dXStartNS/m_dBinWidthNS+0.5) - *binOffset;
            apexRange->nEnd = (int)System.Math.Floor(m_dXEndNS/m_dBinWidthNS+0.5) - *binOffset;
        }
        // Swaps the ends so that nStart <= nEnd from here on.
        if ( apexRange->nEnd < apexRange->nStart )
        {
            int temp = apexRange->nStart;
            apexRange->nStart = apexRange->nEnd;
            apexRange->nEnd = temp;
        }

        // Gives the minimum examinable bin as an index, clamped to 0. Both apex ends are then
        // raised to at least this index.
        mult = m_lMinBinToExamineInSpectrum - *binOffset;
        if ( mult < 0 ) 
        { 
            mult = 0;
        }
        apexRange->nStart = (apexRange->nStart >= mult ? apexRange->nStart : mult);
        apexRange->nEnd = (apexRange->nEnd >= mult ? apexRange->nEnd : mult);

        // Sets a margin equal to the number of bins in 12 units of m_dBinWidthNS, truncated. For
        // example, width 0.5 gives 24 bins on each side of the apex range.
        scan_width = (int)((double)4.0/m_dBinWidthNS *3.0);
        searchRange->nStart = apexRange->nStart - scan_width;
        searchRange->nEnd = apexRange->nEnd + scan_width;
        if ( searchRange->nStart < 0 ) 
        {
            searchRange->nStart = 0;
        }

        // This also caps an end that ran past the array, because any nEnd >= nPoints-4 is reset to
        // nPoints-1 before the trailing zeros are trimmed, as in GetSpectrumSearchRange.
        if ( searchRange->nEnd >= nPoints-4)
        {
                // There can be some zero filled points at the end.
            lastIndex = nPoints-1;
            searchRange->nEnd = lastIndex;
            if ( pdYArray[lastIndex] == 0.0)
                searchRange->nEnd -= 1;
            if ( pdYArray[lastIndex-1] == 0.0)
                searchRange->nEnd -= 1;
            if ( pdYArray[lastIndex-2] == 0.0)
                searchRange->nEnd -= 1;
            if ( pdYArray[lastIndex-3] == 0.0)
                searchRange->nEnd -= 1;
        }
    }

    /// <summary>
    /// Computes a centroid between loc-&gt;nFst and loc-&gt;nLst, using samples above a threshold
    /// with weights of (y - threshold) cubed. With a null pattr it only reads the edge and apex
    /// samples and returns true. It returns false when no sample exceeds the threshold, leaving
    /// pattr unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool MeasureOnePeakFast(double *pdY,
    SPeakLoc * loc,
    double baseline,
    MSPkList_PkAttr *pattr)
    {
        //---------------------------------------------------
        // Given the delimits, calculate the standard measurements
        //---------------------------------------------------

        double       *pRange;
        int          ii;
        double      denom, numer; 
        double      amp1, amp2, amp3, fThreshold;
        int indexFst_int, indexLst_int;
        double HalfMAmp, LeadMAmp;

        numer = 0.0;
        denom = 0.0;

        // Floor and Ceiling widen fractional limits outward. For example, 10.3 to 15.2 scans
        // indices 10 through 16.
        indexFst_int = (int)System.Math.Floor((double)loc->nFst);
        indexLst_int = (int)System.Math.Ceiling((double)loc->nLst);


        // include leading edge.
        amp1 = pdY[indexFst_int];
        // include apex of peak
        amp2 = pdY[(int)System.Math.Floor(loc->nCtr+0.5)];
        // include trailing edge.    
        amp3 = pdY[indexLst_int] ;
        // The threshold is the lower edge amplitude, raised to at least m_lMinMassAssignThreshold,
        // then capped at the smaller midpoint between the apex and each edge. For example, with
        // edges 4 and 10, apex 100 and minimum 2, the midpoints are 52 and 55 and the threshold is
        // 4.
        HalfMAmp = ( amp2 + amp3 ) *0.5;
        LeadMAmp = ( amp2 + amp1 ) * 0.5;
        HalfMAmp = (HalfMAmp < LeadMAmp) ? HalfMAmp : LeadMAmp;
        fThreshold = (amp1 > amp3) ? amp3 : amp1;
        fThreshold = (fThreshold < m_lMinMassAssignThreshold) ? m_lMinMassAssignThreshold: fThreshold;
        fThreshold = (fThreshold > HalfMAmp) ? HalfMAmp : fThreshold;

        if ( pattr != null )
        {
            // The loop includes both edge indices.
            for ( ii = indexFst_int ; ii <= indexLst_int; ii++ )
            {

                pRange = &(pdY[ii]);
                {
                    if ( ( *pRange) > fThreshold )
                    {

                        // Cubing the excess makes samples near the apex dominate. For example,
                        // values 6, 10 and 6 at indices 11, 12 and 13 with threshold 4 give
                        // weights 8, 216 and 8, so ctr = 2784 / 232 = 12.0.
                        double del = ( *pRange)-fThreshold;
                        double del3 = del*del*del;
                        numer += (double)(ii) * del3;
                        denom += del3;
                    }
                }
            }

            // denom stays 0 when every sample is at or below the threshold, so there is nothing to
            // weight.
            if ( denom <= 0.0 )
                return false;

            // ctr is a fractional array index. sidePk is the apex sample minus the given baseline.
            pattr->ctr = numer/denom;
            pattr->sidePk = amp2-baseline;
        }

        return(true) ;

    }

    /// <summary>
    /// Treats the vector as three SPeakLoc pointers: [0] first, [1] one past last, [2] end of
    /// capacity. Begin copies [0] into the iterator.
    /// </summary>
    internal static std.ou* VectorBegin(std.ow* vector, std.ou* result) {
        *(SPeakLoc**)result = ((SPeakLoc**)vector)[0];
        return result;
    }

    internal static std.ou* VectorEnd(std.ow* vector, std.ou* result) {
        *(SPeakLoc**)result = ((SPeakLoc**)vector)[1];
        return result;
    }

    /// <summary>
    /// Pointer subtraction counts SPeakLoc elements, not bytes.
    /// </summary>
    internal static uint VectorSize(std.ow* vector) {
        SPeakLoc** bounds = (SPeakLoc**)vector;
        return (uint)(bounds[1] - bounds[0]);
    }

    /// <summary>
    /// The elements are not destroyed and the storage stays allocated.
    /// </summary>
    internal static void VectorClear(std.ow* vector) {
        SPeakLoc** bounds = (SPeakLoc**)vector;
        _Orphan_all((std._Container_base0*)vector);
        // _Orphan_all runs on the container before the end pointer is reset to the start; capacity is
        // kept.
        bounds[1] = bounds[0];
    }

    /// <summary>
    /// Produces a null iterator, which points at no element.
    /// </summary>
    internal static std.ou* InitIterator(std.ou* iterator) {
        *(SPeakLoc**)iterator = null;
        return iterator;
    }

    internal static SPeakLoc* IteratorTarget(std.ou* iterator) {
        return *(SPeakLoc**)iterator;
    }

    internal static SPeakLoc* IteratorValue(std.ou* iterator) {
        return *(SPeakLoc**)iterator;
    }

    /// <summary>
    /// Moves the end back by _Count elements without a check, so the caller must keep _Count no
    /// larger than the size.
    /// </summary>
    internal static void VectorDropLast(std.ow* vector, uint _Count) {
        SPeakLoc** bounds = (SPeakLoc**)vector;
        bounds[1] = bounds[1] - _Count;
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    internal static void VectorOrphanRange(std.ow* vector, SPeakLoc* _First, SPeakLoc* _Last) {
    }

    /// <summary>
    /// Ownership uses the half-open range [first, last). A pointer equal to the end pointer, or
    /// anywhere in spare capacity, is not owned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool VectorOwns(std.ow* vector, SPeakLoc* _Ptr) {
        SPeakLoc** bounds = (SPeakLoc**)vector;
        return bounds[0] <= _Ptr && _Ptr < bounds[1];
    }

    /// <summary>
    /// Frees the block only if one exists and then nulls all three pointers, so a second call does
    /// nothing.
    /// </summary>
    internal static void VectorTidy(std.ow* vector) {
        SPeakLoc** bounds = (SPeakLoc**)vector;
        if (bounds[0] != null) {
            _Orphan_all((std._Container_base0*)vector);
            delete(bounds[0]);
            bounds[0] = null;
            bounds[1] = null;
            bounds[2] = null;
        }
    }

    internal static void VectorDestroyRange(std.ow* vector, SPeakLoc* first, SPeakLoc* last) {
    }

    internal static std.oy* VectorAllocator(std.ox* vector, std.oy* result) {
        return result;
    }

    /// <summary>
    /// Stores _Parg. The container pointer is ignored.
    /// </summary>
    internal static std.ou* InitIteratorAt(std.ou* iterator, SPeakLoc* _Parg, std._Container_base0* _Pvector) {
        *(SPeakLoc**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Advances the iterator by one whole SPeakLoc.
    /// </summary>
    internal static std.ou* IteratorIncrement(std.ou* iterator) {
        (*(SPeakLoc**)iterator)++;
        return iterator;
    }

    internal static std.pb* InitConstIterator(std.pb* iterator) {
        *(SPeakLoc**)iterator = null;
        return iterator;
    }

    internal static SPeakLoc* ConstIteratorTarget(std.pb* iterator) {
        return *(SPeakLoc**)iterator;
    }

    internal static SPeakLoc* PeakLocAddress(SPeakLoc* _Val) {
        return _Val;
    }

    /// <summary>
    /// Returns the slots between the end of the data and the end of capacity.
    /// </summary>
    internal static uint VectorUnusedCapacity(std.ow* vector) {
        SPeakLoc** bounds = (SPeakLoc**)vector;
        return (uint)(bounds[2] - bounds[1]);
    }

    /// <summary>
    /// Returns the fixed element cap that is shared by the growth and allocation code below.
    /// </summary>
    internal static uint VectorMaxSize(std.ow* vector) {
        return 76695844u;
    }

    /// <summary>
    /// Returns capacity times 1.5 (capacity plus half), but at least _Count. For example, capacity
    /// 10 gives 15, and a request for 20 gives 20. If adding half would pass the cap, grown becomes
    /// 0 and the result is just _Count. An empty vector also yields _Count.
    /// </summary>
    internal static uint VectorGrowCapacity(std.ow* vector, uint _Count) {
        SPeakLoc** bounds = (SPeakLoc**)vector;
        uint capacity = (uint)(bounds[2] - bounds[0]);
        uint half = capacity >> 1;
        uint grown;
        if (76695844u - half < capacity) {
            grown = 0u;
        } else {
            grown = half + capacity;
        }
        return grown >= _Count ? grown : _Count;
    }

    internal static std.oy* ReturnPeakLocAllocator(std.oy* allocator) {
        return allocator;
    }

    /// <summary>
    /// Frees the block. _Count is ignored.
    /// </summary>
    internal static void DeallocatePeakLocs(std.oy* allocator, SPeakLoc* _Ptr, uint _Count) {
        delete(_Ptr);
    }

    internal static std.pb* InitConstIteratorAt(std.pb* iterator, SPeakLoc* _Parg, std._Container_base0* _Pvector) {
        *(SPeakLoc**)iterator = _Parg;
        return iterator;
    }

    internal static std.pb* ConstIteratorIncrement(std.pb* iterator) {
        (*(SPeakLoc**)iterator)++;
        return iterator;
    }

    internal static uint VectorCapacity(std.ow* vector) {
        SPeakLoc** bounds = (SPeakLoc**)vector;
        return (uint)(bounds[2] - bounds[0]);
    }

    internal static std.pd* ReturnRebindAllocator(std.pd* allocator) {
        return allocator;
    }

    internal static void DeallocateRebindPeakLocs(std.pd* allocator, SPeakLoc* _Ptr, uint count) {
        delete(_Ptr);
    }

    internal static SPeakLoc* AllocatePeakLocs(std.oy* allocator, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (_Count <= 76695844u) {
                block = @new(_Count * (uint)sizeof(SPeakLoc));
            }
            if (block == null) {
                // _Xbad_alloc is called on a failed allocation; null is returned if it comes back.
                _Xbad_alloc();
                return null;
            }
        }
        return (SPeakLoc*)block;
    }

    internal static uint PeakLocAllocatorMaxSize(std.oy* allocator) {
        return 76695844u;
    }

    /// <summary>
    /// Allocates in the same way as AllocatePeakLocs.
    /// </summary>
    internal static SPeakLoc* AllocateRebindPeakLocs(std.pd* allocator, uint _Count) {
        void* block = null;
        if (_Count != 0u) {
            if (_Count <= 76695844u) {
                block = @new(_Count * (uint)sizeof(SPeakLoc));
            }
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (SPeakLoc*)block;
    }

    internal static uint RebindAllocatorMaxSizeOf(std.pd* _Al) {
        return 76695844u;
    }

    internal static uint RebindAllocatorMaxSize(std.pd* allocator) {
        return 76695844u;
    }

    /// <summary>
    /// Forwards to dfg with a null value-type argument and the nonscalar tag.
    /// </summary>
    internal static void DefaultFillPeakLocs(SPeakLoc* _First, uint _Count, std.oy* _Al) {
        dfg(_First, _Count, _Al, null, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static SPeakLoc* PeakLocValue(SPeakLoc* _Val) {
        return _Val;
    }

    internal static void DestroyPeakLocs(SPeakLoc* _First, SPeakLoc* _Last, std.oy* _Al) {
    }

    internal static SPeakLoc* PeakLocReference(SPeakLoc* _Val) {
        return _Val;
    }

    /// <summary>
    /// Allocates in the same way as AllocatePeakLocs.
    /// </summary>
    internal static SPeakLoc* AllocatePeakLocBlock(uint _Count, SPeakLoc* valueType) {
        void* block = null;
        if (_Count != 0u) {
            if (_Count <= 76695844u) {
                block = @new(_Count * (uint)sizeof(SPeakLoc));
            }
            if (block == null) {
                _Xbad_alloc();
                return null;
            }
        }
        return (SPeakLoc*)block;
    }

    /// <summary>
    /// Returns a signed distance in elements, iterator minus _Right, so it is negative when
    /// iterator is earlier.
    /// </summary>
    internal static int IteratorDistance(std.ou* iterator, std.pb* _Right) {
        return (int)(*(SPeakLoc**)iterator - *(SPeakLoc**)_Right);
    }

    internal static int ConstIteratorDistance(std.pb* iterator, std.pb* _Right) {
        return (int)(*(SPeakLoc**)iterator - *(SPeakLoc**)_Right);
    }

    internal static void CheckIteratorCompatibility(std.pb* iterator, std.pb* other) {
    }

    /// <summary>
    /// Returns null. Only the pointer's type matters to callers that use it for overload choice.
    /// </summary>
    internal static SPeakLoc* PeakLocValueType(SPeakLoc* pointer) {
        return null;
    }

    internal static std._Nonscalar_ptr_iterator_tag PeakLocPointerCategory(SPeakLoc* first, SPeakLoc* second) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static SPeakLoc* UncheckedPeakLoc(SPeakLoc* _Arg) {
        return _Arg;
    }

    internal static SPeakLoc* CheckedPeakLoc(SPeakLoc* _Arg) {
        return _Arg;
    }

    internal static void DestroyPeakLocsTagged(SPeakLoc* _First, SPeakLoc* _Last, std.oy* _Al, std._Nonscalar_ptr_iterator_tag category) {
    }

    internal static SPeakLoc* CopyPeakLocsUninitialized(SPeakLoc* _First, SPeakLoc* _Last, SPeakLoc* _Dest, std.oy* _Al) {
        // Copying and moving (MovePeakLocsUninitialized) both route to dgp with the same
        // arguments, so a move behaves as a copy.
        return dgp(_First, _Last, _Dest, _Al, null, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static SPeakLoc* IteratorBase(std.ou* iterator) {
        return *(SPeakLoc**)iterator;
    }

    /// <summary>
    /// The four sort wrappers only forward the range and predicate to dgi, dgj, dgm or dgn.
    /// </summary>
    internal static void SortPeakLocsByHeight(SPeakLoc* _First, SPeakLoc* _Last, decreasing_pkloc_height _Pred) {
        dgi(_First, _Last, _Pred);
    }

    internal static void SortPeakLocsByHeightUnchecked(SPeakLoc* _First, SPeakLoc* _Last, decreasing_pkloc_height _Pred) {
        dgj(_First, _Last, _Pred, null);
    }

    internal static void SortPeakLocsByApex(SPeakLoc* _First, SPeakLoc* _Last, increasing_pkloc_apex _Pred) {
        dgm(_First, _Last, _Pred);
    }

    internal static void SortPeakLocsByApexUnchecked(SPeakLoc* _First, SPeakLoc* _Last, increasing_pkloc_apex _Pred) {
        dgn(_First, _Last, _Pred, null);
    }

    internal static void DestroyPeakLoc(std.oy* allocator, SPeakLoc* _Ptr) {
    }

    internal static SPeakLoc* PeakLocSource(SPeakLoc* _Src) {
        return _Src;
    }

    internal static SPeakLoc* MovePeakLocsUninitialized(SPeakLoc* _First, SPeakLoc* _Last, SPeakLoc* _Dest, std.oy* _Al) {
        return dgp(_First, _Last, _Dest, _Al, null, default(std._Nonscalar_ptr_iterator_tag));
    }

    internal static SPeakLoc** StorePeakLocPointer(SPeakLoc** _Dest, SPeakLoc* _Src) {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// _Last is used as an element position, so it points at the last element rather than one past
    /// it. Ranges over 40 elements call dgq on three spaced triples and then on their middle
    /// positions. For example, count 81 gives step 10, so the triples are First/+10/+20,
    /// Mid-10/Mid/Mid+10 and Last-20/Last-10/Last, then First+10/Mid/Last-10.
    /// </summary>
    internal static void MedianPeakLocByHeight(SPeakLoc* _First, SPeakLoc* _Mid, SPeakLoc* _Last, decreasing_pkloc_height _Pred) {
        int count = (int)(_Last - _First);
        if (count > 40) {
            int step = (count + 1) / 8;
            int twoSteps = step * 2;
            dgq(_First, _First + step, _First + twoSteps, _Pred);
            dgq(_Mid - step, _Mid, _Mid + step, _Pred);
            dgq(_Last - twoSteps, _Last - step, _Last, _Pred);
            dgq(_First + step, _Mid, _Last - step, _Pred);
        } else {
            dgq(_First, _Mid, _Last, _Pred);
        }
    }

    /// <summary>
    /// Stores the two pointer values in the pair's two words, in order.
    /// </summary>
    internal static std.pg* MakePeakLocPair(std.pg* pair, SPeakLoc** _Val1, SPeakLoc** _Val2) {
        SPeakLoc** members = (SPeakLoc**)pair;
        members[0] = *_Val1;
        members[1] = *_Val2;
        return pair;
    }

    internal static int* PeakLocDistanceType(SPeakLoc* pointer) {
        return null;
    }

    /// <summary>
    /// Samples positions exactly as MedianPeakLocByHeight does, but calls dgx with the apex
    /// predicate.
    /// </summary>
    internal static void MedianPeakLocByApex(SPeakLoc* _First, SPeakLoc* _Mid, SPeakLoc* _Last, increasing_pkloc_apex _Pred) {
        int count = (int)(_Last - _First);
        if (count > 40) {
            int step = (count + 1) / 8;
            int twoSteps = step * 2;
            dgx(_First, _First + step, _First + twoSteps, _Pred);
            dgx(_Mid - step, _Mid, _Mid + step, _Pred);
            dgx(_Last - twoSteps, _Last - step, _Last, _Pred);
            dgx(_First + step, _Mid, _Last - step, _Pred);
        } else {
            dgx(_First, _Mid, _Last, _Pred);
        }
    }

    internal static void DestroyRebindPeakLoc(std.pd* _Al, SPeakLoc* _Ptr) {
    }

    internal static SPeakLoc** PeakLocPointerReference(SPeakLoc** _Arg) {
        return _Arg;
    }

    internal static SPeakLoc* PeakLocArgument(SPeakLoc* _Arg) {
        return _Arg;
    }

    internal static void DestroyRebindPeakLocAt(std.pd* allocator, SPeakLoc* _Ptr) {
    }

    internal static SPeakLoc* ForwardPeakLoc(SPeakLoc* _Arg) {
        return _Arg;
    }

    internal static SPeakLoc* MovePeakLocArgument(SPeakLoc* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Writes defaults directly at byte offsets 0, 8, 12, 16 and 24, so these offsets must match
    /// the struct's field layout. Reordering the struct's fields needs these writes updated.
    /// </summary>
    internal static S_SpectrumParameters* InitSpectrumParameters(S_SpectrumParameters* parameters) {
        byte* fields = (byte*)parameters;
        *(double*)fields = 0.4;
        *(int*)(fields + 8) = 0;
        *(sbyte*)(fields + 12) = 1;
        *(double*)(fields + 16) = 0.000583;
        *(double*)(fields + 24) = 1020.0;
        return parameters;
    }

    /// <summary>
    /// Writes defaults by byte offset like InitSpectrumParameters. Bytes 1 to 3 are not written.
    /// </summary>
    internal static S_BaselineParameters* InitBaselineParameters(S_BaselineParameters* parameters) {
        byte* fields = (byte*)parameters;
        *(sbyte*)fields = 1;
        *(int*)(fields + 4) = 200;
        *(int*)(fields + 8) = 4;
        *(int*)(fields + 12) = 10;
        *(double*)(fields + 16) = 0.02;
        *(double*)(fields + 24) = 0.05;
        *(double*)(fields + 32) = 0.25;
        return parameters;
    }

    /// <summary>
    /// Writes sixteen defaults by byte offset: two ints, then doubles every 8 bytes from offset 8
    /// to 112.
    /// </summary>
    internal static S_PeakFilterParameters* InitPeakFilterParameters(S_PeakFilterParameters* parameters) {
        byte* fields = (byte*)parameters;
        *(int*)fields = 20;
        *(int*)(fields + 4) = 1;
        *(double*)(fields + 8) = 100.0;
        *(double*)(fields + 16) = 1.0;
        *(double*)(fields + 24) = 0.0;
        *(double*)(fields + 32) = 0.0;
        *(double*)(fields + 40) = 0.65;
        *(double*)(fields + 48) = 0.5;
        *(double*)(fields + 56) = 5.5;
        *(double*)(fields + 64) = 40.0;
        *(double*)(fields + 72) = 10.0;
        *(double*)(fields + 80) = 5.0;
        *(double*)(fields + 88) = 1.0;
        *(double*)(fields + 96) = 30.0;
        *(double*)(fields + 104) = 150.0;
        *(double*)(fields + 112) = 50.0;
        return parameters;
    }

    /// <summary>
    /// Sets the first int to 1 and zeroes the fields from offset 8 to 64. Bytes 4 to 7 and any
    /// bytes after offset 68 are not written.
    /// </summary>
    internal static idx_format_t* InitIndexFormat(idx_format_t* format) {
        byte* fields = (byte*)format;
        *(int*)fields = 1;
        *(long*)(fields + 8) = 0L;
        *(int*)(fields + 16) = 0;
        *(int*)(fields + 20) = 0;
        *(int*)(fields + 24) = 0;
        *(double*)(fields + 32) = 0.0;
        *(double*)(fields + 40) = 0.0;
        *(double*)(fields + 48) = 0.0;
        *(double*)(fields + 56) = 0.0;
        *(int*)(fields + 64) = 0;
        return format;
    }
}
