/*
 * Low-level helpers for pointer-based containers of peaks, clusters, ints, uints and floats. Range
 * copies turn a pointer span into a byte count, hand it to memmove and return the new end, or for
 * the backward copies the new start, so calls can be chained. Counted fills, guarded in-place
 * construction with cleanup in finally, and empty destroy overloads cover single elements.
 * Iterator helpers treat each iterator as a container or block field followed by a 32-bit offset
 * field; InitIterator writes both fields, and the step, compare and distance helpers then read or
 * change only the offset, with the deque steps also moving the block field when they wrap.
 */
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Returns its argument as given; no element is read or written, so the caller gets back the
    /// same address.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** bsc(IsotopeGrouper.Peak** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// The allocator argument is never read; the result depends only on the three pointers, and the
    /// returned end pointer lets a caller keep writing right after the copied block.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** bsd(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, IsotopeGrouper.Peak** _Dest, std.dp* _Al)
    {
        // The shift right then left by 2 rounds the byte span down to a multiple of 4, the element
        // size here; a span of 10 bytes copies 8. A first pointer past the last one makes the span
        // negative and the cast to uint turns it huge.
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        // memmove rather than a plain copy, so source and destination ranges may overlap; the
        // return is one past the last written element.
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        // memmove returns its destination argument, so the result is dest plus the byte count;
        // with 3 elements copied it is dest + 12 bytes.
        return (IsotopeGrouper.Peak**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Stores the source pointer into the slot and returns the slot's own address, not the stored
    /// value, so a caller can keep working with the slot.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak*** bse(IsotopeGrouper.Peak*** _Dest, IsotopeGrouper.Peak** _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static unsafe IsotopeGrouper.Peak** bsf(IsotopeGrouper.Peak** _Dest, uint _Count, IsotopeGrouper.Peak** _Val)
    {
        // A zero count writes nothing and returns the destination as given; otherwise every slot
        // gets the same value and the result is one past the last filled slot.
        if (0U < _Count)
        {
            // The loop is entered only after the count check, so its body runs exactly count times
            // and the unsigned counter stops at 0 without wrapping.
            do
            {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            }
            while (0U < _Count);
        }
        return _Dest;
    }

    /// <summary>
    /// The allocator argument is not read; the element is one Peak pointer copied from value into
    /// the slot.
    /// </summary>
    internal static unsafe void construct(std.ck* allocator, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        // The original pointer is kept for the cleanup call in finally, which runs only if the
        // copy did not complete.
        IsotopeGrouper.Peak** original = _Ptr;
        bool constructed = false;
        // try/finally with no catch: if the copy throws, the cleanup runs and the exception still
        // reaches the caller.
        try
        {
            // A null target skips the store but still counts as constructed, so nothing is freed.
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // _Ptr is never advanced, so both arguments to delete name the same address that
                // was passed in.
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Has an empty body: destroying a FirstFollower element runs no code and frees nothing.
    /// </summary>
    internal static unsafe void destroy(std.hn* allocator, IsotopeGrouper.FirstFollower* _Ptr)
    {

    }

    /// <summary>
    /// Int version of the guarded construct: one 4-byte copy from value into the slot, skipped but
    /// still marked done when the slot is null.
    /// </summary>
    internal static unsafe void construct(std.cz* allocator, int* _Ptr, int* value)
    {
        int* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the int pointer unchanged.
    /// </summary>
    internal static unsafe int* bsj(int* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Empty body, so destroying a cluster-pointer element leaves both the slot and the cluster it
    /// points to as they were.
    /// </summary>
    internal static unsafe void destroy(std.cl* allocator, IsotopeGrouper.IsotopeCluster** _Ptr)
    {

    }

    /// <summary>
    /// Returns the float pointer unchanged.
    /// </summary>
    internal static unsafe float* bsm(float* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Float version of the forward copy. The 4-byte rounding matches the size of a float, so only
    /// whole values move.
    /// </summary>
    internal static unsafe float* bsn(float* _First, float* _Last, float* _Dest, std.hw* _Al)
    {
        // Same rounding to whole 4-byte floats as the pointer copies; equal first and last
        // pointers copy nothing and return the destination unchanged.
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        // The result is one past the last float written; 5 floats copied give dest + 20 bytes.
        return (float*)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Writes the float pointer into the slot and returns the slot's address.
    /// </summary>
    internal static unsafe float** bso(float** _Dest, float* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static unsafe float* bsp(float* _Dest, uint _Count, float* _Val)
    {
        // Fills count floats with one value; the value is read again on each pass, so a value
        // pointer inside the filled range sees its own overwrite.
        if (0U < _Count)
        {
            do
            {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            }
            while (0U < _Count);
        }
        // With a count of 0 this is the destination as given; otherwise it is dest plus count
        // floats.
        return _Dest;
    }

    /// <summary>
    /// Empty body; destroying this pointer element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.jb* allocator, std.gv** _Ptr)
    {

    }

    /// <summary>
    /// Empty body; the Peak that the slot refers to is not released here.
    /// </summary>
    internal static unsafe void destroy(std.jb* allocator, IsotopeGrouper.Peak** _Ptr)
    {

    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.hb** bss(std.hb** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Empty body; destroying this element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.jc* allocator, std.hb** _Ptr)
    {

    }

    /// <summary>
    /// Empty body; the cluster is not freed through this overload.
    /// </summary>
    internal static unsafe void destroy(std.jc* allocator, IsotopeGrouper.IsotopeCluster** _Ptr)
    {

    }

    internal static unsafe IsotopeGrouper.IsotopeCluster** bsv(IsotopeGrouper.IsotopeCluster** _First, IsotopeGrouper.IsotopeCluster** _Last, IsotopeGrouper.IsotopeCluster** _Dest, std.cu* allocator, std._Scalar_ptr_iterator_tag category)
    {
        // Overlap-tolerant forward copy; the result points just past the copied block, e.g. 3
        // elements into dest gives dest + 12 bytes.
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        // Neither the allocator nor the category tag is read; the tag's type only decides which
        // overload a call binds to.
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.IsotopeCluster**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Forwards to bvz with the tree pointer cast to another struct type; the nil argument is
    /// dropped, and bvz's result is returned as is.
    /// </summary>
    internal static unsafe std.da* bsw(std.cc* tree, std._Nil nil, int* _Val)
    {
        return bvz((std.ci*)tree, _Val);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.ap* bsx(std.ap* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the bool pointer unchanged.
    /// </summary>
    internal static unsafe bool* bsy(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns its argument unchanged, as the overload just above does for the same type.
    /// </summary>
    internal static unsafe std.ap* bsz(std.ap* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads neither iterator; it returns a default nonscalar tag, so the result depends only on
    /// the argument types.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag bta(std.aq* first, std.aq* last)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Empty body; destroying an int element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.cz* allocator, int* _Ptr)
    {

    }

    /// <summary>
    /// Forward copy of int-pointer slots; a 16-byte span moves 16 bytes and returns dest + 16.
    /// </summary>
    internal static unsafe int** btc(int** _First, int** _Last, int** _Dest, std.iv* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (int**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Counted fill of int-pointer slots. Every slot receives the same pointer, so all filled slots
    /// end up referring to the one int.
    /// </summary>
    internal static unsafe int** btd(int** _Dest, uint _Count, int** _Val)
    {
        if (0U < _Count)
        {
            do
            {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            }
            while (0U < _Count);
        }
        return _Dest;
    }

    /// <summary>
    /// Empty body; destroying an int-pointer element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.cz* allocator, int** _Ptr)
    {

    }

    /// <summary>
    /// Forward copy of slots that hold cluster-pointer pointers, using the same byte rounding and
    /// overlap-tolerant move.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster*** btf(IsotopeGrouper.IsotopeCluster*** _First, IsotopeGrouper.IsotopeCluster*** _Last, IsotopeGrouper.IsotopeCluster*** _Dest, std.iw* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.IsotopeCluster***)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Fills count slots with one cluster-pointer pointer read through _Val on each pass; count 0
    /// returns dest untouched.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster*** btg(IsotopeGrouper.IsotopeCluster*** _Dest, uint _Count, IsotopeGrouper.IsotopeCluster*** _Val)
    {
        if (0U < _Count)
        {
            do
            {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            }
            while (0U < _Count);
        }
        return _Dest;
    }

    /// <summary>
    /// Empty body; destroying this element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.cl* allocator, IsotopeGrouper.IsotopeCluster*** _Ptr)
    {

    }

    /// <summary>
    /// Forward copy of Peak-pointer-pointer slots; the allocator and tag are not read.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak*** bti(IsotopeGrouper.Peak*** _First, IsotopeGrouper.Peak*** _Last, IsotopeGrouper.Peak*** _Dest, std.iz* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.Peak***)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Counted fill for Peak-pointer-pointer slots; count 2 writes slots 0 and 1 and returns dest +
    /// 2 elements.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak*** btj(IsotopeGrouper.Peak*** _Dest, uint _Count, IsotopeGrouper.Peak*** _Val)
    {
        if (0U < _Count)
        {
            do
            {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            }
            while (0U < _Count);
        }
        return _Dest;
    }

    /// <summary>
    /// Empty body; destroying this element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.ck* allocator, IsotopeGrouper.Peak*** _Ptr)
    {

    }

    /// <summary>
    /// Forward copy of PeakList pointers; the end pointer it returns is where the next append would
    /// go.
    /// </summary>
    internal static unsafe IsotopeGrouper.PeakList** btl(IsotopeGrouper.PeakList** _First, IsotopeGrouper.PeakList** _Last, IsotopeGrouper.PeakList** _Dest, std.ja* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.PeakList**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Counted fill of PeakList pointers, all set to the same value read through _Val.
    /// </summary>
    internal static unsafe IsotopeGrouper.PeakList** btm(IsotopeGrouper.PeakList** _Dest, uint _Count, IsotopeGrouper.PeakList** _Val)
    {
        if (0U < _Count)
        {
            do
            {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            }
            while (0U < _Count);
        }
        return _Dest;
    }

    /// <summary>
    /// Empty body; the PeakList is not released here.
    /// </summary>
    internal static unsafe void destroy(std.ic* allocator, IsotopeGrouper.PeakList** _Ptr)
    {

    }

    /// <summary>
    /// Forwards to bwa with the tree cast to another struct type and the nil argument dropped.
    /// </summary>
    internal static unsafe std.il* bto(std.gp* tree, std._Nil nil, IsotopeGrouper.Peak** _Val)
    {
        return bwa((std.gt*)tree, _Val);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.ft* btp(std.ft* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns its argument unchanged, the same as the overload just above.
    /// </summary>
    internal static unsafe std.ft* btq(std.ft* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Four-argument form of the cluster-pointer copy; it moves the same bytes as the tagged
    /// overloads and returns dest plus the byte count.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster** btr(IsotopeGrouper.IsotopeCluster** _First, IsotopeGrouper.IsotopeCluster** _Last, IsotopeGrouper.IsotopeCluster** _Dest, std.cu* _Al)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.IsotopeCluster**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Empty body; destroying this node-pointer element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.ef* allocator, std.da** _Ptr)
    {

    }

    /// <summary>
    /// Peak-pointer forward copy with the allocator ignored; it matches the other Peak-pointer copy
    /// byte for byte.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** btt(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, IsotopeGrouper.Peak** _Dest, std.dp* _Al)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.Peak**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Returns the FirstFollower pointer unchanged.
    /// </summary>
    internal static unsafe IsotopeGrouper.FirstFollower* btu(IsotopeGrouper.FirstFollower* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Unlike the pointer and number copies, FirstFollower ranges go to bwd with a nonscalar tag
    /// and a null fifth argument instead of a direct memmove here.
    /// </summary>
    internal static unsafe IsotopeGrouper.FirstFollower* btv(IsotopeGrouper.FirstFollower* _First, IsotopeGrouper.FirstFollower* _Last, IsotopeGrouper.FirstFollower* _Dest, std.hn* _Al)
    {
        std._Nonscalar_ptr_iterator_tag category = default(std._Nonscalar_ptr_iterator_tag);
        return bwd(_First, _Last, _Dest, _Al, null, category);
    }

    /// <summary>
    /// Stores the FirstFollower pointer into the slot and returns the slot's address.
    /// </summary>
    internal static unsafe IsotopeGrouper.FirstFollower** btw(IsotopeGrouper.FirstFollower** _Dest, IsotopeGrouper.FirstFollower* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Float forward copy with the allocator ignored; equal first and last pointers move nothing
    /// and return dest.
    /// </summary>
    internal static unsafe float* btx(float* _First, float* _Last, float* _Dest, std.hw* _Al)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (float*)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Empty body; destroying a Peak-pointer element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.ck* allocator, IsotopeGrouper.Peak** _Ptr)
    {

    }

    /// <summary>
    /// Empty body; destroying this node-pointer element runs no code.
    /// </summary>
    internal static unsafe void destroy(std.jm* allocator, std.il** _Ptr)
    {

    }

    /// <summary>
    /// Empty body; destroying an int element through this allocator type runs no code.
    /// </summary>
    internal static unsafe void destroy(std.ef* allocator, int* _Ptr)
    {

    }

    /// <summary>
    /// Empty body; destroying a Peak-pointer element through this allocator type runs no code.
    /// </summary>
    internal static unsafe void destroy(std.jm* allocator, IsotopeGrouper.Peak** _Ptr)
    {

    }

    /// <summary>
    /// Guarded single-pointer construct: a null slot is skipped but still counts as done, so the
    /// finally block has nothing to release.
    /// </summary>
    internal static unsafe void construct(std.jb* allocator, std.gv** _Ptr, std.gv** value)
    {
        std.gv** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same guarded construct for this pointer element type; it copies exactly one pointer from
    /// value into the slot.
    /// </summary>
    internal static unsafe void construct(std.jc* allocator, std.hb** _Ptr, std.hb** value)
    {
        std.hb** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    internal static unsafe uint* buf(uint* _Dest, uint _Count, uint* _Val)
    {
        // Same fill for uint; count 3 writes slots 0..2 and returns dest + 3.
        if (0U < _Count)
        {
            do
            {
                *_Dest = *_Val;
                _Count--;
                _Dest++;
            }
            while (0U < _Count);
        }
        return _Dest;
    }

    /// <summary>
    /// Guarded construct for node-pointer elements; value is read once, and nothing is written when
    /// the slot is null.
    /// </summary>
    internal static unsafe void construct(std.ef* allocator, std.da** _Ptr, std.da** value)
    {
        std.da** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the uint pointer unchanged.
    /// </summary>
    internal static unsafe uint* buh(uint* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Forward copy of uint values; a 12-byte span moves 3 values and returns dest + 12.
    /// </summary>
    internal static unsafe uint* bui(uint* _First, uint* _Last, uint* _Dest, std.eg* _Al)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (uint*)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Writes the uint pointer into the slot and returns the slot's address.
    /// </summary>
    internal static unsafe uint** buj(uint** _Dest, uint* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Guarded construct for this node-pointer element type, built the same way as the other
    /// single-pointer overloads.
    /// </summary>
    internal static unsafe void construct(std.jm* allocator, std.il** _Ptr, std.il** value)
    {
        std.il** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void bul(std.hl* _Al, IsotopeGrouper.FirstFollower* _Ptr)
    {
        // Constructs the value in place: a 16-bit 32767 at offset 0, then byte 0 at offset 2 and
        // byte 1 at offset 3; the layout of these fields is fixed by these byte offsets.
        IsotopeGrouper.FirstFollower* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((short*)_Ptr) = 32767;
                *((sbyte*)_Ptr + 2) = 0;
                *((sbyte*)_Ptr + 3) = 1;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the first allocator and ignores the second, so nothing is carried over between them.
    /// </summary>
    internal static unsafe std.ck* bum(std.ck* allocator, std.jb* other)
    {
        return allocator;
    }

    internal static unsafe void buq(std.hl* allocator, IsotopeGrouper.FirstFollower* _Ptr)
    {
        // Same in-place construction as the other initializer, with the same three fields and the
        // same cleanup when construction does not complete.
        IsotopeGrouper.FirstFollower* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((short*)_Ptr) = 32767;
                *((sbyte*)_Ptr + 2) = 0;
                *((sbyte*)_Ptr + 3) = 1;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Copies only the first pointer-sized field of source into out_b and returns out_b; any other
    /// fields of either struct are left alone.
    /// </summary>
    internal static unsafe std.fn* bur(std.fk* source, std.fn* out_b)
    {
        *((void**)out_b) = *((void**)source);
        return out_b;
    }

    internal static unsafe std.aq* but(std.aq* iterator)
    {
        uint offset;
        // The second 32-bit field is the offset within the current block; at zero it wraps to 31
        // and the first field moves back one 4-byte slot, so offsets run 0..31 per block.
        offset = *((uint*)iterator + 1);
        if (0U < offset)
        {
            *((uint*)iterator + 1) = (offset - 1);
        }
        else
        {
            *((uint*)iterator + 1) = 31;
            *((int*)iterator) -= 4;
        }
        // Returns the same iterator it changed, so the step can be used inside an expression.
        return iterator;
    }

    internal static unsafe IsotopeGrouper.Peak** buu(std.fq* owner)
    {
        // Reads the first pointer field of the owner, used as the start of its element array.
        return *((IsotopeGrouper.Peak***)owner);
    }

    /// <summary>
    /// Reads the first pointer field of the owner, the start of its float array.
    /// </summary>
    internal static unsafe float* buv(std.fs* owner)
    {
        return *((float**)owner);
    }

    /// <summary>
    /// Moves only the offset field forward by one; no block wrap is handled here, unlike the
    /// decrement helpers.
    /// </summary>
    internal static unsafe std.fv* IteratorIncrement(std.fv* iterator)
    {
        *((uint*)iterator + 1) = (*((uint*)iterator + 1) + 1);
        // Offset 7 becomes 8; the container field is left untouched.
        return iterator;
    }

    /// <summary>
    /// Lowers only the offset field; offset 0 becomes 0xFFFFFFFF as an unsigned value, and the
    /// container field is not adjusted.
    /// </summary>
    internal static unsafe std.fv* IteratorDecrement(std.fv* iterator)
    {
        *((uint*)iterator + 1) = (*((uint*)iterator + 1) - 1);
        return iterator;
    }

    /// <summary>
    /// MarshalAs U1 makes the bool return marshal as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(std.jq* iterator, std.jq* _Right)
    {
        // Compares only the offset fields, so two iterators over different containers with equal
        // offsets count as equal.
        return *((uint*)iterator + 1) != *((uint*)_Right + 1);
    }

    internal static unsafe std.ao* bva(std.ao* iterator)
    {
        uint offset;
        // Same block-wrapping decrement as the other deque step: offset 5 becomes 4, offset 0
        // becomes 31 with the block field lowered by 4.
        offset = *((uint*)iterator + 1);
        if (0U < offset)
        {
            *((uint*)iterator + 1) = (offset - 1);
        }
        else
        {
            *((uint*)iterator + 1) = 31;
            *((int*)iterator) -= 4;
        }
        return iterator;
    }

    /// <summary>
    /// Sets the owning container pointer first and the offset second, the same two fields the step
    /// and compare helpers read.
    /// </summary>
    internal static unsafe std.fv* InitIterator(std.fv* iterator, uint _Off, std._Container_base12* _Pdeque)
    {
        *((std._Container_base12**)iterator) = _Pdeque;
        *((uint*)iterator + 1) = _Off;
        // Returning the iterator lets the setup be chained with a step or compare call.
        return iterator;
    }

    /// <summary>
    /// Offset-only increment for the jq iterator type; offset 7 becomes 8.
    /// </summary>
    internal static unsafe std.jq* IteratorIncrement(std.jq* iterator)
    {
        *((uint*)iterator + 1) = (*((uint*)iterator + 1) + 1);
        return iterator;
    }

    /// <summary>
    /// Offset-only decrement for the jq type; offset 1 becomes 0, and 0 becomes 0xFFFFFFFF.
    /// </summary>
    internal static unsafe std.jq* IteratorDecrement(std.jq* iterator)
    {
        *((uint*)iterator + 1) = (*((uint*)iterator + 1) - 1);
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(std.jq* iterator, std.jq* _Right)
    {
        // Equality by offset field alone, the counterpart of the inequality test.
        return *((uint*)iterator + 1) == *((uint*)_Right + 1);
    }

    internal static unsafe void bvf(std.ao* iterator)
    {
        uint offset;
        // Same decrement with no return value; callers must keep the iterator they passed, since
        // it is changed in place.
        offset = *((uint*)iterator + 1);
        if (0U < offset)
        {
            *((uint*)iterator + 1) = (offset - 1);
        }
        else
        {
            *((uint*)iterator + 1) = 31;
            *((int*)iterator) -= 4;
        }
    }

    /// <summary>
    /// Same two-field setup for jq iterators. The jq step, compare and distance helpers read only
    /// the offset written second.
    /// </summary>
    internal static unsafe std.jq* InitIterator(std.jq* iterator, uint _Off, std._Container_base12* _Pdeque)
    {
        *((std._Container_base12**)iterator) = _Pdeque;
        *((uint*)iterator + 1) = _Off;
        return iterator;
    }

    internal static unsafe void bvi(IsotopeGrouper.IsotopeCluster** _Left, IsotopeGrouper.IsotopeCluster** _Right)
    {
        // Swaps the two pointed-to pointers through a temporary; the same pointer for both leaves
        // the value unchanged.
        IsotopeGrouper.IsotopeCluster* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Builds a pair from two cluster-slot pointers: the first field from _Val1 and the second from
    /// _Val2. It returns the pair it filled.
    /// </summary>
    internal static unsafe std.ep* bvj(std.ep* pair, IsotopeGrouper.IsotopeCluster*** _Val1, IsotopeGrouper.IsotopeCluster*** _Val2)
    {
        *((IsotopeGrouper.IsotopeCluster***)pair) = *_Val1;
        *((IsotopeGrouper.IsotopeCluster***)pair + 1) = *_Val2;
        return pair;
    }

    internal static unsafe int* bvk(IsotopeGrouper.IsotopeCluster** value)
    {
        int* result = null;
        return result;
    }

    internal static unsafe int* bvp(std.fv iterator)
    {
        int* result = null;
        return result;
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster* bvq(std.fv iterator)
    {
        IsotopeGrouper.IsotopeCluster* result = null;
        return result;
    }

    /// <summary>
    /// Adds the offset to the third 32-bit field; a negative offset moves back.
    /// </summary>
    internal static unsafe void bvt(std.bs* _Where, int _Off, std.random_access_iterator_tag constraint)
    {
        *((int*)_Where + 2) = (*((int*)_Where + 2) + _Off);
    }

    /// <summary>
    /// Guarded copy of one Peak pointer into the slot; the allocator is not read.
    /// </summary>
    internal static unsafe void bvu(std.jb* _Al, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded copy of one cluster pointer into the slot, with the same cleanup path if the copy
    /// does not complete.
    /// </summary>
    internal static unsafe void bvv(std.jc* _Al, IsotopeGrouper.IsotopeCluster** _Ptr, IsotopeGrouper.IsotopeCluster** value)
    {
        IsotopeGrouper.IsotopeCluster** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Reads neither pointer; the scalar tag it returns has the parameter type taken by the tagged
    /// Peak-pointer copies such as bvw.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag dxv(IsotopeGrouper.Peak** first, IsotopeGrouper.Peak** last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Tagged Peak-pointer copy; it moves the same bytes and returns the same end pointer as the
    /// untagged one.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** bvw(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, IsotopeGrouper.Peak** _Dest, std.dp* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.Peak**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Empty body; nothing is done with the FirstFollower slot.
    /// </summary>
    internal static unsafe void bvx(std.hl* _Al, IsotopeGrouper.FirstFollower* _Ptr)
    {

    }

    /// <summary>
    /// Reads neither float pointer and returns the scalar tag taken by the tagged float copies.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag dyb(float* first, float* last)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Tagged float copy; neither the allocator nor the tag affects the bytes moved.
    /// </summary>
    internal static unsafe float* bvy(float* _First, float* _Last, float* _Dest, std.hw* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (float*)((byte*)dest + byteCount);
    }

    /// <summary>
    /// The hint pointer is not read; the copy is the plain overlap-tolerant memmove of the
    /// cluster-pointer span.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster** bwb(IsotopeGrouper.IsotopeCluster** _First, IsotopeGrouper.IsotopeCluster** _Last, IsotopeGrouper.IsotopeCluster** _Dest, std.cu* allocator, IsotopeGrouper.IsotopeCluster** hint, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.IsotopeCluster**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// The hint is ignored; it copies Peak pointers and returns dest plus the rounded byte count.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** bwc(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, IsotopeGrouper.Peak** _Dest, std.dp* allocator, IsotopeGrouper.Peak** hint, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (IsotopeGrouper.Peak**)((byte*)dest + byteCount);
    }

    /// <summary>
    /// The hint is ignored; it copies floats and returns the new end of the destination block.
    /// </summary>
    internal static unsafe float* bwe(float* _First, float* _Last, float* _Dest, std.hw* allocator, float* hint, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (float*)((byte*)dest + byteCount);
    }

    /// <summary>
    /// The hint is ignored; it copies uint values, so 4 values give dest + 16 bytes.
    /// </summary>
    internal static unsafe uint* bwf(uint* _First, uint* _Last, uint* _Dest, std.eg* allocator, uint* hint, std._Scalar_ptr_iterator_tag category)
    {
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        void* dest = memmove((void*)_Dest, (void*)_First, byteCount);
        return (uint*)((byte*)dest + byteCount);
    }

    /// <summary>
    /// Returns the tag as given; the source iterator is not read.
    /// </summary>
    internal static unsafe std.bidirectional_iterator_tag* bwg(std.bidirectional_iterator_tag* tag, std.fk* source)
    {
        return tag;
    }

    internal static unsafe void bwk(std.ci* tree, std.da* _Pnode)
    {
        // Frees the node itself only; anything it points to must be released by the caller
        // beforehand.
        delete((void*)_Pnode);
    }

    /// <summary>
    /// Frees only the node; the tree argument is not used, and the node's contents must be released
    /// beforehand.
    /// </summary>
    internal static unsafe void bwn(std.gt* tree, std.il* _Pnode)
    {
        delete((void*)_Pnode);
    }

    /// <summary>
    /// Casts the fv iterator to jq and forwards to bws; both types are laid out by their
    /// InitIterator overloads with the same two fields.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* IteratorTarget(std.fv* iterator)
    {
        return bws((std.jq*)iterator);
    }

    internal static unsafe int IteratorDistance(std.fv* iterator, std.jq* _Right)
    {
        uint current = 0;
        uint other;
        other = *((uint*)_Right + 1);
        current = *((uint*)iterator + 1);
        uint result;
        // Both branches subtract the same way; with unsigned wrap and the cast to int, current 3
        // and other 7 give 3 - 7 = 0xFFFFFFFC, read back as -4.
        if (other <= current)
        {
            result = (current - other);
        }
        else
        {
            result = (current - other);
        }
        return (int)result;
    }

    /// <summary>
    /// Adds a signed step to the offset field read as int; offset 4 with -6 stores -2, which the
    /// unsigned readers see as 0xFFFFFFFE.
    /// </summary>
    internal static unsafe std.fv* IteratorAdvance(std.fv* iterator, int _Off)
    {
        *((int*)iterator + 1) = (*((int*)iterator + 1) + _Off);
        return iterator;
    }

    internal static unsafe int IteratorDistance(std.jq* iterator, std.jq* _Right)
    {
        uint current = 0;
        uint other;
        other = *((uint*)_Right + 1);
        current = *((uint*)iterator + 1);
        uint result;
        // As in the other distance helper, unsigned subtraction then a cast to int yields a signed
        // distance, so 2 against 10 returns -8.
        if (other <= current)
        {
            result = (current - other);
        }
        else
        {
            result = (current - other);
        }
        return (int)result;
    }

    /// <summary>
    /// The jq counterpart of the advance: offset 10 with +3 becomes 13, and the container field is
    /// left as it was.
    /// </summary>
    internal static unsafe std.jq* IteratorAdvance(std.jq* iterator, int _Off)
    {
        *((int*)iterator + 1) = (*((int*)iterator + 1) + _Off);
        return iterator;
    }

    /// <summary>
    /// Swaps two cluster pointers through a temporary, the same as the other swap helper.
    /// </summary>
    internal static unsafe void bww(IsotopeGrouper.IsotopeCluster** _Left, IsotopeGrouper.IsotopeCluster** _Right)
    {
        IsotopeGrouper.IsotopeCluster* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster*** bwx(IsotopeGrouper.IsotopeCluster*** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster** bwy(IsotopeGrouper.IsotopeCluster** _Arg)
    {
        return _Arg;
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster** bxb(IsotopeGrouper.IsotopeCluster** _First, IsotopeGrouper.IsotopeCluster** _Last, IsotopeGrouper.IsotopeCluster** _Dest)
    {
        // Backward copy: the block is placed so it ends at the destination, which is treated as
        // one past the end; 2 elements ending at dest start at dest - 8 bytes, and that start is
        // returned.
        IsotopeGrouper.IsotopeCluster** result;
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        result = (IsotopeGrouper.IsotopeCluster**)((byte*)_Dest - byteCount);
        memmove((void*)result, (void*)_First, byteCount);
        return result;
    }

    /// <summary>
    /// Guarded copy of one Peak pointer; value is dereferenced only when the slot is not null.
    /// </summary>
    internal static unsafe void bxd(std.jb* allocator, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded copy of one cluster pointer into the slot, skipped when the slot is null.
    /// </summary>
    internal static unsafe void bxe(std.jc* allocator, IsotopeGrouper.IsotopeCluster** _Ptr, IsotopeGrouper.IsotopeCluster** value)
    {
        IsotopeGrouper.IsotopeCluster** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Empty body; the FirstFollower slot is not touched.
    /// </summary>
    internal static unsafe void bxf(std.hl* allocator, IsotopeGrouper.FirstFollower* _Ptr)
    {

    }

    /// <summary>
    /// Int construct for this allocator type; it copies one int when the slot is not null.
    /// </summary>
    internal static unsafe void construct(std.dz* allocator, int* _Ptr, int* value)
    {
        int* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Peak-pointer construct for this allocator type, built the same way as the other guarded
    /// overloads.
    /// </summary>
    internal static unsafe void construct(std.ji* allocator, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster** bxb(IsotopeGrouper.IsotopeCluster** _First, IsotopeGrouper.IsotopeCluster** _Last, IsotopeGrouper.IsotopeCluster** _Dest, std._Scalar_ptr_iterator_tag category)
    {
        IsotopeGrouper.IsotopeCluster** result;
        // Same end-anchored copy as the three-argument overload; the returned pointer is the new
        // start of the moved block.
        uint byteCount = (uint)((((byte*)_Last - (byte*)_First) >> 2) << 2);
        result = (IsotopeGrouper.IsotopeCluster**)((byte*)_Dest - byteCount);
        memmove((void*)result, (void*)_First, byteCount);
        return result;
    }

    /// <summary>
    /// Returns the cluster pointer unchanged.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* bxl(IsotopeGrouper.IsotopeCluster* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded int copy with the allocator unused; a null slot leaves value unread.
    /// </summary>
    internal static unsafe void bxm(std.ef* _Al, int* _Ptr, int* value)
    {
        int* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded Peak-pointer copy; the finally block frees the slot only when the store did not
    /// complete.
    /// </summary>
    internal static unsafe void bxn(std.jm* _Al, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the FirstFollower pointer unchanged.
    /// </summary>
    internal static unsafe IsotopeGrouper.FirstFollower* bxo(IsotopeGrouper.FirstFollower* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same guarded int copy as bxm for this allocator type.
    /// </summary>
    internal static unsafe void bxr(std.ef* allocator, int* _Ptr, int* value)
    {
        int* original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same guarded Peak-pointer copy as bxn for this allocator type.
    /// </summary>
    internal static unsafe void bxs(std.jm* allocator, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** value)
    {
        IsotopeGrouper.Peak** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *value;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Takes a cluster of the IsotopeGrouper_008 type; the value is at byte offset 8, so a cluster
    /// whose third int is 5 returns 5.
    /// </summary>
    internal static unsafe int GetClusterSize(IsotopeGrouper_008.IsotopeCluster* cluster)
    {
        // Reads the third 32-bit field of the cluster.
        return *((int*)cluster + 2);
    }
}
