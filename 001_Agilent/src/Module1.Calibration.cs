/*
 * Helpers that work on native-layout records by reading and writing fixed byte offsets through raw
 * pointers. They set up scan, request, peak and parameter records with their default values.
 * Integer spectra are packed into a run-length format that drops zeros and can be detected and
 * measured again. Vectors and matrices are allocated so they can be indexed from an arbitrary
 * base. Two calibration-step types keep their settings in place, and the polynomial step throws
 * away its cached fit whenever a setting changes. A small set of routines handles a buffer of
 * 80-byte peak records through begin and end pointer words.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;

internal partial class Module1
{
	/// <summary>
	/// Writes the defaults field by field: most ints become 1 or 0, most doubles 0.0, offset 56
	/// becomes 64 and offset 88 becomes 1.0. The block at 136 is set up by InitIndexFormat, and
	/// offsets 152–168, which the compress_req_t constructor copies, fall inside that block.
	/// </summary>
	internal unsafe static ms_scan_rec_t* Construct(ms_scan_rec_t* self)
	{
		*(int*)self = 1;
		*(int*)((byte*)self + 4) = 1;
		*(int*)((byte*)self + 8) = 1;
		*(double*)((byte*)self + 16) = 0.0;
		*(int*)((byte*)self + 24) = 1;
		*(int*)((byte*)self + 28) = 1;
		*(double*)((byte*)self + 32) = 0.0;
		*(double*)((byte*)self + 40) = 0.0;
		*(double*)((byte*)self + 48) = 0.0;
		*(int*)((byte*)self + 56) = 64;
		*(int*)((byte*)self + 60) = 0;
		*(double*)((byte*)self + 64) = 0.0;
		*(double*)((byte*)self + 72) = 0.0;
		*(double*)((byte*)self + 80) = 0.0;
		*(double*)((byte*)self + 88) = 1.0;
		*(double*)((byte*)self + 96) = 0.0;
		*(int*)((byte*)self + 104) = 0;
		*(int*)((byte*)self + 108) = 0;
		*(int*)((byte*)self + 112) = 0;
		*(int*)((byte*)self + 120) = 1;
		*(double*)((byte*)self + 128) = 0.0;
		InitIndexFormat((idx_format_t*)((byte*)self + 136));
		return self;
	}

	internal unsafe static archer_start_delta_t* Construct(archer_start_delta_t* self)
	{
		*(double*)self = 0.0;
		*(double*)((byte*)self + 8) = 1.0;
		return self;
	}

	/// <summary>
	/// Copies four fields from the scan record's block at 136. The flags at offset 4 are not
	/// touched here and are set separately through SetCompFlags.
	/// </summary>
	internal unsafe static compress_req_t* Construct(compress_req_t* self, ms_scan_rec_t* in_rec)
	{
		*(int*)((byte*)self + 8) = *(int*)((byte*)in_rec + 152);
		*(int*)((byte*)self + 16) = *(int*)((byte*)in_rec + 160);
		*(int*)((byte*)self + 12) = *(int*)((byte*)in_rec + 156);
		*(double*)((byte*)self + 24) = *(double*)((byte*)in_rec + 168);
		return self;
	}

	internal unsafe static void SetCompFlags(compress_req_t* self, int comp_flags)
	{
		*(int*)((byte*)self + 4) = comp_flags;
	}

	/// <summary>
	/// Returns the number of ints written to compArray, or 0 when fullArray is null or maxCompLen
	/// is below 2. Bin numbers count from firstBin, so element i is bin firstBin + i. When metrics
	/// is given, it records the following: offset 0 holds firstBin, 28 fullLen, 24 the count of
	/// positive values, 32 their sum, 12 and 16 the largest value and its bin, 4 and 8 the first
	/// and last positive bins, and 20 the output size in bytes.
	/// </summary>
	internal unsafe static int Compress(RlzIntCompress* self, int* fullArray, int fullLen, int firstBin, RlzMetrics* metrics, int* compArray, int maxCompLen)
	{
		*(int*)((byte*)self + 4) = 0;
		if (metrics != null)
		{
			*(int*)metrics = firstBin;
			*(int*)((byte*)metrics + 28) = fullLen;
			*(int*)((byte*)metrics + 24) = 0;
			*(int*)((byte*)metrics + 12) = -1;
			*(int*)((byte*)metrics + 16) = -1;
			*(int*)((byte*)metrics + 4) = -1;
			*(int*)((byte*)metrics + 8) = -1;
			*(int*)((byte*)metrics + 32) = 0;
		}
		if (fullArray != null && maxCompLen >= 2)
		{
			*compArray = (fullLen & 268435455) | -1610612736;
			// zeroRun starts at firstBin, so the first skip word gives an absolute position. For
			// example, firstBin 100 followed by two leading zeros gives -102.
			int zeroRun = firstBin;
			int bin = firstBin;
			int count = 1;
			bool started = false;
			for (int index = 0; index < fullLen; index++)
			{
				int value = fullArray[index];
				if (metrics != null)
				{
					// The maximum starts at -1, so an all-zero input still records 0 as the
					// maximum, found at firstBin.
					if (value > *(int*)((byte*)metrics + 12))
					{
						*(int*)((byte*)metrics + 12) = value;
						*(int*)((byte*)metrics + 16) = bin;
					}
					if (value > 0)
					{
						*(int*)((byte*)metrics + 24) = *(int*)((byte*)metrics + 24) + 1;
						*(int*)((byte*)metrics + 32) = *(int*)((byte*)metrics + 32) + value;
						*(int*)((byte*)metrics + 8) = bin;
						if (*(int*)((byte*)metrics + 4) < 0)
						{
							*(int*)((byte*)metrics + 4) = bin;
						}
					}
				}
				// A zero writes nothing to the output and only extends the current gap.
				if (value == 0)
				{
					bin++;
					zeroRun++;
				}
				else
				{
					// The first non-zero value always gets a skip word of -(firstBin + leading zeros),
					// even -0 when bin 0 is set, so that a reader can find the starting offset. Later
					// skip words are written only after a gap.
					if (zeroRun > 0 || !started)
					{
						// After the first value, a gap of exactly one zero is written as 0 rather
						// than -1, and longer gaps as -n. Tracing [5,0,0,7,0,3] with firstBin 0
						// gives header, 0, 5, -2, 7, 0, 3, for a count of 7.
						if (zeroRun == 1 && started)
						{
							compArray[count] = 0;
							count++;
						}
						else
						{
							compArray[count] = -zeroRun;
							count++;
							started = true;
						}
						zeroRun = 0;
						// When the buffer fills, the loop stops at once, even right after a skip
						// word. The metrics then cover only the elements scanned up to that point.
						if (count >= maxCompLen)
						{
							break;
						}
					}
					compArray[count] = value;
					count++;
					bin++;
					if (count >= maxCompLen)
					{
						break;
					}
				}
			}
			// A count of 1 means no non-zero value was stored, for example because all inputs were
			// zero or fullLen was 0. A skip word of -firstBin is then added, so every output has
			// at least two words and word 1 is never positive.
			if (count == 1)
			{
				compArray[1] = -firstBin;
				count = 2;
			}
			if (metrics != null)
			{
				*(int*)((byte*)metrics + 20) = count * 4;
			}
			return count;
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCompressed(RlzIntCompress* self, int* compArray, int compArrayLength)
	{
		*(int*)((byte*)self + 4) = 0;
		// The mask keeps the top four bits, which must match the tag that Compress writes.
		// Compress always puts a non-positive skip word at index 1, so a positive second word
		// means the data is treated as uncompressed.
		if (compArray != null && compArrayLength >= 1 && (*compArray & -268435456) == -1610612736)
		{
			if (compArrayLength >= 2 && compArray[1] > 0)
			{
				return false;
			}
			return true;
		}
		return false;
	}

	internal unsafe static int GetUncompressedLength(RlzIntCompress* self, int* compArray, int compArrayLength)
	{
		*(int*)((byte*)self + 4) = 0;
		if (compArray != null && compArrayLength >= 1)
		{
			uint header = (uint)(*compArray);
			// 2684354560 is 0xA0000000, the same header tag that Compress writes. The result is the
			// 28-bit uncompressed length, or -1 if the array is not compressed.
			if ((header & 0xF0000000u) == 2684354560u && (compArrayLength < 2 || compArray[1] <= 0))
			{
				// For example, header 0xA0000006 gives 6.
				return (int)(header & 0xFFFFFFFu);
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns the field at offset 4, which each of the compression methods above clears on entry.
	/// </summary>
	internal unsafe static int LastError(RlzIntCompress* self)
	{
		return *(int*)((byte*)self + 4);
	}

	internal unsafe static int GetUncompressedLength(RlzByteCompress* self, byte* compArray, int compArrayLength)
	{
		*(int*)((byte*)self + 24) = 0;
		// Byte-buffer version of GetUncompressedLength. Offset 3 is the top byte of the
		// little-endian header word, and 144 is 0x90, so this format uses a different tag nibble
		// from the int version.
		if (compArray == null || compArrayLength < 1 || compArray[3] != 144 || compArrayLength >= 2 && *(int*)(compArray + 4) > 0)
		{
			return -1;
		}
		// The header is read as a little-endian int, which matches the byte check at offset 3, and
		// then masked to its low 28 bits.
		return *(int*)compArray & 0xFFFFFFF;
	}

	/// <summary>
	/// Applies the same header-byte and second-word tests as the byte version of
	/// GetUncompressedLength, but returns only a yes or no answer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCompressed(RlzByteCompress* self, byte* compArray, int compArrayLength)
	{
		*(int*)((byte*)self + 24) = 0;
		if (compArray != null && compArrayLength >= 1)
		{
			if (compArray[3] != 144)
			{
				return false;
			}
			if (compArrayLength >= 2 && *(int*)(compArray + 4) > 0)
			{
				return false;
			}
			return true;
		}
		return false;
	}

	internal unsafe static int LastError(RlzByteCompress* self)
	{
		return *(int*)((byte*)self + 24);
	}

	/// <summary>
	/// Forwards to the overload that takes an extra bool, passing false.
	/// </summary>
	internal unsafe static void dja(TofCalibration* self, int size, double* times, double* masses)
	{
		dja(self, size, false, times, masses);
	}

	/// <summary>
	/// Forwards to the six-argument overload, passing false and true.
	/// </summary>
	internal unsafe static void djc(TofCalibration* self, int size, double* times, double* masses)
	{
		djc(self, size, false, times, masses, true);
	}

	internal static double pow(double _X, int _Y)
	{
		return _Pow_int(_X, _Y);
	}

	/// <summary>
	/// Models y = a1·(x − a2)², using 1-based parameter arrays, and ignores the last argument. The
	/// square is written out in expanded form. dyda[1] is the derivative with respect to a1 and
	/// dyda[2] the derivative with respect to a2. For example, a1=2, a2=3 and x=5 give square 4, y
	/// 8 and dyda[2] = (3−5)·4 = −8.
	/// </summary>
	internal unsafe static void fmCalib(double x, double* a, double* y, double* dyda, int __unnamed004)
	{
		double center = a[2];
		double square = center * center - center * 2.0 * x + x * x;
		*y = a[1] * square;
		dyda[1] = square;
		dyda[2] = (a[2] - x) * (a[1] * 2.0);
	}

	internal unsafe static int NonLinearMassCalib(double* time, double* mass, int numPoints, TAG_MAT_REGRESSION* fp)
	{
		// Passes mass as both of the two mass arguments, together with the fixed constants 5E-07
		// and 2000.0.
		return NonLinearMassCalib(5E-07, 2000.0, time, mass, mass, numPoints, fp);
	}

	/// <summary>
	/// Fills p[1..np] with the chosen powers of x. calcX[0] turns on the constant term, and
	/// calcX[k] for k from 1 to 15 turns on x^k. The power advances for every flag, whether that
	/// flag is set or not. For example, flags {1,0,1,1} with np=3 give p = [1, x², x³]. If fewer
	/// flags are set than np, the remaining slots are left unchanged.
	/// </summary>
	internal unsafe static void funcs(double x, double* p, bool* calcX, int np)
	{
		short index = 1;
		double power = 1.0;
		if (*(byte*)calcX != 0)
		{
			p[1] = 1.0;
			index = 2;
		}
		short flagIndex = 1;
		while (index <= np)
		{
			power *= x;
			if (*((byte*)calcX + flagIndex) != 0)
			{
				p[index] = power;
				index = (short)(index + 1);
			}
			flagIndex = (short)(flagIndex + 1);
			// Flags beyond index 15 are never read, so at most the powers x through x^15 can be
			// produced.
			if (flagIndex > 15)
			{
				break;
			}
		}
	}

	internal unsafe static int* ivector(int nl, int nh)
	{
		// The returned pointer is moved so that v[nl]..v[nh] index into the block. The extra 8
		// bytes give room for one spare element. free_ivector has to be passed the same nl to get
		// back the real base pointer.
		int* block = (int*)malloc((uint)((nh - nl) * 4 + 8));
		if (block == null)
		{
			return null;
		}
		// For nl=1 and nh=5, the call allocates 24 bytes (six ints), v[1]..v[5] map to
		// block[1]..block[5], and block[0] is left unused.
		return block - nl + 1;
	}

	internal unsafe static void free_ivector(int* v, int nl, int __unnamed002)
	{
		if (v != null)
		{
			free(v + nl - 1);
		}
	}

	/// <summary>
	/// Builds a matrix indexable as m[nrl..nrh][ncl..nch]. It allocates one array of row pointers
	/// and one contiguous block of data, each with one extra slot, and shifts both so the first
	/// index lands on slot 1. For example, rows 1–3 and columns 1–4 allocate 13 doubles, m[2][1] is
	/// data[5] and m[3][4] is data[12].
	/// </summary>
	internal unsafe static double** dmatrix(int nrl, int nrh, int ncl, int nch)
	{
		int rowCount = nrh - nrl + 1;
		int columnCount = nch - ncl + 1;
		double** rows = (double**)malloc((uint)(rowCount * sizeof(double*) + sizeof(double*)));
		if (rows == null)
		{
			return null;
		}
		rows = rows + 1 - nrl;
		double* data = (double*)malloc((uint)(columnCount * rowCount * sizeof(double) + sizeof(double)));
		// This slot is written before the null check and is overwritten with the shifted pointer
		// at 317.
		rows[nrl] = data;
		if (data == null)
		{
			// When the data allocation fails, the row array is freed through its unshifted base
			// before null is returned.
			free(rows + nrl - 1);
			return null;
		}
		rows[nrl] = data + 1 - ncl;
		// Each row starts columnCount doubles after the one before it, so all rows share the
		// single data block.
		for (int i = nrl + 1; i <= nrh; i++)
		{
			rows[i] = rows[i - 1] + columnCount;
		}
		return rows;
	}

	internal unsafe static void free_dmatrix(double** m, int nrl, int __unnamed002, int ncl, int __unnamed004)
	{
		if (m != null)
		{
			// Frees the data block first, through row nrl's pointer, and then the row-pointer
			// array. Both offsets undo the shifts made in dmatrix.
			free(m[nrl] + ncl - 1);
			free(m + nrl - 1);
		}
	}

	internal unsafe static double* dvector(int nl, int nh)
	{
		// Uses the same shifted layout as ivector: (nh − nl + 2) doubles, with the element before
		// v[nl] unused.
		double* block = (double*)malloc((uint)((nh - nl) * 8 + 16));
		if (block == null)
		{
			return null;
		}
		return block - nl + 1;
	}

	internal unsafe static void free_dvector(double* v, int nl, int __unnamed002)
	{
		if (v != null)
		{
			free(v + nl - 1);
		}
	}

	/// <summary>
	/// Computes √(a² + b²) by factoring out the larger magnitude, so neither square can overflow.
	/// For example, a=3 and b=4 give ratio 0.75 and 4·√1.5625 = 5.
	/// </summary>
	internal static double pythag(double a, double b)
	{
		double absA = Math.Abs(a);
		double absB = Math.Abs(b);
		double ratio;
		if (absA > absB)
		{
			ratio = absB / absA;
			return Math.Sqrt(ratio * ratio + 1.0) * absA;
		}
		// absB is the larger magnitude here. If it is below double machine epsilon, 0 is returned
		// instead of dividing by it.
		if (absB < 2.220446049250313E-16)
		{
			return 0.0;
		}
		ratio = absA / absB;
		return absB * Math.Sqrt(ratio * ratio + 1.0);
	}

	/// <summary>
	/// Uses square-and-multiply on the magnitude of the exponent and takes the reciprocal for
	/// negative exponents. For x=2 and y=5 (binary 101), product goes 2, then 2, then 32. y=0 gives
	/// 1.
	/// </summary>
	internal static double _Pow_int(double _X, int _Y)
	{
		uint exponent = (_Y >= 0) ? (uint)_Y : (uint)(-_Y);
		double product = 1.0;
		while (true)
		{
			if ((exponent & 1) != 0)
			{
				product *= _X;
			}
			exponent >>= 1;
			if (exponent == 0)
			{
				break;
			}
			_X *= _X;
		}
		double result;
		if (_Y < 0)
		{
			result = 1.0 / product;
		}
		else
		{
			result = product;
		}
		return result;
	}

	/// <summary>
	/// Resets everything to defaults: 10, 0, and weighting 6. The coefficient buffer is deleted and
	/// then the fit state (ClearFit) and cached tables (ClearCache) are cleared.
	/// </summary>
	internal unsafe static void Reset(TofCalStepPolynomial* self)
	{
		*(int*)((byte*)self + 4) = 0;
		// Pointer-valued fields such as offset 36 are cleared with 4-byte int writes, so this
		// layout gives pointers four bytes.
		void* coefficients = *(void**)((byte*)self + 36);
		if (coefficients != null)
		{
			delete(coefficients);
		}
		*(int*)((byte*)self + 36) = 0;
		*(int*)((byte*)self + 32) = 0;
		*(double*)((byte*)self + 8) = 0.0;
		*(double*)((byte*)self + 16) = 0.0;
		*(int*)((byte*)self + 24) = 10;
		*(int*)((byte*)self + 28) = 0;
		*(int*)((byte*)self + 40) = 6;
		ClearFit(self);
		ClearCache(self);
	}

	/// <summary>
	/// Frees the cached table at 52 and zeroes the fields that go with it. Reset and every changing
	/// setter call this after ClearFit.
	/// </summary>
	internal unsafe static void ClearCache(TofCalStepPolynomial* self)
	{
		delete(*(void**)((byte*)self + 52));
		*(int*)((byte*)self + 52) = 0;
		*(int*)((byte*)self + 44) = 0;
		*(int*)((byte*)self + 48) = 0;
		*(sbyte*)((byte*)self + 56) = 0;
	}

	/// <summary>
	/// Zeroes the fit results at 64–104, frees the buffer at 92 and zeroes its count at 88.
	/// </summary>
	internal unsafe static void ClearFit(TofCalStepPolynomial* self)
	{
		*(double*)((byte*)self + 64) = 0.0;
		*(double*)((byte*)self + 72) = 0.0;
		*(int*)((byte*)self + 80) = 0;
		*(sbyte*)((byte*)self + 84) = 0;
		delete(*(void**)((byte*)self + 92));
		*(int*)((byte*)self + 92) = 0;
		*(int*)((byte*)self + 88) = 0;
		*(double*)((byte*)self + 96) = 0.0;
		*(double*)((byte*)self + 104) = 0.0;
	}

	internal unsafe static TofCalStepPolynomial* op_assign(TofCalStepPolynomial* self, TofCalStepPolynomial* rhs)
	{
		*(int*)((byte*)self + 4) = 0;
		// Without this guard, Reset would free the coefficient and fit buffers that Copy then
		// reads from rhs.
		if (self != rhs)
		{
			Reset(self);
			Copy(self, rhs);
		}
		return self;
	}

	internal unsafe static TofCalStep* Clone(TofCalStepPolynomial* self)
	{
		*(int*)((byte*)self + 4) = 0;
		// Heap-allocates a copy of 112 bytes. If Construct throws, the finally block frees the raw
		// memory so it does not leak.
		TofCalStepPolynomial* copy = (TofCalStepPolynomial*)@new(112u);
		bool constructed = false;
		TofCalStepPolynomial* result;
		try
		{
			if (copy == null)
			{
				result = null;
			}
			else
			{
				// Calls the copy-construct overload, which takes an existing step as its source.
				result = Construct(copy, self);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(copy);
			}
		}
		return (TofCalStep*)result;
	}

	internal unsafe static void TMin(TofCalStepPolynomial* self, double tminValue)
	{
		*(int*)((byte*)self + 4) = 0;
		// Fit and cache are discarded only when the value really changes. Because a NaN never
		// equals anything, setting NaN always clears them. TMax, PowerFlags and the polynomial
		// Weighting setter follow the same pattern.
		if (*(double*)((byte*)self + 8) != tminValue)
		{
			ClearFit(self);
			ClearCache(self);
		}
		*(double*)((byte*)self + 8) = tminValue;
	}

	internal unsafe static double TMin(TofCalStepPolynomial* self)
	{
		return *(double*)((byte*)self + 8);
	}

	internal unsafe static void TMax(TofCalStepPolynomial* self, double tmaxValue)
	{
		*(int*)((byte*)self + 4) = 0;
		if (*(double*)((byte*)self + 16) != tmaxValue)
		{
			ClearFit(self);
			ClearCache(self);
		}
		*(double*)((byte*)self + 16) = tmaxValue;
	}

	internal unsafe static double TMax(TofCalStepPolynomial* self)
	{
		return *(double*)((byte*)self + 16);
	}

	/// <summary>
	/// Reset sets this field to 10.
	/// </summary>
	internal unsafe static int MaxTerms(TofCalStepPolynomial* self)
	{
		return *(int*)((byte*)self + 24);
	}

	internal unsafe static void PowerFlags(TofCalStepPolynomial* self, int powerFlags)
	{
		*(int*)((byte*)self + 4) = 0;
		if (*(int*)((byte*)self + 28) != powerFlags)
		{
			ClearFit(self);
			ClearCache(self);
		}
		*(int*)((byte*)self + 28) = powerFlags;
	}

	internal unsafe static int PowerFlags(TofCalStepPolynomial* self)
	{
		return *(int*)((byte*)self + 28);
	}

	internal unsafe static void Weighting(TofCalStepPolynomial* self, TofCal_CalWtEnum weighting)
	{
		*(int*)((byte*)self + 4) = 0;
		if (*(int*)((byte*)self + 40) != (int)weighting)
		{
			ClearFit(self);
			ClearCache(self);
		}
		*(int*)((byte*)self + 40) = (int)weighting;
	}

	internal unsafe static TofCal_CalWtEnum Weighting(TofCalStepPolynomial* self)
	{
		return (TofCal_CalWtEnum)(*(int*)((byte*)self + 40));
	}

	internal unsafe static int LastError(TofCalStepPolynomial* self)
	{
		return *(int*)((byte*)self + 4);
	}

	internal unsafe static TofCalFormula Formula(TofCalStepPolynomial* self)
	{
		return TofCalFormula.Polynomial;
	}

	/// <summary>
	/// Returns the count at offset 32, which Reset sets to zero together with the coefficient
	/// buffer.
	/// </summary>
	internal unsafe static int CoefficientCount(TofCalStepPolynomial* self)
	{
		return *(int*)((byte*)self + 32);
	}

	/// <summary>
	/// Returns the spread (maximum minus minimum) of m1[i] − m2[i], each divided by scale[i] when
	/// scale is given. The first NaN found in either input is returned as it is, and a size of 0
	/// returns 0. For example, m1={10,20,30} and m2={9,21,30} give differences 1, −1 and 0, so the
	/// spread is 2.
	/// </summary>
	internal unsafe static double DifferenceSpread(TofCalStepPolynomial* self, int size, double* m1, double* m2, double* scale)
	{
		double minDiff = 0.0;
		double maxDiff = 0.0;
		for (int i = 0; i < size; i++)
		{
			if (_isnan(m1[i]) != 0)
			{
				return m1[i];
			}
			if (_isnan(m2[i]) != 0)
			{
				return m2[i];
			}
			double diff = m1[i] - m2[i];
			if (scale != null)
			{
				diff /= scale[i];
			}
			if (i == 0)
			{
				minDiff = diff;
				maxDiff = diff;
			}
			if (diff < minDiff)
			{
				minDiff = diff;
			}
			if (diff > maxDiff)
			{
				maxDiff = diff;
			}
		}
		return maxDiff - minDiff;
	}

	/// <summary>
	/// Counts the set bits among the low 16 bits only. For example, 0b1011 gives 3, and bits 16 and
	/// above are ignored.
	/// </summary>
	internal static int BitsSet(int flags)
	{
		int count = 0;
		int bit = 1;
		uint remaining = 16u;
		do
		{
			if ((bit & flags) > 0)
			{
				count++;
			}
			bit *= 2;
			remaining--;
		}
		while (remaining > 0);
		return count;
	}

	/// <summary>
	/// Copies A, To, the weighting and the byte at offset 24. The error field is only cleared,
	/// never copied.
	/// </summary>
	internal unsafe static TofCalStepTraditional* op_assign(TofCalStepTraditional* self, TofCalStepTraditional* rhs)
	{
		*(int*)((byte*)self + 4) = 0;
		if (self != rhs)
		{
			*(double*)((byte*)self + 8) = *(double*)((byte*)rhs + 8);
			*(double*)((byte*)self + 16) = *(double*)((byte*)rhs + 16);
			*(int*)((byte*)self + 28) = *(int*)((byte*)rhs + 28);
			*((byte*)self + 24) = *((byte*)rhs + 24);
		}
		return self;
	}

	internal unsafe static TofCalStep* Clone(TofCalStepTraditional* self)
	{
		*(int*)((byte*)self + 4) = 0;
		TofCalStepTraditional* copy = (TofCalStepTraditional*)@new(32u);
		bool constructed = false;
		TofCalStepTraditional* result;
		try
		{
			if (copy == null)
			{
				result = null;
			}
			else
			{
				result = Construct(copy, self);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(copy);
			}
		}
		return (TofCalStep*)result;
	}

	/// <summary>
	/// Unlike the polynomial step, this step stores the weighting with no fit or cache to
	/// invalidate.
	/// </summary>
	internal unsafe static void Weighting(TofCalStepTraditional* self, TofCal_CalWtEnum weighting)
	{
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 28) = (int)weighting;
	}

	internal unsafe static TofCal_CalWtEnum Weighting(TofCalStepTraditional* self)
	{
		return (TofCal_CalWtEnum)(*(int*)((byte*)self + 28));
	}

	internal unsafe static void A(TofCalStepTraditional* self, double aValue)
	{
		*(double*)((byte*)self + 8) = aValue;
	}

	internal unsafe static double A(TofCalStepTraditional* self)
	{
		return *(double*)((byte*)self + 8);
	}

	internal unsafe static void To(TofCalStepTraditional* self, double toValue)
	{
		*(double*)((byte*)self + 16) = toValue;
	}

	internal unsafe static double To(TofCalStepTraditional* self)
	{
		return *(double*)((byte*)self + 16);
	}

	internal unsafe static int LastError(TofCalStepTraditional* self)
	{
		return *(int*)((byte*)self + 4);
	}

	internal unsafe static TofCalFormula Formula(TofCalStepTraditional* self)
	{
		return TofCalFormula.Traditional;
	}

	internal unsafe static int CoefficientCount(TofCalStepTraditional* self)
	{
		return 2;
	}

	/// <summary>
	/// The caller's array must hold at least two doubles, A first and then To, which matches
	/// CoefficientCount.
	/// </summary>
	internal unsafe static void Coefficients(TofCalStepTraditional* self, double* coefficients)
	{
		*(int*)((byte*)self + 4) = 0;
		coefficients[0] = *(double*)((byte*)self + 8);
		coefficients[1] = *(double*)((byte*)self + 16);
	}

	/// <summary>
	/// Computes t = √m / A + To, and a negative mass gives To, the same result as mass 0. For
	/// example, A=2, To=1 and mass=16 give 4/2 + 1 = 3.
	/// </summary>
	internal unsafe static double MassToTime(TofCalStepTraditional* self, double mass)
	{
		*(int*)((byte*)self + 4) = 0;
		if (mass < 0.0)
		{
			return *(double*)((byte*)self + 16);
		}
		return Math.Sqrt(mass) / *(double*)((byte*)self + 8) + *(double*)((byte*)self + 16);
	}

	internal unsafe static S_SpecInfo* InitSpecInfo(S_SpecInfo* self)
	{
		*(double*)self = 0.0;
		*(double*)((byte*)self + 8) = 0.0;
		*(double*)((byte*)self + 16) = 0.0;
		*(double*)((byte*)self + 24) = 0.0;
		*(double*)((byte*)self + 32) = 0.0;
		return self;
	}

	internal unsafe static S_StatInfo* InitStatInfo(S_StatInfo* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
		return self;
	}

	/// <summary>
	/// Has the same effect as InitStatInfo, but returns nothing.
	/// </summary>
	internal unsafe static void Reset(S_StatInfo* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(int*)((byte*)self + 12) = 0;
	}

	internal unsafe static S_PeakInfo* InitPeakInfo(S_PeakInfo* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		*(double*)((byte*)self + 16) = 0.0;
		*(double*)((byte*)self + 24) = 0.0;
		*(double*)((byte*)self + 32) = 0.0;
		*(double*)((byte*)self + 40) = 0.0;
		*(double*)((byte*)self + 48) = 0.0;
		*(double*)((byte*)self + 56) = 0.0;
		*(double*)((byte*)self + 64) = 0.0;
		return self;
	}

	internal unsafe static S_PeakLocateParameters* InitPeakLocateParameters(S_PeakLocateParameters* self)
	{
		*(int*)self = 2;
		*(double*)((byte*)self + 8) = 0.4;
		return self;
	}

	/// <summary>
	/// Always releases the element buffer. The object's own memory is freed only when bit 0 of
	/// flags is set.
	/// </summary>
	internal unsafe static void* DeletingDestructor(pt* self, uint flags)
	{
		VectorTidy(self);
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Sets up the six sub-blocks at their fixed offsets. The double at 208 is written after all of
	/// the init calls, so it holds 20.0 whatever they wrote.
	/// </summary>
	internal unsafe static ps* Construct(ps* self)
	{
		InitBaselineParameters((S_BaselineParameters*)self);
		InitPeakFilterParameters((S_PeakFilterParameters*)((byte*)self + 40));
		InitPeakLocateParameters((S_PeakLocateParameters*)((byte*)self + 160));
		InitSpectrumParameters((S_SpectrumParameters*)((byte*)self + 176));
		InitSpecInfo((S_SpecInfo*)((byte*)self + 216));
		InitStatInfo((S_StatInfo*)((byte*)self + 256));
		*(double*)((byte*)self + 208) = 20.0;
		return self;
	}

	internal unsafe static void Destruct(pt* self)
	{
		VectorTidy(self);
	}

	/// <summary>
	/// Word 0 of the container is the first-element pointer and word 4 the end pointer. Adopt
	/// attaches the iterator to the container.
	/// </summary>
	internal unsafe static pu* VectorBegin(pt* self, pu* result)
	{
		*(S_PeakInfo**)result = *(S_PeakInfo**)self;
		Adopt((_Iterator_base0*)result, self);
		return result;
	}

	internal unsafe static pu* VectorEnd(pt* self, pu* result)
	{
		*(S_PeakInfo**)result = *(S_PeakInfo**)((byte*)self + 4);
		Adopt((_Iterator_base0*)result, self);
		return result;
	}

	/// <summary>
	/// Element count is the byte distance between the end and begin words divided by 80, the
	/// element stride also used by both increments. For example, an end 160 bytes past begin gives
	/// 2.
	/// </summary>
	internal unsafe static uint VectorSize(pt* self)
	{
		return (uint)((*(int*)((byte*)self + 4) - *(int*)self) / 80);
	}

	internal unsafe static S_PeakInfo* IteratorTarget(pu* self)
	{
		return *(S_PeakInfo**)self;
	}

	internal unsafe static S_PeakInfo* IteratorValue(pu* self)
	{
		return *(S_PeakInfo**)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsDiffer(pv* self, pv* _Right)
	{
		return *(int*)self != *(int*)_Right;
	}

	/// <summary>
	/// Does nothing when the begin word is already zero. Otherwise it orphans the iterators, frees
	/// the buffer and zeroes all three words, leaving the same state that Construct creates.
	/// </summary>
	internal unsafe static void VectorTidy(pt* self)
	{
		if (*(int*)self != 0)
		{
			_Orphan_all((_Container_base0*)self);
			delete(*(void**)self);
			*(int*)self = 0;
			*(int*)((byte*)self + 4) = 0;
			*(int*)((byte*)self + 8) = 0;
		}
	}

	internal unsafe static pu* InitIterator(pu* self, S_PeakInfo* _Parg, _Container_base0* _Pvector)
	{
		*(S_PeakInfo**)self = _Parg;
		Adopt((_Iterator_base0*)self, _Pvector);
		return self;
	}

	/// <summary>
	/// Moves the 32-bit pointer word forward by one 80-byte element.
	/// </summary>
	internal unsafe static pu* IteratorIncrement(pu* self)
	{
		*(int*)self = *(int*)self + 80;
		return self;
	}

	internal unsafe static S_PeakInfo* ConstIteratorTarget(pv* self)
	{
		return *(S_PeakInfo**)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsEqual(pv* self, pv* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	internal unsafe static S_PeakInfo* PeakInfoAddress(S_PeakInfo* _Val)
	{
		return _Val;
	}

	internal unsafe static void VectorOrphanRange(pt* self, S_PeakInfo* _First, S_PeakInfo* _Last)
	{
	}

	internal unsafe static py* VectorAllocator(px* self, py* result)
	{
		return result;
	}

	internal unsafe static void DeallocatePeakInfos(py* self, S_PeakInfo* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal unsafe static pv* InitConstIterator(pv* self, S_PeakInfo* _Parg, _Container_base0* _Pvector)
	{
		*(S_PeakInfo**)self = _Parg;
		Adopt((_Iterator_base0*)self, _Pvector);
		return self;
	}

	internal unsafe static pv* ConstIteratorIncrement(pv* self)
	{
		*(int*)self = *(int*)self + 80;
		return self;
	}

	internal unsafe static void CheckIteratorCompatibility(pv* self, pv* other)
	{
	}

	internal unsafe static void DeallocateRebindPeakInfos(qb* self, S_PeakInfo* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal unsafe static py* ReturnPeakInfoAllocator(py* self)
	{
		return self;
	}

	internal unsafe static qb* ReturnRebindAllocator(qb* self)
	{
		return self;
	}

	internal unsafe static S_PeakInfo* PeakInfoValue(S_PeakInfo* _Val)
	{
		return _Val;
	}

	internal unsafe static void DestroyPeakInfos(S_PeakInfo* _First, S_PeakInfo* _Last, py* _Al)
	{
	}

	internal unsafe static pt* Construct(pt* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Moves the end pointer back to begin but keeps the buffer allocated, whereas VectorTidy frees
	/// it.
	/// </summary>
	internal unsafe static void VectorClear(pt* self)
	{
		_Orphan_all((_Container_base0*)self);
		*(int*)((byte*)self + 4) = *(int*)self;
	}

	/// <summary>
	/// Zeroes the three words and ignores the allocator argument.
	/// </summary>
	internal unsafe static px* Construct(px* self, qb* allocator)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}

	internal unsafe static qc* Construct(qc* self)
	{
		*(int*)self = 0;
		*(int*)((byte*)self + 4) = 0;
		*(int*)((byte*)self + 8) = 0;
		return self;
	}
}
