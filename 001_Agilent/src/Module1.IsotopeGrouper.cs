internal partial class Module1
{
    /// <summary>
    /// Maps an offset onto a block index of the map (map size is a power of two).
    /// </summary>
    internal static unsafe uint GetBlock(std.cs* a, uint _Off)
    {
        return (uint)(*(int*)((byte*)a + 8) - 1) & _Off;
    }

    /// <summary>
    /// This advances the position by adding 1 to the int at offset 8 in place. It returns the same
    /// pointer so the call can be chained, and the std.bu overload of IteratorIncrement uses the
    /// same offset.
    /// </summary>
    internal static unsafe std.bs* IteratorIncrement(std.bs* a)
    {
        *(int*)((byte*)a + 8) = *(int*)((byte*)a + 8) + 1;
        return a;
    }

    internal static unsafe bool IteratorsEqual(std.bu* a, std.bu* _Right)
    {
        // Equality compares only the int at offset 8, the word that IteratorIncrement advances.
        // The word at offset 0, which AssignContainer writes, is not compared.
        return *(int*)((byte*)a + 8) == *(int*)((byte*)_Right + 8);
    }

    internal static unsafe void tidy(std.cf* a)
    {
        // The first word holds the buffer pointer. When it is zero the method does nothing, so
        // calling tidy again on an already tidied object is harmless.
        if (*(int*)a != 0)
        {
            // _Orphan_all runs while the buffer is still allocated, before delete releases it.
            _Orphan_all((std._Container_base0*)a);
            // All three words are zeroed after the delete. That is what makes a repeated tidy take
            // the early-out above.
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe std.dh* GetValueAllocatorCopy(std.dh* a)
    {
        return a;
    }

    /// <summary>
    /// All three words are left zero, the same state tidy leaves behind. A_0 is not read.
    /// </summary>
    internal static unsafe std.di* Construct(std.di* a, std.dh* A_0)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    internal static unsafe std.dj* AssignValueTo(std.di* a, std.dj* b)
    {
        return b;
    }

    internal static unsafe void tidy(std.cg* a)
    {
        // This follows the same sequence as tidy(std.cf*). It skips when the first word is zero;
        // otherwise it orphans, deletes, then zeroes all three words.
        if (*(int*)a != 0)
        {
            _Orphan_all((std._Container_base0*)a);
            delete((void*)*(int*)a);
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
        }
    }

    internal static unsafe std.dm* Construct(std.dm* a, std.ck* A_0)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster* AssignXvalueTo(IsotopeGrouper.IsotopeCluster* _Val)
    {
        return _Val;
    }

    internal static unsafe void _Destroy(std.cs* a)
    {
        dvq((std._Container_base12*)a);
    }

    internal static unsafe void deallocate(std.dp* a, IsotopeGrouper.Peak** _Ptr, uint _Count)
    {
        // Only _Ptr is passed to delete and _Count is not read. The other deallocate overloads
        // follow the same pattern.
        delete((void*)_Ptr);
    }

    internal static unsafe void deallocate(std.cu* a, IsotopeGrouper.IsotopeCluster** _Ptr, uint _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe bool empty(std.ca* a)
    {
        // This reads the same offset-16 count that Size(std.ca*) returns, so empty is true exactly
        // when Size is 0.
        return *(int*)((byte*)a + 16) == 0;
    }

    internal static unsafe void tidy(std.cn* a)
    {
        // Unlike the other tidy overloads, this one has no null check and always calls _Orphan_all
        // before deleting.
        _Orphan_all((std._Container_base12*)a);
        delete((void*)*(int*)a);
        *(int*)a = 0;
    }

    internal static unsafe std.co* AssignXvalueInto(std.co* a)
    {
        return a;
    }

    internal static unsafe void deallocate(std.co* a, IsotopeGrouper.IsotopeCluster* _Ptr, uint _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.bu* IteratorIncrement(std.bu* a)
    {
        *(int*)((byte*)a + 8) = *(int*)((byte*)a + 8) + 1;
        return a;
    }

    internal static unsafe void op_assign(std.bu* _This, std.bu* _Right)
    {
    }

    /// <summary>
    /// Sets the container of <paramref name="a"/> to the one held by <paramref name="_Pdeque"/>, if there is one.
    /// </summary>
    internal static unsafe void AssignContainer(std.bu* a, std.cs* _Pdeque)
    {
        // A null _Pdeque leaves the first word of a as it was; it is not cleared.
        if (_Pdeque != null)
            *(int*)a = *(int*)_Pdeque;
    }

    internal static unsafe uint max_size(std.cf* a)
    {
        // 178956970 is the largest count whose size fits in 32 bits at 24 bytes each. 178956970 ×
        // 24 = 4294967280, while one more would pass 4294967295. The Peak allocate overloads use
        // the same limit.
        return 178956970u;
    }

    internal static unsafe void assign(std.cf* a, IsotopeGrouper.Peak* _First, IsotopeGrouper.Peak* _Last)
    {
    }

    internal static unsafe std.dj* AssignValueInto(std.dj* a)
    {
        return a;
    }

    /// <summary>
    /// Each Peak takes 24 bytes, so a count of 10 requests 240 bytes.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak* allocate(std.dj* a, uint _Count)
    {
        void* pv = null;
        // A zero count skips the allocation and returns null without calling _Xbad_alloc.
        if (_Count != 0u)
        {
            // The count test comes first and short-circuits, so the 32-bit product _Count * 24 is
            // never formed for a count that would wrap. A null from @new takes the same
            // _Xbad_alloc path.
            if (_Count > 178956970u || (pv = @new(_Count * 24u)) == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper.Peak*)pv;
    }

    internal static unsafe void deallocate(std.dj* a, IsotopeGrouper.Peak* _Ptr, uint _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.dw* Construct(std.dw* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    internal static unsafe void assign(std.cg* a, IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last)
    {
    }

    internal static unsafe std.dp* GetValueAllocator(std.dm* a, std.dp* b)
    {
        return b;
    }

    internal static unsafe std.dx* Construct(std.dx* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    internal static unsafe void deallocate(std.ck* a, IsotopeGrouper.Peak** _Ptr, uint __formal)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.dp* AssignValueInto(std.dp* a)
    {
        return a;
    }

    internal static unsafe void deallocate(std.cl* a, IsotopeGrouper.IsotopeCluster** _Ptr, uint __formal)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void deallocate(std.cm* a, IsotopeGrouper.IsotopeCluster* _Ptr, uint __formal)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void deallocate(std.dh* a, IsotopeGrouper.Peak* _Ptr, uint __formal)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe IsotopeGrouper.Peak* allocate(std.dh* a, uint _Count)
    {
        void* pv = null;
        if (_Count != 0u)
        {
            if (_Count > 178956970u || (pv = @new(_Count * 24u)) == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper.Peak*)pv;
    }

    internal static unsafe uint max_size(std.dj* a)
    {
        return 178956970u;
    }

    internal static unsafe std.ec* AssignValueInto(std.ec* a)
    {
        return a;
    }

    /// <summary>
    /// Proxies are 8 bytes each, hence the shift by 3. 536870911 × 8 = 4294967288 is the largest
    /// product that fits in 32 bits, and 536870912 would wrap to 0.
    /// </summary>
    internal static unsafe std._Container_proxy* allocate(std.ec* a, uint _Count)
    {
        void* pv = null;
        if (_Count != 0u)
        {
            if (_Count > 536870911u || (pv = @new(_Count << 3)) == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std._Container_proxy*)pv;
    }

    internal static unsafe void deallocate(std.ec* X, std._Container_proxy* _Ptr, uint _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe uint max_size(std.dh* _Al)
    {
        return 178956970u;
    }

    internal static unsafe std.ek* AssignValueInto(std.ek* a)
    {
        return a;
    }

    internal static unsafe void deallocate(std.ek* X, std._Container_proxy* _Ptr, uint __formal)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Size, limit and failure handling are identical to allocate(std.ec*).
    /// </summary>
    internal static unsafe std._Container_proxy* allocate(std.ek* a, uint _Count)
    {
        void* pv = null;
        if (_Count != 0u)
        {
            if (_Count > 536870911u || (pv = @new(_Count << 3)) == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std._Container_proxy*)pv;
    }

    /// <summary>
    /// This returns the same limit as max_size, derived from the 24-byte Peak size.
    /// </summary>
    internal static unsafe uint GetMaxSize(std.dh* a)
    {
        return 178956970u;
    }

    internal static unsafe void UninitializedDefaultFill(IsotopeGrouper.Peak* _First, uint _Count, std.dj* _Al)
    {
        // This is the nonscalar tag that PtrCategory returns for Peak pointers. It and a null
        // Peak* are passed to ago along with the real start, count and allocator.
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        ago(_First, _Count, _Al, (IsotopeGrouper.Peak*)null, tag);
    }

    internal static unsafe void destroy(std.co* a, IsotopeGrouper.IsotopeCluster* _Ptr)
    {
        // The word at offset 12 is passed to dvs; DeletingDestructor reads the same offset.
        // DEIsotopeClusterPtr stores the isotope array from dvt there. The cluster block itself is
        // not deleted here.
        dvs((void*)*(int*)((byte*)_Ptr + 12));
    }

    internal static unsafe std.cu* ConvertAllocator(std.cu* a, std.co* _Right)
    {
        return a;
    }

    internal static unsafe void destroy(std.co* a, IsotopeGrouper.IsotopeCluster** _Ptr)
    {
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster* ForwardCluster(IsotopeGrouper.IsotopeCluster* _Val)
    {
        return _Val;
    }

    internal static unsafe void destroy(std.ec* a, std._Container_proxy* _Ptr)
    {
    }

    internal static unsafe void DestroyRange(IsotopeGrouper.Peak* _First, IsotopeGrouper.Peak* _Last, std.dj* _Al)
    {
    }

    internal static unsafe void DestroyRange(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, std.dp* _Al)
    {
    }

    internal static unsafe IsotopeGrouper.Peak* _Allocate(uint _Count, IsotopeGrouper.Peak* __unnamed001)
    {
        void* pv = null;
        if (_Count != 0u)
        {
            // This is the same guard as in allocate. A failed or oversized request calls _Xbad_alloc and
            // returns null.
            if (_Count > 178956970u || (pv = @new(_Count * 24u)) == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (IsotopeGrouper.Peak*)pv;
    }

    internal static unsafe std._Container_proxy* _Allocate(uint _Count, std._Container_proxy* __unnamed001)
    {
        void* pv = null;
        if (_Count != 0u)
        {
            if (_Count > 536870911u || (pv = @new(_Count << 3)) == null)
            {
                _Xbad_alloc();
                return null;
            }
        }
        return (std._Container_proxy*)pv;
    }

    internal static unsafe IsotopeGrouper.Peak* GetValueType(IsotopeGrouper.Peak* A_0)
    {
        return null;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag PtrCategory(IsotopeGrouper.Peak* A_0, IsotopeGrouper.Peak* A_1)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void DestroyWith(std.cm* _Al, IsotopeGrouper.IsotopeCluster* _Ptr)
    {
        // The body is the same as destroy(std.co*, IsotopeCluster*): only the offset-12 array
        // pointer goes to dvs.
        dvs((void*)*(int*)((byte*)_Ptr + 12));
    }

    internal static unsafe std.cl* ConvertAllocator(std.cl* a, std.cm* A_0)
    {
        return a;
    }

    internal static unsafe void DestroyWith(std.cm* _Al, IsotopeGrouper.IsotopeCluster** _Ptr)
    {
    }

    internal static unsafe std._Container_proxy* ForwardProxy(std._Container_proxy* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyWith(std.ek* _Al, std._Container_proxy* _Ptr)
    {
    }

    internal static unsafe void DestroyRange(IsotopeGrouper.Peak* _First, IsotopeGrouper.Peak* _Last, std.dj* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Peak** gets the scalar tag, while Peak* gets the nonscalar one. These tags match the extra
    /// parameter of the two four-argument DestroyRange overloads.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag PtrCategory(IsotopeGrouper.Peak** A_0, IsotopeGrouper.Peak** A_1)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void DestroyRange(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, std.dp* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe void destroy(std.dj* a, IsotopeGrouper.Peak* _Ptr)
    {
    }

    internal static unsafe void destroy(std.cm* a, IsotopeGrouper.IsotopeCluster* _Ptr)
    {
        dvs((void*)*(int*)((byte*)_Ptr + 12));
    }

    internal static unsafe void destroy(std.cm* a, IsotopeGrouper.IsotopeCluster** _Ptr)
    {
    }

    internal static unsafe void destroy(std.ek* a, std._Container_proxy* _Ptr)
    {
    }

    /// <summary>
    /// Releases the isotope list of <paramref name="a"/> and, if bit 0 of <paramref name="flags"/> is set, the cluster itself.
    /// </summary>
    internal static unsafe void* DeletingDestructor(IsotopeGrouper.IsotopeCluster* a, uint flags)
    {
        // The isotope array at offset 12 is passed to dvs before any delete. Once the cluster is
        // deleted, its offset-12 word can no longer be read.
        dvs((void*)*(int*)((byte*)a + 12));
        // With bit 0 clear only the array is released, as in destroy. With bit 0 set the cluster
        // memory is freed too, and the returned pointer must then not be dereferenced.
        if ((flags & 1u) != 0u)
            delete((void*)a);
        return a;
    }

    internal static unsafe void DestroyWith(std.dh* _Al, IsotopeGrouper.Peak* _Ptr)
    {
    }

    internal static unsafe void destroy(std.dh* a, IsotopeGrouper.Peak* _Ptr)
    {
    }

    internal static unsafe RlzMetrics* Construct(RlzMetrics* a)
    {
        // There are nine 32-bit fields. Field 0 and fields 5 to 8 start at 0, and fields 1 to 4
        // start at -1.
        int* fields = (int*)a;
        fields[0] = 0;
        fields[1] = -1;
        fields[2] = -1;
        fields[3] = -1;
        fields[4] = -1;
        fields[5] = 0;
        fields[6] = 0;
        fields[7] = 0;
        fields[8] = 0;
        return a;
    }

    internal static unsafe void Adopt(std._Iterator_base0* a, void* A_0)
    {
    }

    internal static unsafe std._Container_base0* GetContainer(std._Iterator_base0* a)
    {
        return null;
    }

    /// <summary>
    /// Construct a single isotope cluster
    /// </summary>
    /// <param name="singlePeak">The peak the set of isotopes consists of</param>
    /// <param name="z">charge</param>
    internal static unsafe IsotopeGrouper.IsotopeCluster* DEIsotopeClusterPtr(IsotopeGrouper.IsotopeCluster* a, IsotopeGrouper.Peak* singlePeak, int z)
    {
        // The layout written here is: field 0 the charge z, fields 1 and 2 both 1, and field 3 the
        // isotope array. Pointers are stored as 32-bit ints, so the 4-byte block from dvt holds
        // exactly the one Peak pointer written below. destroy and DeletingDestructor later read
        // that array back from offset 12.
        int* fields = (int*)a;
        fields[0] = z;
        fields[1] = 1;
        fields[2] = 1;
        void* isotopes = dvt(4u);
        fields[3] = (int)isotopes;
        *(int*)isotopes = (int)singlePeak;
        return a;
    }

    /// <summary>
    /// This writes 32767 into the 16-bit field at offset 0, 0 into byte 2 and 1 into byte 3.
    /// </summary>
    internal static unsafe IsotopeGrouper.FirstFollower* Construct(IsotopeGrouper.FirstFollower* a)
    {
        *(short*)a = short.MaxValue;
        *((byte*)a + 2) = 0;
        *((byte*)a + 3) = 1;
        return a;
    }

    /// <summary>
    /// Sets up the mass-defect model for the given compound class; classes without a model accept everything.
    /// </summary>
    internal static unsafe IsotopeGrouper.SimpleMassDefectModel* Construct(IsotopeGrouper.SimpleMassDefectModel* a, IsotopeGrouper.IsotopeCharacteristics isotopeCharacter)
    {
        // IsInMassDefect reads the four doubles at offsets 0 to 24: the model mass, the defect
        // that both bounds reach at the model mass, then the lower and upper bounds of the fixed
        // band. The flag byte at offset 32 is cleared first, so only the default branch leaves it
        // set.
        double* values = (double*)a;
        *((byte*)a + 32) = 0;
        // Any class other than these three, such as Peptide or Glycan, takes the default branch.
        // The doubles are then left as they were, and the set flag makes IsInMassDefect return
        // true before reading them.
        switch (isotopeCharacter)
        {
            case IsotopeGrouper.IsotopeCharacteristics.Native:
                values[0] = 460.0;
                values[1] = 0.55;
                values[2] = 0.3;
                values[3] = 0.77;
                break;
            case IsotopeGrouper.IsotopeCharacteristics.QuasiNative:
                values[0] = 440.0;
                values[1] = 0.52;
                values[2] = 0.3;
                values[3] = 0.76;
                break;
            case IsotopeGrouper.IsotopeCharacteristics.Denatured:
                values[0] = 480.0;
                values[1] = 0.56;
                values[2] = 0.3;
                values[3] = 0.8;
                break;
            default:
                *((byte*)a + 32) = 1;
                break;
        }
        return a;
    }

    /// <summary>
    /// Is mass outside the forbidden mass-defect band of the model? Below half the model mass the band is fixed,
    /// above it the band narrows towards the model's mass defect; above the model mass everything passes.
    /// </summary>
    internal static unsafe bool IsInMassDefect(IsotopeGrouper.SimpleMassDefectModel* a, double mass)
    {
        // The flag byte from Construct short-circuits the test, so a class without a model accepts
        // every mass.
        if (*((byte*)a + 32) != 0)
            return true;

        double* values = (double*)a;
        double modelMass = values[0];
        if (mass > modelMass)
            return true;

        // The cast truncates, so for positive masses this is the fractional part: 345.5 gives 0.5.
        double massDefect = mass - (int)mass;
        double inflectionMass = modelMass * 0.5;
        // Below half the model mass the band is values[2] to values[3]. With Native (0.3, 0.77), a
        // mass of 100.2 has defect 0.2 and passes, while 100.5 falls inside the band and fails.
        if (mass < inflectionMass)
            return massDefect < values[2] || massDefect > values[3];

        // Between half and the full model mass, both bounds move linearly towards values[1].
        // Native at mass 345 gives deltaMass 115 and factor 2*115/460 = 0.5. The lower bound
        // becomes 0.3 + 0.25*0.5 = 0.425 and the upper 0.77 - 0.22*0.5 = 0.66, so a defect of 0.5
        // is rejected. At mass 460 both bounds meet at 0.55.
        double deltaMass = mass - inflectionMass;
        if (massDefect < (values[1] - values[2]) * 2.0 * deltaMass / modelMass + values[2])
            return true;
        if (massDefect > (values[1] - values[3]) * 2.0 * deltaMass / modelMass + values[3])
            return true;
        // Only a defect between the two moving bounds, bounds included, reaches this false.
        return false;
    }

    internal static bool IsHeightRatioInRange(float height)
    {
        // Both bounds are inclusive, so 0.15 and 2.2 themselves are accepted.
        if (height < 0.15f)
            return false;
        if (height > 2.2f)
            return false;
        return true;
    }

    internal static bool IsNativeLike(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics)
    {
        // Only Peptide, Glycan and Denatured are excluded. Native, QuasiNative and any other value
        // fall to default and count as native-like.
        switch (isotopeCharacteristics)
        {
            case IsotopeGrouper.IsotopeCharacteristics.Peptide:
            case IsotopeGrouper.IsotopeCharacteristics.Glycan:
            case IsotopeGrouper.IsotopeCharacteristics.Denatured:
                return false;
            default:
                return true;
        }
    }

    internal static bool IsPeptideOrGlycan(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics)
    {
        return isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Peptide
            || isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Glycan;
    }

    /// <summary>
    /// Only Peptide and Glycan get slope and window coefficients for the four-argument
    /// IsInMassDefect; every other class passes without a test.
    /// </summary>
    internal static bool IsInMassDefect(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics, double mass)
    {
        double massSlope, window0, window1;
        switch (isotopeCharacteristics)
        {
            case IsotopeGrouper.IsotopeCharacteristics.Peptide:
                massSlope = 0.00048;
                window0 = 0.2;
                window1 = 0.00013;
                break;
            case IsotopeGrouper.IsotopeCharacteristics.Glycan:
                massSlope = 0.000369;
                window0 = 0.1;
                window1 = 0.0001;
                break;
            default:
                return true;
        }
        return IsInMassDefect(massSlope, window0, window1, mass);
    }

    internal static unsafe void Destruct(std.fy* a)
    {
    }

    internal static unsafe void Destruct(std.fz* a)
    {
    }

    internal static unsafe void Destruct(std.ga* a)
    {
    }

    internal static unsafe void Destruct(std.gb* a)
    {
    }

    internal static unsafe IsotopeGrouper.PeakList* Init(IsotopeGrouper.PeakList* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)a = (int)bdx((std.gw*)a, null, null);
        return a;
    }

    internal static unsafe void Destruct(std.gc* a)
    {
    }

    internal static unsafe void Destruct(std.gd* a)
    {
    }

    /// <summary>
    /// mz 1001.0072764 gives 20000 / 1000 = 20. The cast truncates, so mz 1100 gives 18.
    /// </summary>
    internal static int GetMaxNumberOfCharges2(double mz)
    {
        return (int)(20000.0 / (mz - 1.0072764));
    }

    internal static unsafe uint GetChargePassable(IsotopeGrouper* a, double mz, IsotopeGrouper.SimpleMassDefectModel* model, int maxChargeCount)
    {
        // A count of 1 always yields 1. For 2, the model is applied to mz directly: 2 comes back
        // only when IsInMassDefect reports false. The result is 0 when it reports true and for any
        // other count.
        switch (maxChargeCount)
        {
            case 1:
                return 1u;
            case 2:
                return IsInMassDefect(model, mz) ? 0u : 2u;
            default:
                return 0u;
        }
    }

    internal static unsafe void clear(std.gg* p)
    {
    }

    internal static unsafe void _Unchecked_clear(std.gh* X)
    {
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster* GetHeavierIsotopeClusterByHeights(IsotopeGrouper.IsotopeCluster* c1, IsotopeGrouper.IsotopeCluster* c2)
    {
        // aio alone decides the result. Whenever aio returns false, c1 is returned.
        if (aio(c1, c2))
        {
            return c2;
        }
        return c1;
    }

    /// <summary>
    /// Is the mass defect of <paramref name="mass"/> within a window around a line of slope <paramref name="MassSlope"/>,
    /// whose half-width grows with mass? Above the mass where the window covers half a unit, everything passes.
    /// </summary>
    internal static bool IsInMassDefect(double MassSlope, double Window0, double Window1, double mass)
    {
        // Past this mass the window is at least ±0.5 wide and covers every defect. For Peptide the
        // cutoff is (0.5 - 0.2) / 0.00013 ≈ 2307.7.
        if (mass >= (0.5 - Window0) / Window1)
        {
            return true;
        }
        // Half-width and centre both grow linearly with mass. Peptide at mass 1000 gives window
        // 0.33 and centre 0.48, so the band runs from 0.15 to 0.81. 1000.5 passes and 1000.9
        // fails.
        double WindowSize = Window1 * mass + Window0;
        double CenterMassDefect = MassSlope * mass;
        double UpperMassDefect = CenterMassDefect + WindowSize;
        double LowerMassDefect = CenterMassDefect - WindowSize;
        double massDefect = mass - (int)mass;
        // A band that dips below 0 wraps to the top of the unit. Peptide at mass 100 has lower
        // -0.165 and upper 0.261, so defects up to 0.261 or from 0.835 upwards pass.
        if (LowerMassDefect <= 0.0)
        {
            return massDefect <= UpperMassDefect || massDefect - 1.0 >= LowerMassDefect;
        }
        else if (UpperMassDefect <= 1.0)
        {
            return massDefect <= UpperMassDefect && massDefect >= LowerMassDefect;
        }
        else
        {
            // A band that passes 1 wraps to the bottom of the unit. Peptide at mass 2000 spans 0.5
            // to 1.42, so defects up to 0.42 or from 0.5 upwards pass.
            return massDefect <= UpperMassDefect - 1.0 || massDefect >= LowerMassDefect;
        }
    }

    internal static unsafe float GetMaxPredictedRatio(IsotopeGrouper* a, double mz)
    {
        // The doubles at offsets 16 and 8 of the grouper act as slope and intercept of a line in
        // mz. The sum is narrowed to float before the factor 3. With 0.001 and 0.5, mz 500 gives
        // (0.5 + 0.5) × 3 = 3.
        return (float)(*(double*)((byte*)a + 16) * mz + *(double*)((byte*)a + 8)) * 3f;
    }

    /// <summary>
    /// Upper bound on the number of bromine atoms, limited by mass and by the spread of the isotope cluster.
    /// </summary>
    internal static int GetMaxBromineCount(float m, float maxMassSpan)
    {
        // The smaller of the two limits wins. For m = 1000 and maxMassSpan = 10, byMass =
        // (int)(900 / 78.918) = 11 and bySpan = (int)(10 / 1.9979) = 5, so 5 is returned.
        int byMass = (int)((double)m * 0.9f / 78.9183379);
        int bySpan = (int)((double)maxMassSpan / 1.9979f);
        if (byMass >= bySpan)
            return bySpan;
        return byMass;
    }

    /// <summary>
    /// Upper bound on the number of chlorine atoms for mass <paramref name="m"/>.
    /// </summary>
    internal static int GetMaxChlorineCount(float m, float maxMassSpan)
    {
        // Lighter masses get a slightly larger fraction. m = 100 gives (int)(93 / 34.969) = 2, and
        // m = 200 gives (int)(180 / 34.969) = 5.
        float fraction = m < 152f ? 0.93f : 0.9f;
        return (int)((double)fraction * m / 34.96885271);
    }

    internal static unsafe IsotopeGrouper.HeightCheckResult CheckHeightRequirements(
                           IsotopeGrouper.IsotopeCluster* cluster,
                           int z,
                           IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics,
                           float height,
                           int maxCarbonCount,
                           int minCarbonCount,
                           std.gj* maxRatiosToMinus2Peak,
                           int missingLeadingPeakCount,
                           float maxTruncationError,
                           int SCount
                           )
    {
        // ajz is evaluated first. A failure there aborts charge determination without akl ever
        // being called.
        bool countCondition = ajz(cluster, isotopeCharacteristics, height, maxCarbonCount, maxRatiosToMinus2Peak, missingLeadingPeakCount, SCount);
        if (!countCondition)
        {
            return IsotopeGrouper.HeightCheckResult.AbortChargeDetermination;
        }

        bool heightCondition = akl(cluster, height, minCarbonCount, missingLeadingPeakCount, maxTruncationError);
        // When only akl fails, QuasiNative finishes the remaining-isotope analysis and every other
        // class continues it. Passing both checks also finishes it.
        if (!heightCondition)
        {
            return
                isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.QuasiNative
                    ? IsotopeGrouper.HeightCheckResult.RemainingIsotopeAnalysisFinished
                    : IsotopeGrouper.HeightCheckResult.ContinueRemainingIsotopeAnalysis;
        }
        return IsotopeGrouper.HeightCheckResult.RemainingIsotopeAnalysisFinished;
    }

    internal static float GetNewPredictedLocation(
                               double location0,
                               double lastLocation,
                               double location,
                               float A2AnomalyFactor,
                               int z)
    {
        // value is the deviation of the latest spacing from 1.0029 / z. With z = 2 the expected
        // spacing is about 0.50145, so a spacing of 0.502 gives about 0.00055.
        float charge = z;
        float value = (float)(location - lastLocation - 1.0029000043869019 / charge);
        if (A2AnomalyFactor <= 1f)
        {
            return value;
        }
        // With a factor above 1, the result is a weighted mean of two terms. One is the offset of
        // location from location0 less wm / z, with weight factor - 1; the other is value, with
        // weight 1. A factor of 2 averages the two equally.
        return (float)(((float)(location - (float)location0 - (double)wm / charge) * (A2AnomalyFactor - 1.0)
                   + value) / A2AnomalyFactor);
    }

    internal static unsafe float GetMaxPredictedRatioToMinusTwoPeak(
                           int z,
                           IsotopeGrouper.Peak* pk0,
                           IsotopeGrouper.Peak* pk1,
                           IsotopeGrouper.Peak* pk2)
    {
        // q is the ratio of the offset-8 doubles of pk2 and pk0. Below 0.03 the method returns 1
        // without looking at charge.
        float q = (float)((float)*(double*)((byte*)pk2 + 8) / *(double*)((byte*)pk0 + 8));
        if (q < 0.03f) return 1.0f;
        // pk0's offset-0 double times z, divided by 2500, is squared and divides q. With 1250 and
        // z = 2 the divisor is 1, so q = 0.5 gives 0.5. With 500 and z = 1 the divisor is 0.04, so
        // q = 0.1 gives 2.5.
        double reducedChargedMass = (float)((double)(float)*(double*)pk0 * (float)z / 2500.0);
        return (float)(q / (double)(float)(reducedChargedMass * reducedChargedMass));
    }

    internal static float getMassPerZ(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics)
    {
        float mass;
        // Any class other than Peptide and Glycan gets -1.
        mass = -1.0f;
        switch (isotopeCharacteristics)
        {
            case IsotopeGrouper.IsotopeCharacteristics.Peptide:
                {
                    mass = 2000f;
                }
                break;
            case IsotopeGrouper.IsotopeCharacteristics.Glycan:
                {
                    mass = 2250f;
                }
                break;
            default:
                break;
        }
        return mass;
    }

    internal static unsafe void GetMassRange(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics, double mass, int* min, int* max)
    {
        float massMinMultiplier;
        float massMaxMultiplier;
        // Both multipliers stay at -1 for other classes, so both outputs come out negative: mass
        // 1200 gives -100 for each.
        massMinMultiplier = -1.0f;
        massMaxMultiplier = -1.0f;
        // Peptide at mass 1300 gives min (int)(637 / 12) = 53 and max (int)(1170 / 12) = 97.
        // Glycan at the same mass gives 43 and 56. The casts truncate towards zero.
        switch (isotopeCharacteristics)
        {
            case IsotopeGrouper.IsotopeCharacteristics.Peptide:
                {
                    massMinMultiplier = 0.49f;
                    massMaxMultiplier = 0.9f;
                }
                break;
            case IsotopeGrouper.IsotopeCharacteristics.Glycan:
                {
                    massMinMultiplier = 0.4f;
                    massMaxMultiplier = 0.52f;
                }
                break;
            default:
                break;
        }
        *min = (int)(massMinMultiplier * mass / 12.0);
        *max = (int)(massMaxMultiplier * mass / 12.0);
    }

    /// <summary>
    /// Is the height ratio of this peak to the previous one, allowing for a 15% overlap error, at most <paramref name="maxPredictedRatio"/>?
    /// </summary>
    internal static bool CheckMinValidHeightRatio(float prevHeight, float thisPeakHeight, float maxPredictedRatio)
    {
        // The overlap error is 15% of both heights combined. In the rising case, prev 100 and this
        // 150 give error 37.5 and ratio 150 / 137.5 ≈ 1.09.
        float error = (float)(((double)prevHeight + thisPeakHeight) * 0.15f);
        float ratio;
        if (thisPeakHeight > prevHeight)
        {
            ratio = (float)(thisPeakHeight / ((double)error + prevHeight));
        }
        else
        {
            // In the falling case, the error is capped at 40% of this height before it is
            // subtracted. Prev 100 and this 50 give error 22.5, capped to 20, and ratio (50 - 20)
            // / 100 = 0.3.
            double maxError = thisPeakHeight * (double)0.4f;
            if (error > maxError)
                error = (float)maxError;
            ratio = (float)(((double)thisPeakHeight - error) / prevHeight);
        }
        // A ratio equal to maxPredictedRatio counts as valid.
        return ratio <= maxPredictedRatio;
    }

    internal static float GetPredictedTruncation(int n, int m, float pOver1_p)
    {
        // The result is zero once m reaches n. Otherwise it is (n - m) × pOver1_p / (m + 1); for
        // example, n = 5, m = 2 and pOver1_p = 0.5 give 3 × 0.5 / 3 = 0.5.
        return m >= n ? 0f : (float)((float)(n - m) * (double)pOver1_p / (float)(m + 1));
    }

    /// <summary>
    /// Is the largest height ratio of this peak to the previous one, allowing for truncation error, at least <paramref name="minPredictedRatio"/>?
    /// Small predicted ratios are given extra tolerance.
    /// </summary>
    internal static bool CheckTruncatedHeightRatio(float prevHeight, float thisPeakHeight, float minPredictedRatio, float maxTruncationError)
    {
        // The shared error starts at 15% of both heights. It is capped first by maxTruncationError
        // and then by we times this height.
        float error = (float)(((double)prevHeight + thisPeakHeight) * 0.15f);
        if (error > maxTruncationError)
            error = maxTruncationError;
        double thisPeakLimit = (double)we * thisPeakHeight;
        if (error > thisPeakLimit)
            error = (float)thisPeakLimit;

        // raisedRatio assumes this peak was under-read by at least 15% of its own height.
        double thisPeakFloor = thisPeakHeight * (double)0.15f;
        float raisedError = thisPeakFloor > error ? (float)thisPeakFloor : error;
        float raisedRatio = (float)(((double)raisedError + thisPeakHeight) / prevHeight);

        // loweredRatio assumes the previous peak was over-read by at least 15% and at most 30% of
        // its height. This keeps the divisor at 70% of prevHeight or more.
        double prevPeakFloor = prevHeight * (double)0.15f;
        float prevError = prevPeakFloor > error ? (float)prevPeakFloor : error;
        double prevPeakCap = prevHeight * (double)0.3f;
        float loweredError = prevError < prevPeakCap ? prevError : (float)prevPeakCap;
        float loweredRatio = (float)(thisPeakHeight / ((double)prevHeight - loweredError));

        // The more generous of the two readings is tested. Take prev 100, this 10 and
        // maxTruncationError 5, with we × 10 at least 5: the error is 5, raisedRatio 15 / 100 =
        // 0.15 and loweredRatio 10 / 85 ≈ 0.118, so 0.15 is compared.
        float ratio = raisedRatio > loweredRatio ? raisedRatio : loweredRatio;
        if (minPredictedRatio >= (double)0.05f)
            return ratio >= minPredictedRatio;

        // Below 0.05 the ratio is scaled by a factor running from 1 at 0.05 to 3 at 0. For
        // example, minPredictedRatio 0.02 gives 1 + 0.03 × 2 / 0.05 = 2.2.
        float tolerance = (float)(((double)0.05f - minPredictedRatio) * 2.0 / 0.05f + 1.0);
        return (double)tolerance * ratio >= minPredictedRatio;
    }

    /// <summary>
    /// Gets the range of carbon counts allowed for <paramref name="mass"/> and the compound class.
    /// </summary>
    internal static unsafe void GetCarbonCountRange(IsotopeGrouper* a, float mass, float maxMassSpan, IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics, int* minCarbonCount, int* maxCarbonCount)
    {
        *maxCarbonCount = aju(mass, maxMassSpan);
        *minCarbonCount = 1;
        // At this point maxCarbonCount comes from aju and minCarbonCount is 1. For Peptide and
        // Glycan, GetMassRange writes the minimum straight into *minCarbonCount, and its maximum
        // can only lower the aju value.
        if (IsPeptideOrGlycan(isotopeCharacteristics))
        {
            int maxByMass;
            GetMassRange(isotopeCharacteristics, mass, minCarbonCount, &maxByMass);
            if (*maxCarbonCount > maxByMass)
                *maxCarbonCount = maxByMass;
        }
        else if (mass >= 800.0)
        {
            *minCarbonCount = (int)(mass * (double)0.1f / 12.0);
        }
        else if (mass >= 300f)
        {
            // Other classes from 300 up to 800 get 5% of mass / 12, with a floor of 2: mass 400
            // gives 1, raised to 2, and mass 600 gives 2. From 800 the fraction is 10%, so mass
            // 1200 gives 10. Below 300 the minimum stays at 1.
            int count = (int)(mass * 0.05 / 12.0);
            *minCarbonCount = count >= 2 ? count : 2;
        }
    }

    /// <summary>
    /// Both words are zeroed before bdx is called with the half-built object and null arguments.
    /// Its result becomes the first word, which End later copies into b; Size reads the word at
    /// offset 4.
    /// </summary>
    internal static unsafe std.gk* Init(std.gk* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)a = (int)bdx((std.gw*)a, null, null);
        return a;
    }

    internal static unsafe std.gl* End(std.gk* a, std.gl* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe std.fk* End(std.gk* a, std.fk* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe uint Size(std.gk* a)
    {
        return (uint)(*(int*)((byte*)a + 4));
    }

    /// <summary>
    /// This follows the same zero-then-assign pattern as Init(std.gk*), with bea supplying the
    /// first word.
    /// </summary>
    internal static unsafe std.gf* Init(std.gf* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)a = (int)bea((std.hc*)a, null, null);
        return a;
    }

    internal static unsafe std.fl* End(std.gf* a, std.fl* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe uint Size(std.gf* a)
    {
        return (uint)(*(int*)((byte*)a + 4));
    }

    internal static unsafe uint Size(std.ca* a)
    {
        return (uint)(*(int*)((byte*)a + 16));
    }

    internal static unsafe void Destruct(std.ca* a)
    {
        aea(a);
    }

    /// <summary>
    /// With all three words zero, Begin and End copy the same value and Size is 0.
    /// </summary>
    internal static unsafe std.br* Construct(std.br* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    internal static unsafe void Destruct(std.br* a)
    {
        aqq(a);
    }

    /// <summary>
    /// Begin copies the word at offset 0 and End the word at offset 4. Size divides their
    /// difference by 4.
    /// </summary>
    internal static unsafe std.an* Begin(std.br* a, std.an* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe std.an* End(std.br* a, std.an* b)
    {
        *(int*)b = *(int*)((byte*)a + 4);
        return b;
    }

    internal static unsafe uint Size(std.br* a)
    {
        // Elements are 4-byte pointers, so words 0x1000 and 0x1010 give 0x10 >> 2 = 4.
        return (uint)((*(int*)((byte*)a + 4) - *(int*)a) >> 2);
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster** ItemAt(std.br* a, uint _Pos)
    {
        // _Pos must be below Size(a), since only the begin word is read. At computes the same
        // address.
        return (IsotopeGrouper.IsotopeCluster**)(*(int*)a + (int)(_Pos * 4u));
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster** At(std.br* a, uint _Pos)
    {
        return (IsotopeGrouper.IsotopeCluster**)(*(int*)a + (int)(_Pos * 4u));
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster* Dereference(std.bu* a)
    {
        return aeg(a);
    }

    /// <summary>
    /// This follows the same zero-then-assign pattern as Init(std.gk*), with bfz providing the
    /// first word.
    /// </summary>
    internal static unsafe std.bt* Init(std.bt* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)a = (int)bfz((std.db*)a);
        return a;
    }

    internal static unsafe std.cb* Insert(std.bt* a, std.cb* b, int* _Val)
    {
        // biw fills b and the same b is returned, so the caller supplies the storage for the
        // result.
        biw((std.cc*)a, b, false, _Val, wv);
        return b;
    }

    internal static unsafe std.ap* End(std.cc* a, std.ap* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe uint Size(std.cc* a)
    {
        return (uint)(*(int*)((byte*)a + 4));
    }
}
