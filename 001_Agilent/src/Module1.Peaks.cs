/*
 * Measures peaks and estimates baseline and noise for spectra held as float intensity arrays, and
 * provides low-level helpers that manage growable arrays through raw pointer offsets.
 * GetMinPeakHeight combines a spectrum's stored levels with filter parameters into one minimum
 * height. FastBaseline, FastBaselineIfRamp and EstimateNoise scan an intensity array for its
 * minimum, maximum, windowed mean and noise. MeasurePeak then fills a peak record in place with
 * centroid, area and width, taking x either from an x array or from firstX plus index times
 * deltaX, as IndexToX does. The array helpers read a block as three 32-bit pointers at offsets 0,
 * 4 and 8 (start, end of used data, end of storage), with 4-byte int elements or 80-byte
 * S_PeakInfo records, and grow capacity by half.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

partial class Module1
{
        /// <summary>
        /// Builds four candidate thresholds, keeps the largest, and writes it to threshold; the
        /// return value is always 0. For example, with base 1000, baseline 100, percent 10, value
        /// parameter 20, charge 2, mass parameter 50 and noise factor 3 with noise 10, the
        /// candidates are 90, 40, 0 and 30, so the result is 90.
        /// </summary>
        internal static unsafe int GetMinPeakHeight(ps* context, S_PeakFilterParameters* parameters, S_SpecInfo* specInfo, double* threshold)
        {
            double peakBase;
            double peakBaseline;
            double peakNoise;
            int charge;
            double percentThreshold;
            double valueThreshold;
            double massThreshold;
            double noiseThreshold;
            double result;

            *threshold = 0d;
            peakBase = *(double*)((byte*)specInfo + 8);
            peakBaseline = *(double*)((byte*)specInfo + 24);
            peakNoise = *(double*)((byte*)specInfo + 32);
            charge = *(int*)((byte*)parameters + 4);
            // The percentage applies to the height above baseline, not to the raw base value.
            percentThreshold = (peakBase - peakBaseline) * *(double*)((byte*)parameters + 16) / 100d;
            valueThreshold = *(double*)((byte*)parameters + 8) * charge;
            // This candidate is measured from the baseline, so it can be zero or negative when the
            // scaled parameter is below the baseline.
            massThreshold = *(double*)((byte*)parameters + 32) * charge - peakBaseline;
            noiseThreshold = *(double*)((byte*)parameters + 24) * peakNoise;
            result = percentThreshold;
            if (valueThreshold > result)
            {
                result = valueThreshold;
            }
            if (massThreshold > result)
            {
                result = massThreshold;
            }
            if (noiseThreshold > result)
            {
                result = noiseThreshold;
            }
            // A winner below the noise level is replaced by three times the noise, not by the
            // noise itself: with noise 10 and a best candidate of 8, the result is 30.
            if (result < peakNoise)
            {
                result = peakNoise * 3d;
            }
            *threshold = result;
            return 0;
        }

        /// <summary>
        /// Copies the four consecutive ints at offsets 0, 4, 8 and 12 of searchInfo into the four
        /// outputs, in that order.
        /// </summary>
        internal static unsafe void GetRejectCounts(qe* searchInfo, int* nRejectThresh, int* nRejectLocalThresh, int* nRejectShadow, int* nHtCorrected)
        {
            *nRejectThresh = *(int*)searchInfo;
            *nRejectLocalThresh = *(int*)((byte*)searchInfo + 4);
            *nRejectShadow = *(int*)((byte*)searchInfo + 8);
            *nHtCorrected = *(int*)((byte*)searchInfo + 12);
        }

        /// <summary>
        /// Returns a default-valued tag; neither pointer is read.
        /// </summary>
        internal static unsafe std._Nonscalar_ptr_iterator_tag dob(S_PeakInfo* first, S_PeakInfo* last)
        {
            std._Nonscalar_ptr_iterator_tag _Result;
            _Result = default(std._Nonscalar_ptr_iterator_tag);
            return _Result;
        }

        /// <summary>
        /// Steps from _First to _Last in 80-byte record strides, so _Last must be reachable from
        /// _First by whole records.
        /// </summary>
        internal static unsafe void DestroyPeakInfos(S_PeakInfo* _First, S_PeakInfo* _Last, std.py* _Al, std._Nonscalar_ptr_iterator_tag category)
        {
            while (_First != _Last)
            {
                _First = (S_PeakInfo*)((byte*)_First + 80);
            }
        }

        /// <summary>
        /// Releases the storage first, then frees the block itself only when bit 0 of flags is set.
        /// The same pointer is returned either way.
        /// </summary>
        internal static unsafe void* DeletingDestructor(std.qf* vector, uint flags)
        {
            VectorTidy(vector);
            if ((flags & 1u) != 0u)
            {
                delete((void*)vector);
            }
            return (void*)vector;
        }

        /// <summary>
        /// Zeroes the stored pointer, so the iterator starts out pointing at nothing.
        /// </summary>
        internal static unsafe std.pu* InitIterator(std.pu* iterator)
        {
            *(int*)iterator = 0;
            return iterator;
        }

        internal static unsafe void Destruct(std.qf* vector)
        {
            VectorTidy(vector);
        }

        /// <summary>
        /// Subtraction binds tighter than the shift, so this is (end minus start) over 4, the
        /// number of int elements; start 0x1000 and end 0x1010 give 4.
        /// </summary>
        internal static unsafe uint VectorSize(std.qf* vector)
        {
            return (uint)(*(int*)((byte*)vector + 4) - *(int*)vector >> 2);
        }

        /// <summary>
        /// Adding _Pos to an int pointer moves by _Pos elements of 4 bytes each; _Pos must be below
        /// VectorSize for the result to point at live data.
        /// </summary>
        internal static unsafe int* At(std.qf* vector, uint _Pos)
        {
            return *(int**)vector + _Pos;
        }

        /// <summary>
        /// Sets the end pointer back to the start, so the size becomes zero while the storage and
        /// its capacity are kept for reuse.
        /// </summary>
        internal static unsafe void VectorClear(std.qf* vector)
        {
            _Orphan_all((std._Container_base0*)vector);
            *(int*)((byte*)vector + 4) = *(int*)vector;
        }

        /// <summary>
        /// Moves the end pointer back by _Count 80-byte records; _Count must not exceed the current
        /// record count.
        /// </summary>
        internal static unsafe void VectorDropLast(std.pt* vector, uint _Count)
        {
            S_PeakInfo* oldLast = *(S_PeakInfo**)((byte*)vector + 4);
            S_PeakInfo* newLast = (S_PeakInfo*)((byte*)oldLast - _Count * 80u);
            S_PeakInfo* current = newLast;
            while (current != oldLast)
            {
                current = (S_PeakInfo*)((byte*)current + 80);
            }
            *(S_PeakInfo**)((byte*)vector + 4) = newLast;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool VectorOwns(std.pt* vector, S_PeakInfo* _Ptr)
        {
            S_PeakInfo* first = *(S_PeakInfo**)vector;
            S_PeakInfo* last = *(S_PeakInfo**)((byte*)vector + 4);
            // The range is half-open: the start address counts as owned, the end address does not.
            return _Ptr < last && first <= _Ptr;
        }

        internal static unsafe void VectorDestroyRange(std.pt* vector, S_PeakInfo* first, S_PeakInfo* last)
        {
        }

        internal static unsafe std.pv* InitConstIterator(std.pv* vector)
        {
            *(int*)vector = 0;
            return vector;
        }

        internal static unsafe void VectorOrphanRange(std.qf* vector, int* _First, int* _Last)
        {
        }

        internal static unsafe void VectorTidy(std.qf* vector)
        {
            // A null start pointer means no storage was ever allocated, so there is nothing to
            // free.
            if (*(int*)vector != 0)
            {
                _Orphan_all((std._Container_base0*)vector);
                // After freeing, all three pointers are zeroed so that a repeated call, or a later
                // VectorSize, sees an empty block rather than freed memory.
                delete(*(void**)vector);
                *(int*)vector = 0;
                *(int*)((byte*)vector + 4) = 0;
                *(int*)((byte*)vector + 8) = 0;
            }
        }

        /// <summary>
        /// Counts the whole 80-byte records that fit between the end of used data and the end of
        /// storage.
        /// </summary>
        internal static unsafe uint VectorUnusedCapacity(std.pt* vector)
        {
            return (uint)((*(int*)((byte*)vector + 8) - *(int*)((byte*)vector + 4)) / 80);
        }

        /// <summary>
        /// The same record limit that AllocatePeakInfos checks before allocating.
        /// </summary>
        internal static unsafe uint VectorMaxSize(std.pt* vector)
        {
            return 53687091;
        }

        /// <summary>
        /// Proposes capacity plus half of it, and never less than _Count. Capacity 10 with _Count
        /// 12 gives 15; with _Count 20 it gives 20. When adding half would pass the limit, the
        /// proposal falls to 0, so _Count alone decides.
        /// </summary>
        internal static unsafe uint VectorGrowCapacity(std.pt* vector, uint _Count)
        {
            uint capacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 80);
            uint newCapacity;
            if (53687091u - capacity / 2u < capacity)
            {
                newCapacity = 0;
            }
            else
            {
                newCapacity = capacity + capacity / 2u;
            }
            if (newCapacity < _Count)
            {
                newCapacity = _Count;
            }
            return newCapacity;
        }

        /// <summary>
        /// Returns allocator unchanged; pair is not read.
        /// </summary>
        internal static unsafe std.hg* dou(std.qg* pair, std.hg* allocator)
        {
            return allocator;
        }

        internal static unsafe uint VectorCapacity(std.pt* vector)
        {
            return (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 80);
        }

        /// <summary>
        /// A zero count returns null without allocating. A count above the limit, or a failed
        /// allocation, leaves memory null and reaches _Xbad_alloc. Otherwise _Count times 80 bytes
        /// are allocated.
        /// </summary>
        internal static unsafe S_PeakInfo* AllocatePeakInfos(std.py* allocator, uint _Count)
        {
            void* memory = null;
            if (_Count != 0u)
            {
                if (53687091u >= _Count)
                {
                    memory = @new(_Count * 80u);
                }
                if (memory == null)
                {
                    _Xbad_alloc();
                }
            }
            return (S_PeakInfo*)memory;
        }

        internal static unsafe uint PeakInfoAllocatorMaxSize(std.py* _Al)
        {
            return 53687091;
        }

        /// <summary>
        /// Follows the same steps as AllocatePeakInfos, through a different allocator type.
        /// </summary>
        internal static unsafe S_PeakInfo* AllocateRebindPeakInfos(std.qb* allocator, uint _Count)
        {
            void* memory = null;
            if (_Count != 0u)
            {
                if (53687091u >= _Count)
                {
                    memory = @new(_Count * 80u);
                }
                if (memory == null)
                {
                    _Xbad_alloc();
                }
            }
            return (S_PeakInfo*)memory;
        }

        internal static unsafe uint RebindAllocatorMaxSize(std.qb* _Al)
        {
            return 53687091;
        }

        internal static unsafe uint RebindAllocatorMaxSizeOf(std.qb* allocator)
        {
            return 53687091;
        }

        /// <summary>
        /// Reads the peak record's start index at +0, middle index at +4, end index at +8 and the
        /// height at +40. It writes the centroid at +48, the area at +56 and the width at +64 when
        /// requested. Returns false only when centroid or area is requested and no sample rises
        /// above the cutoff.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool MeasurePeak(ps* context, S_PeakInfo* loc, double* xArray, double firstX, double deltaX, float* yArray, int summedSpectrumCount, double minMassAssignThreshold, [MarshalAs(UnmanagedType.U1)] bool doCentroid, [MarshalAs(UnmanagedType.U1)] bool doWidth, [MarshalAs(UnmanagedType.U1)] bool doArea)
        {
            double startY = yArray[*(int*)loc];
            double endY = yArray[*(int*)((byte*)loc + 8)];
            // The left and right half-heights are means of the edge intensity and the height at
            // +40. A start intensity of 10 with a height of 110 gives a left half-height of 60.
            double leftHalfHeight = (startY + *(double*)((byte*)loc + 40)) / 2d;
            double rightHalfHeight = (*(double*)((byte*)loc + 40) + endY) / 2d;

            if (doCentroid || doArea)
            {
                // The cutoff is the lower edge intensity, raised to minMassAssignThreshold and
                // then capped at the lower half-height. With edges 10 and 20, threshold 5 and
                // half-height 60, the cutoff is 10; with threshold 80 it is capped at 60.
                double halfHeight = leftHalfHeight;
                if (rightHalfHeight < halfHeight)
                {
                    halfHeight = rightHalfHeight;
                }
                double cutoff = startY;
                if (cutoff > endY)
                {
                    cutoff = endY;
                }
                if (cutoff < minMassAssignThreshold)
                {
                    cutoff = minMassAssignThreshold;
                }
                if (cutoff > halfHeight)
                {
                    cutoff = halfHeight;
                }

                double weightedSum = 0d;
                double area = 0d;
                double weightSum = 0d;
                if (xArray == null)
                {
                    // The loop bounds are inclusive, so both edge samples take part.
                    for (int i = *(int*)loc; i <= *(int*)((byte*)loc + 8); i++)
                    {
                        double y = yArray[i];
                        // The area sums every sample in the range, including those at or below the
                        // cutoff.
                        area = area + y;
                        if (y > cutoff)
                        {
                            double excess = y - cutoff;
                            // Cubing the excess makes points near the top dominate: an excess of
                            // 100 weighs 1,000,000, while an excess of 10 weighs 1,000.
                            double weight = excess * excess * excess;
                            weightedSum = weightedSum + i * weight;
                            weightSum = weightSum + weight;
                        }
                    }
                }
                else
                {
                    for (int i = *(int*)loc; i <= *(int*)((byte*)loc + 8); i++)
                    {
                        double y = yArray[i];
                        double x = xArray[i];
                        area = area + y;
                        if (y > cutoff)
                        {
                            double excess = y - cutoff;
                            double weight = excess * excess * excess;
                            weightedSum = weightedSum + x * weight;
                            weightSum = weightSum + weight;
                        }
                    }
                }

                // Returning here skips the width and the summed-spectrum scaling, and nothing in
                // the record is changed.
                if (weightSum <= 0d)
                {
                    return false;
                }
                if (doCentroid)
                {
                    // In index mode the weighted mean is an index, so it is turned into x as
                    // firstX plus index times deltaX: index 5.5 with firstX 100 and deltaX 0.5
                    // gives 102.75.
                    if (xArray == null)
                    {
                        *(double*)((byte*)loc + 48) = firstX + weightedSum / weightSum * deltaX;
                    }
                    else
                    {
                        *(double*)((byte*)loc + 48) = weightedSum / weightSum;
                    }
                }
                if (doArea)
                {
                    *(double*)((byte*)loc + 56) = area;
                }
            }

            if (doWidth)
            {
                int start;
                // Walks left from the sample before the middle index until an intensity drops
                // below the left half-height; start then marks the crossing.
                for (start = *(int*)((byte*)loc + 4) - 1; start >= *(int*)loc; start--)
                {
                    if (yArray[start] < leftHalfHeight)
                    {
                        break;
                    }
                }
                double leftY0 = yArray[start];
                double leftY1 = yArray[start + 1];

                int where;
                // Walks right from the sample after the middle index until an intensity drops
                // below the right half-height.
                for (where = *(int*)((byte*)loc + 4) + 1; where <= *(int*)((byte*)loc + 8); where++)
                {
                    if (yArray[where] < rightHalfHeight)
                    {
                        break;
                    }
                }
                double y1 = yArray[where - 1];
                double y2 = yArray[where];

                double leftX0;
                double leftX1;
                double rightX0;
                double rightX1;
                if (xArray == null)
                {
                    // In index mode the sample indices themselves serve as x values.
                    leftX0 = start;
                    leftX1 = leftX0 + 1d;
                    rightX0 = where - 1;
                    rightX1 = rightX0 + 1d;
                }
                else
                {
                    leftX0 = xArray[start];
                    leftX1 = xArray[start + 1];
                    rightX0 = xArray[where - 1];
                    rightX1 = xArray[where];
                }
                // Linear interpolation places each half-height crossing between its two samples.
                // With y 40 and 80 at x 3 and 4 and a half-height of 60, the edge is at 3.5; the
                // width is the right edge minus the left edge.
                double leftEdge = leftX0 + (leftHalfHeight - leftY0) * (leftX1 - leftX0) / (leftY1 - leftY0);
                double rightEdge = rightX0 + (rightHalfHeight - y1) * (rightX1 - rightX0) / (y2 - y1);
                *(double*)((byte*)loc + 64) = rightEdge - leftEdge;
            }

            // Divides the five doubles at +16, +24, +32, +40 and +56 by the spectrum count, so an
            // area of 800 with a count of 4 becomes 200. The area is divided even when doArea is
            // false. The centroid at +48 and the width at +64 are left unscaled.
            if (summedSpectrumCount > 1)
            {
                *(double*)((byte*)loc + 24) = *(double*)((byte*)loc + 24) / summedSpectrumCount;
                *(double*)((byte*)loc + 16) = *(double*)((byte*)loc + 16) / summedSpectrumCount;
                *(double*)((byte*)loc + 32) = *(double*)((byte*)loc + 32) / summedSpectrumCount;
                *(double*)((byte*)loc + 40) = *(double*)((byte*)loc + 40) / summedSpectrumCount;
                *(double*)((byte*)loc + 56) = *(double*)((byte*)loc + 56) / summedSpectrumCount;
            }
            return true;
        }

        /// <summary>
        /// Matches the x convention used by MeasurePeak: with no x array, index 4 with firstX 100
        /// and deltaX 0.5 gives 102.
        /// </summary>
        internal static unsafe double IndexToX(qe* context, int idx, double* xArray, double firstX, double deltaX)
        {
            double _Result;
            if (xArray != null)
            {
                _Result = xArray[idx];
            }
            else
            {
                _Result = firstX + idx * deltaX;
            }
            return _Result;
        }

        /// <summary>
        /// Converts time to mass as (A * (time - To))^2. MassToTime is its inverse for
        /// non-negative A * (time - To).
        /// </summary>
        internal static unsafe double TimeToMass(qe* context, double time, double A, double To)
        {
            double temp;
            temp = A * (time - To);
            return temp * temp;
        }

        /// <summary>
        /// Inverts TimeToMass: with A 2 and To 1, mass 36 gives 1 + 6 / 2 = 4, and TimeToMass of 4
        /// gives (2 * 3) squared, which is 36.
        /// </summary>
        internal static unsafe double MassToTime(qe* context, double mass, double A, double To)
        {
            return To + System.Math.Sqrt(mass) / A;
        }

        internal static unsafe void dpi(std.py* allocator, S_PeakInfo* _Ptr)
        {
        }

        /// <summary>
        /// Forwards to dqy with a null fourth argument and a default tag.
        /// </summary>
        internal static unsafe void dpj(S_PeakInfo* _First, uint _Count, std.py* _Al)
        {
            std._Nonscalar_ptr_iterator_tag _Secure_validation;
            _Secure_validation = default(std._Nonscalar_ptr_iterator_tag);
            dqy(_First, _Count, _Al, null, _Secure_validation);
        }

        internal static unsafe S_PeakInfo* dpk(S_PeakInfo* _Val)
        {
            return _Val;
        }

        internal static unsafe void dpn(int* _First, int* _Last, std.hg* _Al)
        {
        }

        /// <summary>
        /// Follows the same steps as AllocatePeakInfos; hint is not read.
        /// </summary>
        internal static unsafe S_PeakInfo* AllocatePeakInfoBlock(uint _Count, S_PeakInfo* hint)
        {
            void* memory = null;
            if (_Count != 0u)
            {
                if (53687091u >= _Count)
                {
                    memory = @new(_Count * 80u);
                }
                if (memory == null)
                {
                    _Xbad_alloc();
                }
            }
            return (S_PeakInfo*)memory;
        }

        /// <summary>
        /// Converts the byte distance between two record pointers into a record count: 160 bytes
        /// give 2.
        /// </summary>
        internal static unsafe int IteratorDistance(std.pu* iterator, std.pv* _Right)
        {
            return (*(int*)iterator - *(int*)_Right) / 80;
        }

        /// <summary>
        /// Zeroes all three pointers, giving an empty block with no storage; VectorTidy skips such
        /// a block.
        /// </summary>
        internal static unsafe std.qf* Construct(std.qf* vector)
        {
            *(int*)vector = 0;
            *(int*)((byte*)vector + 4) = 0;
            *(int*)((byte*)vector + 8) = 0;
            return vector;
        }

        /// <summary>
        /// Moves the end pointer back by one 4-byte element; the block must hold at least one
        /// element.
        /// </summary>
        internal static unsafe void PopBack(std.qf* vector)
        {
            *(int*)((byte*)vector + 4) = *(int*)((byte*)vector + 4) - 4;
        }

        internal static unsafe int ConstIteratorDistance(std.pv* iterator, std.pv* _Right)
        {
            return (*(int*)iterator - *(int*)_Right) / 80;
        }

        /// <summary>
        /// Copies the end pointer into result and passes result to Adopt together with vector.
        /// </summary>
        internal static unsafe std.qi* VectorEnd(std.qf* vector, std.qi* result)
        {
            *(int**)result = *(int**)((byte*)vector + 4);
            Adopt((std._Iterator_base0*)result, (void*)vector);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool VectorOwns(std.qf* vector, int* _Ptr)
        {
            int* first = *(int**)vector;
            int* last = *(int**)((byte*)vector + 4);
            return _Ptr < last && first <= _Ptr;
        }

        internal static unsafe void VectorDestroyRange(std.qf* vector, int* first, int* last)
        {
        }

        internal static unsafe std.qg* Construct(std.qg* pair, std.cz* source)
        {
            *(int*)pair = 0;
            *(int*)((byte*)pair + 4) = 0;
            *(int*)((byte*)pair + 8) = 0;
            return pair;
        }

        internal static unsafe int* IteratorTarget(std.qi* iterator)
        {
            return *(int**)iterator;
        }

        internal static unsafe uint VectorUnusedCapacity(std.qf* vector)
        {
            // Counts the 4-byte slots between the end of used data and the end of storage.
            return (uint)(*(int*)((byte*)vector + 8) - *(int*)((byte*)vector + 4) >> 2);
        }

        internal static unsafe uint VectorMaxSize(std.qf* vector)
        {
            return 1073741823;
        }

        /// <summary>
        /// Applies the same half-again growth rule as the record version, with the int element
        /// limit: capacity 8 with _Count 9 gives 12.
        /// </summary>
        internal static unsafe uint VectorGrowCapacity(std.qf* vector, uint _Count)
        {
            uint capacity = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 2);
            uint newCapacity;
            if (1073741823u - capacity / 2u < capacity)
            {
                newCapacity = 0;
            }
            else
            {
                newCapacity = capacity + capacity / 2u;
            }
            if (newCapacity < _Count)
            {
                newCapacity = _Count;
            }
            return newCapacity;
        }

        internal static unsafe std.qj* Construct(std.qj* vector)
        {
            *(int*)vector = 0;
            *(int*)((byte*)vector + 4) = 0;
            *(int*)((byte*)vector + 8) = 0;
            return vector;
        }

        /// <summary>
        /// Stores _Parg as the position, then passes the iterator to Adopt with _Pvector.
        /// </summary>
        internal static unsafe std.qi* InitIterator(std.qi* iterator, int* _Parg, std._Container_base0* _Pvector)
        {
            *(int**)iterator = _Parg;
            Adopt((std._Iterator_base0*)iterator, (void*)_Pvector);
            return iterator;
        }

        /// <summary>
        /// Moves back by _Off elements of 4 bytes; a negative _Off moves forward.
        /// </summary>
        internal static unsafe std.qi* IteratorRetreat(std.qi* iterator, int _Off)
        {
            *(int*)iterator = *(int*)iterator + -_Off * 4;
            return iterator;
        }

        internal static unsafe int* ConstIteratorTarget(std.qk* iterator)
        {
            return *(int**)iterator;
        }

        internal static unsafe uint VectorCapacity(std.qf* vector)
        {
            return (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 2);
        }

        /// <summary>
        /// Moves forward by _Off elements of 4 bytes.
        /// </summary>
        internal static unsafe std.qi* IteratorAdvance(std.qi* iterator, int _Off)
        {
            *(int*)iterator = *(int*)iterator + _Off * 4;
            return iterator;
        }

        internal static unsafe std.qk* InitConstIterator(std.qk* iterator, int* _Parg, std._Container_base0* _Pvector)
        {
            *(int**)iterator = _Parg;
            Adopt((std._Iterator_base0*)iterator, (void*)_Pvector);
            return iterator;
        }

        internal static unsafe std.qk* ConstIteratorAdvance(std.qk* iterator, int _Off)
        {
            *(int*)iterator = *(int*)iterator + _Off * 4;
            return iterator;
        }

        /// <summary>
        /// A single pass finds the minimum and maximum; the baseline is reported as the minimum. A
        /// sample that sets a new minimum is not checked against the maximum. The strict comparison
        /// keeps the first index of a repeated maximum: [5, 3, 9, 9, 2] gives min 2, max 9 and
        /// index 2. Returns 1 with all outputs zeroed when numPoints is not positive.
        /// </summary>
        internal static unsafe int FastBaseline(qd* context, float* yArray, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
        {
            *bline = 0d;
            *minY = 0d;
            *maxY = 0d;
            *idxAtMaxY = 0;
            if (numPoints <= 0)
            {
                return 1;
            }
            double minimum = yArray[0];
            double maximum = minimum;
            int maxIndex = 0;
            for (int i = 1; i < numPoints; i++)
            {
                if (yArray[i] < minimum)
                {
                    minimum = yArray[i];
                }
                else if (yArray[i] > maximum)
                {
                    maximum = yArray[i];
                    maxIndex = i;
                }
            }
            *bline = minimum;
            *minY = minimum;
            *maxY = maximum;
            *idxAtMaxY = maxIndex;
            return 0;
        }

        /// <summary>
        /// baseline is read as the expected level and overwritten with the result. Leading and
        /// trailing zeros are skipped. The rest is cut into windows of noiseWindow samples, and a
        /// window is accepted when its sum lies within tolerance times its size of size times
        /// baseline. With a window of 4, baseline 10 and tolerance 2, a sum of 45 is accepted
        /// because it is 5 away from 40, which is under 8.
        /// </summary>
        internal static unsafe int EstimateNoise(qd* context, float* yArray, int* numPoints, int numZeroes, int noiseWindow, double initTol, double* baseline, double* noise)
        {
            int status = 0;
            *noise = 0d;
            if (*numPoints <= 0 || yArray == null)
            {
                return 1;
            }
            // A floor of 2 means zero runs of one or two samples always count in full.
            if (numZeroes < 2)
            {
                numZeroes = 2;
            }

            float* cursor = yArray;
            int first;
            for (first = 0; first < *numPoints; first++)
            {
                if (*cursor != 0f)
                {
                    break;
                }
                cursor = cursor + 1;
            }

            cursor = yArray + (*numPoints - 1);
            int last;
            for (last = *numPoints - 1; last >= first; last--)
            {
                if (*cursor != 0f)
                {
                    break;
                }
                cursor = cursor - 1;
            }

            // A single nonzero sample also lands here, since first then equals last.
            if (first >= last)
            {
                *numPoints = 0;
                *baseline = 0d;
                *noise = 0d;
                return 0;
            }

            int acceptedCount = 0;
            double sumSquares = 0d;
            double sum = 0d;
            double tolerance = initTol;
            while (acceptedCount == 0)
            {
                int windowSize = noiseWindow;
                double windowTolerance = tolerance * noiseWindow;
                double expectedSum = windowSize * *baseline;
                int zeroEnd = first;
                int windowCount = 0;
                double windowSum = 0d;
                double windowSquares = 0d;
                for (int i = first; i <= last; i++)
                {
                    // The check zeroEnd <= i makes each zero run be scanned only once. A long run
                    // moves i to its last zero, so the run adds a single zero sample.
                    if (yArray[i] == 0f && zeroEnd <= i)
                    {
                        for (zeroEnd = i + 1; zeroEnd <= last; zeroEnd++)
                        {
                            if (yArray[zeroEnd] != 0f)
                            {
                                break;
                            }
                        }
                        // Only runs longer than numZeroes are collapsed: with numZeroes 2, a run
                        // of five zeros adds one zero sample, while a run of two adds both.
                        if (zeroEnd - i > numZeroes)
                        {
                            i = zeroEnd - 1;
                        }
                    }
                    double value = yArray[i];
                    windowSum = windowSum + value;
                    windowSquares = windowSquares + value * value;
                    windowCount = windowCount + 1;
                    // At the final sample the window shrinks to what it holds, so a partial tail
                    // is tested with scaled limits. With 10 samples and a window of 4, the last
                    // window holds 2 samples.
                    if (i >= last)
                    {
                        windowSize = windowCount;
                        windowTolerance = tolerance * windowSize;
                        expectedSum = windowSize * *baseline;
                    }
                    if (windowCount >= windowSize)
                    {
                        if (System.Math.Abs(windowSum - expectedSum) < windowTolerance)
                        {
                            acceptedCount = acceptedCount + windowSize;
                            sum = sum + windowSum;
                            sumSquares = sumSquares + windowSquares;
                        }
                        windowCount = 0;
                        windowSum = 0d;
                        windowSquares = 0d;
                    }
                }
                // When a pass accepts no window, the tolerance doubles and the scan repeats. Once
                // the tolerance passes 1024 times its start, the status becomes 5 and is returned.
                tolerance = tolerance * 2d;
                if (tolerance > 1024d * initTol)
                {
                    status = 5;
                }
            }

            // Only samples in accepted windows feed the mean and variance. The noise is three
            // standard deviations, so a variance of 4 gives a noise of 6. numPoints and baseline
            // are replaced by the accepted count and their mean.
            double mean = sum / acceptedCount;
            // Variance is computed as E[y^2] - mean^2. If rounding makes it negative, it is set
            // to 0.
            double variance = sumSquares / acceptedCount - mean * mean;
            if (variance < 0d)
            {
                variance = 0d;
            }
            *noise = 3d * System.Math.Sqrt(variance);
            *numPoints = acceptedCount;
            *baseline = mean;
            return status;
        }

        /// <summary>
        /// Compares the slope from point 1 to point 2 with the slope from point 1 to point 3.
        /// Returns false when either x difference is zero. Points (0,0), (1,2) and (2,2) give
        /// slopes 2 and 1, so the result is true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool dqv(qe* context, double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double slope1;
            double slope2;

            if (x2 - x1 == 0d || x3 - x1 == 0d)
            {
                return false;
            }
            slope1 = (y2 - y1) / (x2 - x1);
            slope2 = (y3 - y1) / (x3 - x1);
            return slope1 > slope2;
        }

        internal static unsafe void dqw(std.qb* _Al, S_PeakInfo* _Ptr)
        {
        }

        internal static unsafe S_PeakInfo* dqx(S_PeakInfo* pointer)
        {
            return null;
        }

        internal static unsafe S_PeakInfo* dqz(S_PeakInfo* _Arg)
        {
            return _Arg;
        }

        internal static unsafe S_PeakInfo* drb(S_PeakInfo* _Arg)
        {
            return _Arg;
        }

        internal static unsafe std._Scalar_ptr_iterator_tag drd(int* first, int* last)
        {
            std._Scalar_ptr_iterator_tag _Result;
            _Result = default(std._Scalar_ptr_iterator_tag);
            return _Result;
        }

        internal static unsafe void dpn(int* _First, int* _Last, std.hg* _Al, std._Scalar_ptr_iterator_tag category)
        {
        }

        internal static unsafe S_PeakInfo* dre(S_PeakInfo* _First, S_PeakInfo* _Last, S_PeakInfo* _Dest, std.py* _Al)
        {
            std._Nonscalar_ptr_iterator_tag _Secure_validation;
            _Secure_validation = default(std._Nonscalar_ptr_iterator_tag);
            _Dest = dsk(_First, _Last, _Dest, _Al, null, _Secure_validation);
            return _Dest;
        }

        internal static unsafe int* drf(int* _Val)
        {
            return _Val;
        }

        /// <summary>
        /// memmove allows the source and destination to overlap. The return value points just past
        /// the copied ints in the destination: copying 3 ints returns _Ptr plus 3.
        /// </summary>
        internal static unsafe int* drh(std.qf* vector, int* _First, int* _Last, int* _Ptr)
        {
            uint count = (uint)(_Last - _First);
            return (int*)memmove(_Ptr, _First, count * 4u) + count;
        }

        internal static unsafe S_PeakInfo* drk(std.pu* iterator)
        {
            return *(S_PeakInfo**)iterator;
        }

        /// <summary>
        /// Zeroes the float at offset 0 and the four ints at offsets 4 through 16.
        /// </summary>
        internal static unsafe ql* Construct(ql* vector)
        {
            *(float*)vector = 0f;
            *(int*)((byte*)vector + 4) = 0;
            *(int*)((byte*)vector + 8) = 0;
            *(int*)((byte*)vector + 12) = 0;
            *(int*)((byte*)vector + 16) = 0;
            return vector;
        }

        /// <summary>
        /// Baseline statistics like FastBaseline, but leading and trailing zeros are trimmed
        /// and the spectrum shape is checked. After one drop, a second drop before 150 consecutive
        /// rises rejects the spectrum, and so does a flat nonzero step after a drop. The check
        /// stops after 150 rises or a late second drop. maxIndex starts at first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool FastBaselineIfRamp(qd* context, float* yArray, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
        {
            *bline = 0d;
            *minY = 0d;
            *maxY = 0d;
            *idxAtMaxY = 0;
            // An empty array, or one that is all zeros, returns false with every output left at
            // zero.
            if (numPoints == 0)
            {
                return false;
            }

            int first = 0;
            while (first < numPoints && yArray[first] == 0f)
            {
                first = first + 1;
            }
            if (first >= numPoints)
            {
                return false;
            }

            int last = numPoints - 1;
            // Trailing zeros are trimmed but last never passes first, so at least one sample
            // remains.
            while (yArray[last] == 0f && last > first)
            {
                last = last - 1;
            }

            double minimum = yArray[first];
            double maximum = minimum;
            int maxIndex = first;
            int rising = 0;
            int falling = 0;
            bool checkShape = true;
            for (int i = first + 1; i <= last; i++)
            {
                if (checkShape)
                {
                    if (yArray[i] > yArray[i - 1])
                    {
                        rising = rising + 1;
                        if (rising > 150)
                        {
                            checkShape = false;
                        }
                    }
                    else if (yArray[i] < yArray[i - 1])
                    {
                        falling = falling + 1;
                        if (falling > 1)
                        {
                            if (rising < 150)
                            {
                                return false;
                            }
                            checkShape = false;
                        }
                        else
                        {
                            // The first drop restarts the rise count, so 150 rises must follow it
                            // before a second drop is allowed.
                            rising = 0;
                        }
                    }
                    else if (falling > 0 && yArray[i] > 0f)
                    {
                        return false;
                    }
                }
                if (yArray[i] < minimum)
                {
                    minimum = yArray[i];
                }
                else if (yArray[i] > maximum)
                {
                    maximum = yArray[i];
                    maxIndex = i;
                }
            }
            *bline = minimum;
            *minY = minimum;
            *maxY = maximum;
            *idxAtMaxY = maxIndex;
            return true;
        }

        internal static unsafe void drt(std.qb* allocator, S_PeakInfo* _Ptr)
        {
        }

        internal static unsafe S_PeakInfo* drv(S_PeakInfo* _Src)
        {
            return _Src;
        }

        /// <summary>
        /// Forwards to dsk with a null fifth argument and a default tag, and returns dsk's result.
        /// </summary>
        internal static unsafe S_PeakInfo* drw(S_PeakInfo* _First, S_PeakInfo* _Last, S_PeakInfo* _Dest, std.py* _Al)
        {
            std._Nonscalar_ptr_iterator_tag _Secure_validation;
            _Secure_validation = default(std._Nonscalar_ptr_iterator_tag);
            return dsk(_First, _Last, _Dest, _Al, null, _Secure_validation);
        }

        /// <summary>
        /// Stores _Src into the slot at _Dest and returns that slot.
        /// </summary>
        internal static unsafe S_PeakInfo** drx(S_PeakInfo** _Dest, S_PeakInfo* _Src)
        {
            *_Dest = _Src;
            return _Dest;
        }

        internal static unsafe int* dry(int* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Copies the ints from _First up to _Last to _Dest and returns the position just past the
        /// copy, like drh.
        /// </summary>
        internal static unsafe int* dsa(int* _First, int* _Last, int* _Dest, std.hg* _Al)
        {
            uint _Count = (uint)(_Last - _First);
            _Dest = (int*)memmove(_Dest, _First, _Count * 4u) + _Count;
            return _Dest;
        }

        /// <summary>
        /// Copies the 32-bit values at _Val1 and _Val2 into the pair's offsets 0 and 4.
        /// </summary>
        internal static unsafe std.qm* dse(std.qm* pair, S_PeakInfo** _Val1, S_PeakInfo** _Val2)
        {
            *(int*)pair = *(int*)_Val1;
            *(int*)((byte*)pair + 4) = *(int*)_Val2;
            return pair;
        }

        internal static unsafe int* dsf(S_PeakInfo* pointer)
        {
            return null;
        }

        internal static unsafe int* dsm(int* _Src)
        {
            return _Src;
        }

        internal static unsafe int* dsn(int* _First, int* _Last, int* _Dest, std.hg* _Al)
        {
            uint _Count = (uint)(_Last - _First);
            return (int*)memmove(_Dest, _First, _Count * 4u) + _Count;
        }

        internal static unsafe int** dso(int** _Dest, int* _Src)
        {
            *_Dest = _Src;
            return _Dest;
        }

        internal static unsafe S_PeakInfo** dsr(S_PeakInfo** _Arg)
        {
            return _Arg;
        }

        internal static unsafe S_PeakInfo* dss(S_PeakInfo* _Arg)
        {
            return _Arg;
        }

        internal static unsafe int* dsx(int* pointer)
        {
            return null;
        }

        /// <summary>
        /// The allocator, hint and category arguments are not read; only the memmove copy takes
        /// place.
        /// </summary>
        internal static unsafe int* dsy(int* _First, int* _Last, int* _Dest, std.hg* allocator, int* hint, std._Scalar_ptr_iterator_tag category)
        {
            uint _Count;
            _Count = (uint)(_Last - _First);
            return (int*)memmove(_Dest, _First, _Count * 4u) + _Count;
        }

        internal static unsafe S_PeakInfo* dtb(S_PeakInfo* _Arg)
        {
            return _Arg;
        }

        internal static unsafe S_PeakInfo* dte(S_PeakInfo* _Arg)
        {
            return _Arg;
        }

        /// <summary>
        /// Runs Destruct on the calibration, then frees its block only when bit 0 of flags is set.
        /// </summary>
        internal static unsafe void* DeletingDestructor(TofCalibration* calibration, uint flags)
        {
            Destruct(calibration);
            if ((flags & 1u) != 0u)
            {
                delete((void*)calibration);
            }
            return (void*)calibration;
        }

        /// <summary>
        /// True for any value of __native_dllmain_reason except uint.MaxValue; dti tests for 1 and
        /// dtj tests for 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool dth()
        {
            return __native_dllmain_reason != uint.MaxValue;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool dti()
        {
            return __native_dllmain_reason == 1u;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static bool dtj()
        {
            return __native_dllmain_reason == 0u;
        }
}
