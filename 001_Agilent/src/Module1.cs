/*
 * Numeric helpers over raw int or double sample arrays: FastBaseline finds the minimum, maximum
 * and first index of the maximum, FastBaselineIfRamp does the same after a rise/fall shape test,
 * EstimateNoise derives a baseline and noise level from windows near a given baseline, and
 * ScaleNoise damps noise for high baselines. Every helper reads caller-owned memory through
 * pointers and reports through output pointers. None of them keeps state between calls.
 * EstimateNoise reads *baseline and *numPoints as inputs before overwriting them, so those must be
 * set first. The remaining members read or write fields of native structures at fixed byte
 * offsets, or declare native entry points.
 */
#pragma warning disable 436

using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using std;

internal partial class Module1
    {
        /// <summary>
        /// FixedAddressValueType keeps each of these static fields at a single address for the life
        /// of the app domain, so unmanaged code can keep pointers to them.
        /// </summary>
        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static int abb;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static e.Progress.State abe;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static bool abg;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static e.Progress.State abj;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static int abl;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static e.Progress.State abo;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static e.Progress.State abr;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static unsafe void* acl;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static int acm;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static uint __exit_list_size_app_domain;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static unsafe delegate*<void>* __onexitbegin_app_domain;

        [System.Runtime.CompilerServices.FixedAddressValueType]
        internal static unsafe delegate*<void>* __onexitend_app_domain;

        /// <summary>
        /// EncodePointer and DecodePointer are a Win32 pair: a value stored through EncodePointer
        /// must pass through DecodePointer before it is used as an address.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint="DecodePointer"), SuppressUnmanagedCodeSecurity, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
        public static unsafe extern void* DecodePointer(void* Ptr);

        [DllImport("KERNEL32.dll", EntryPoint="EncodePointer"), SecurityCritical, SuppressUnmanagedCodeSecurity, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        public static unsafe extern void* EncodePointer(void* Ptr);

        [SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern int __CxxQueryExceptionSize();

        [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
        internal static extern unsafe int __CxxDetectRethrow(void* p0);

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
        internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

        [SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

        [SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

        [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe void _Orphan_all(_Container_base0* p0);

        [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention=CallingConvention.ThisCall, SetLastError=true, EntryPoint=""), MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe _Container_base12* dvp(_Container_base12* p0);

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
        internal static extern unsafe void dvq(_Container_base12* p0);

        [DllImport("", CallingConvention=CallingConvention.ThisCall, SetLastError=true, EntryPoint=""), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void _Orphan_all(_Container_base12* p0);

        [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

        [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern double _hypot(double p0, double p1);

        [SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe void dvs(void* p0);

        [SuppressUnmanagedCodeSecurity, DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint=""), MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe void* dvt(uint p0);

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint="")]
        internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
        internal static extern unsafe void dvu(sbyte* p0);

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint="")]
        internal static extern void _Xbad_alloc();

        [SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe void dvw(_Container_base0* p0, _Container_base0* p1);

        [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe void dvx(_Container_base12* p0, _Container_base12* p1);

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint="")]
        internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

        [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
        internal static extern unsafe int* _errno();

        [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint=""), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern int _isnan(double p0);

        [SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged)]
        internal static extern unsafe void* malloc(uint p0);

        [DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint=""), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void free(void* p0);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
        internal static extern unsafe void* _getFiberPtrId();

        [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
        internal static extern void _amsg_exit(int p0);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
        internal static extern void __security_init_cookie();

        [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
        internal static extern void Sleep(uint p0);

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint="")]
        internal static extern void _cexit();

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
        internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

        [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged), DllImport("", CallingConvention=CallingConvention.Cdecl, SetLastError=true, EntryPoint="")]
        internal static extern void terminate();
        /// <summary>
        /// Leaves noise unchanged when the baseline is at most 10 and otherwise multiplies it by
        /// 100/(bline+100). Example: bline 100 gives scale 0.5, so noise 8 becomes 4. bline 10
        /// keeps 8, but bline 11 gives about 7.21 (scale 100/111), a step down just past the
        /// threshold.
        /// </summary>
        internal static double ScaleNoise(double noise, double bline)
        {
            double scale = 1.0;
            if (bline > 10.0)
            {
                scale = 100.0 / (bline + 100.0);
            }
            return (scale * noise);
        }

        /// <summary>
        /// Finds the minimum and maximum of data[0..numPoints) in one pass and reports the minimum
        /// as both bline and minY. Every output is zeroed first, so numPoints &lt;= 0 leaves zeros
        /// and returns 1, and success returns 0. data must hold numPoints readable ints.
        /// </summary>
        internal static unsafe int FastBaseline(int* data, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
        {
            *bline = 0.0;
            *minY = 0.0;
            *maxY = 0.0;
            *idxAtMaxY = 0;
            if (numPoints <= 0)
            {
                return 1;
            }
            int minVal = data[0];
            int maxVal = minVal;
            int index = 0;
            // data[0] seeds both extremes, so one side per step (else if) is enough. The strict >
            // keeps the first occurrence of the maximum: for {5, 3, 9, 9, 2} the results are min
            // 2, max 9 and index 2, and if data[0] is the maximum the index stays 0.
            for (int i = 1; i < numPoints; i++)
            {
                int value = data[i];
                if (value < minVal)
                {
                    minVal = value;
                }
                else if (value > maxVal)
                {
                    maxVal = value;
                    index = i;
                }
            }
            double minAsDouble = minVal;
            *bline = minAsDouble;
            *minY = minAsDouble;
            *maxY = maxVal;
            *idxAtMaxY = index;
            return 0;
        }

        /// <summary>
        /// Same one-pass minimum and maximum as the int overload, with the same zeroed outputs and
        /// 1/0 return codes. A NaN after data[0] fails both comparisons and is passed over. A NaN
        /// at data[0] seeds both extremes, and no later comparison changes them.
        /// </summary>
        internal static unsafe int FastBaseline(double* data, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
        {
            *bline = 0.0;
            *minY = 0.0;
            *maxY = 0.0;
            *idxAtMaxY = 0;
            if (numPoints <= 0)
            {
                return 1;
            }
            double minVal = data[0];
            double maxVal = minVal;
            int index = 0;
            for (int i = 1; i < numPoints; i++)
            {
                double value = data[i];
                if (value < minVal)
                {
                    minVal = value;
                }
                else if (value > maxVal)
                {
                    maxVal = value;
                    index = i;
                }
            }
            *bline = minVal;
            *minY = minVal;
            *maxY = maxVal;
            *idxAtMaxY = index;
            return 0;
        }

        /// <summary>
        /// Trims leading and trailing zeros, cuts the rest into windows of noiseWindow samples, and
        /// keeps each window whose mean lies within tol of the incoming *baseline. The kept samples
        /// give the new *baseline (their mean), *noise (3 times their standard deviation) and
        /// *numPoints (how many samples were kept).
        /// </summary>
        internal static unsafe int EstimateNoise(int* yArray, int* numPoints, int numZeroes, int noiseWindow, double initTol, double* baseline, double* noise)
        {
            // Return code: 1 for empty or null input, 0 for a normal estimate, and 2 when
            // acceptance needed a widened tolerance (see the doubling check).
            int status = 0;
            *noise = 0.0;
            // On this error only *noise is cleared; *baseline and *numPoints keep the caller's
            // values.
            if ((*numPoints <= 0) || (yArray == null))
            {
                return 1;
            }
            // Zero runs of up to numZeroes samples are treated as data. The floor of 2 means a
            // single zero or a pair of zeros is always kept.
            if (numZeroes < 2)
            {
                numZeroes = 2;
            }
            int first = 0;
            while (first < *numPoints && yArray[first] == 0)
            {
                first++;
            }
            int last = *numPoints - 1;
            while (last >= first && yArray[last] == 0)
            {
                last--;
            }
            // first >= last means there is no non-zero sample or only one, e.g. {0, 7, 0} gives
            // first = last = 1. All outputs are then cleared and 0 is returned, not the error
            // code.
            if (first >= last)
            {
                *numPoints = 0;
                *baseline = 0.0;
                *noise = 0.0;
                return 0;
            }
            int count = 0;
            double sum = 0.0;
            double sumSq = 0.0;
            double tol = initTol;
            // Each pass scans the whole trimmed range at the current tolerance. If no window was
            // accepted, tol doubles and the scan repeats, widening the band to 1, 2, 4, 8 and more
            // times initTol until some window fits.
            while (count == 0)
            {
                int window = noiseWindow;
                // threshold and expected are sums over a window: a window is kept when |sum -
                // window*baseline| < tol*window, i.e. its mean is within tol of *baseline.
                // Example: noiseWindow 4, baseline 10 and tol 1 give expected 40 and threshold 4,
                // so {9, 10, 11, 10} (sum 40) is kept and {12, 13, 12, 13} (sum 50) is dropped.
                double threshold = tol * noiseWindow;
                // *baseline is read on every pass but written only after the loop, so all passes
                // compare against the caller's estimate.
                double expected = window * *baseline;
                int zeroEnd = first;
                int inWindow = 0;
                double windowSum = 0.0;
                double windowSumSq = 0.0;
                for (int i = first; i <= last; i++)
                {
                    // The zeroEnd <= i test measures each zero run only once, at its first zero.
                    // Later zeros of a short run fall below zeroEnd and are read as ordinary
                    // samples.
                    if (yArray[i] == 0 && zeroEnd <= i)
                    {
                        zeroEnd = i + 1;
                        while (zeroEnd <= last && yArray[zeroEnd] == 0)
                        {
                            zeroEnd++;
                        }
                        // zeroRun counts the zeros from i up to zeroEnd. With numZeroes 2, a pair
                        // of zeros at 5..6 stays in the data, while three zeros at 5..7 are cut
                        // down to their last one.
                        int zeroRun = zeroEnd - i;
                        if (zeroRun > numZeroes)
                        {
                            // A run longer than numZeroes is jumped: with i = zeroEnd - 1 the
                            // current sample is the run's last zero, and the loop's increment
                            // then lands past the run. Example: zeros at 10..14 give zeroEnd 15;
                            // sample 14 is read here and sample 15 next, so only one zero of the
                            // run enters the windows.
                            i = zeroEnd - 1;
                        }
                    }
                    double value = yArray[i];
                    windowSum += value;
                    windowSumSq += value * value;
                    inWindow++;
                    // At the last sample the window is shrunk to the samples gathered so far, and
                    // threshold and expected are rescaled, so a trailing partial window is judged
                    // by the same per-sample rule. Example: 10 samples with noiseWindow 4 give
                    // windows of 4, 4 and 2.
                    if (i >= last)
                    {
                        window = inWindow;
                        threshold = tol * window;
                        expected = window * *baseline;
                    }
                    if (inWindow >= window)
                    {
                        if (Math.Abs(windowSum - expected) < threshold)
                        {
                            // Only accepted windows feed count, sum and sumSq; the samples of a
                            // rejected window are dropped.
                            count += window;
                            sum += windowSum;
                            sumSq += windowSumSq;
                        }
                        inWindow = 0;
                        windowSum = 0.0;
                        windowSumSq = 0.0;
                    }
                }
                // tol also doubles after a successful pass, which is harmless because the loop
                // then ends.
                tol *= 2.0;
                // Pass k uses 2^(k-1)*initTol, so for positive initTol status becomes 2 when the
                // accepting pass is the 11th or later, i.e. it needed at least 1024*initTol. The
                // estimate is still returned.
                if (tol > (1024.0 * initTol))
                {
                    status = 2;
                }
            }
            // count is positive here because the loop exits only then. Example: kept samples {9,
            // 10, 11, 10} give mean 10 and variance 402/4 - 100 = 0.5, so noise is 3*sqrt(0.5),
            // about 2.12.
            double mean = sum / count;
            // Variance as E[y^2] - mean^2; rounding can make it slightly negative, and then the
            // variance is reset to 0.
            double variance = (sumSq / count) - (mean * mean);
            if (variance < 0.0)
            {
                variance = 0.0;
            }
            *noise = 3.0 * Math.Sqrt(variance);
            *numPoints = count;
            *baseline = mean;
            return status;
        }


        /// <summary>
        /// Same windowed estimate as the int overload on doubles, except that it never reports
        /// status 2: any completed estimate returns 0 however far tol was doubled. Zero tests are
        /// exact comparisons with 0.0, so tiny non-zero values count as data.
        /// </summary>
        internal static unsafe int EstimateNoise(double* yArray, int* numPoints, int numZeroes, int noiseWindow, double initTol, double* baseline, double* noise)
        {
            *noise = 0.0;
            if ((*numPoints <= 0) || (yArray == null))
            {
                return 1;
            }
            if (numZeroes < 2)
            {
                numZeroes = 2;
            }
            int first = 0;
            while (first < *numPoints && yArray[first] == 0.0)
            {
                first++;
            }
            int last = *numPoints - 1;
            while (last >= first && yArray[last] == 0.0)
            {
                last--;
            }
            if (first >= last)
            {
                *numPoints = 0;
                *baseline = 0.0;
                *noise = 0.0;
                return 0;
            }
            int count = 0;
            double sum = 0.0;
            double sumSq = 0.0;
            double tol = initTol;
            while (count == 0)
            {
                int window = noiseWindow;
                double threshold = tol * noiseWindow;
                double expected = window * *baseline;
                int zeroEnd = first;
                int inWindow = 0;
                double windowSum = 0.0;
                double windowSumSq = 0.0;
                for (int i = first; i <= last; i++)
                {
                    if (yArray[i] == 0.0 && zeroEnd <= i)
                    {
                        zeroEnd = i + 1;
                        while (zeroEnd <= last && yArray[zeroEnd] == 0.0)
                        {
                            zeroEnd++;
                        }
                        int zeroRun = zeroEnd - i;
                        if (zeroRun > numZeroes)
                        {
                            i = zeroEnd - 1;
                        }
                    }
                    double value = yArray[i];
                    windowSum += value;
                    windowSumSq += value * value;
                    inWindow++;
                    if (i >= last)
                    {
                        window = inWindow;
                        threshold = tol * window;
                        expected = window * *baseline;
                    }
                    if (inWindow >= window)
                    {
                        if (Math.Abs(windowSum - expected) < threshold)
                        {
                            count += window;
                            sum += windowSum;
                            sumSq += windowSumSq;
                        }
                        inWindow = 0;
                        windowSum = 0.0;
                        windowSumSq = 0.0;
                    }
                }
                tol *= 2.0;
            }
            double mean = sum / count;
            double variance = (sumSq / count) - (mean * mean);
            if (variance < 0.0)
            {
                variance = 0.0;
            }
            *noise = 3.0 * Math.Sqrt(variance);
            *numPoints = count;
            *baseline = mean;
            return 0;
        }
        /// <summary>
        /// Like FastBaseline, but over the span from the first to the last non-zero sample, and
        /// only if the trace passes a ramp test. Returns false with all outputs still zero for an
        /// empty, all-zero or rejected trace, and true otherwise.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool FastBaselineIfRamp(int* data, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
        {
            *bline = 0.0;
            *minY = 0.0;
            *maxY = 0.0;
            *idxAtMaxY = 0;
            // Negative numPoints also ends in false, at the index check below, because the zero
            // scan never starts.
            if (numPoints == 0)
            {
                return false;
            }
            int index = 0;
            while (index < numPoints && data[index] == 0) index++;
            if (index >= numPoints)
                return false;
            int last = numPoints - 1;
            while (last > index && data[last] == 0) last--;
            int minVal = data[index];
            int maxVal = minVal;
            // maxIndex is the absolute array index and starts at the first non-zero sample, past
            // any leading zeros.
            int maxIndex = index;
            int riseCount = 0;
            int fallCount = 0;
            // While checkRamp is set, riseCount counts rises since the start or since the first
            // fall, and fallCount counts falls. More than 150 rises ends the test with success, a
            // second fall passes only if at least 150 rises followed the first fall, and a flat
            // positive step after a fall rejects the trace. A range that ends while still testing
            // is accepted, so {1, 2, 3} returns true.
            bool checkRamp = true;
            index++;

            while (index <= last)
            {
                if (checkRamp)
                {
                    if (data[index] > data[index - 1])
                    {
                        riseCount++;
                        if (riseCount > 150)
                            checkRamp = false;
                    }
                    else if (data[index] < data[index - 1])
                    {
                        fallCount++;
                        // Example: 50 rises, a fall, 150 rises, a fall leaves riseCount at 150,
                        // which is not below 150, so testing ends and the trace is kept. With 149
                        // rises after the first fall, false is returned.
                        if (fallCount > 1)
                        {
                            if (riseCount < 150)
                                return false;
                            checkRamp = false;
                        }
                        else
                            riseCount = 0;
                    }
                    else if (fallCount > 0 && data[index] > 0)
                        return false;
                }
                // Min/max tracking covers every sample in the trimmed range whether or not the
                // ramp test is still running, and keeps the first index of the maximum as in
                // FastBaseline.
                if (data[index] < minVal)
                    minVal = data[index];
                else if (data[index] > maxVal)
                {
                    maxVal = data[index];
                    maxIndex = index;
                }
                index++;
            }

            *bline = minVal;
            *minY = minVal;
            *maxY = maxVal;
            *idxAtMaxY = maxIndex;
            return true;
        }

        /// <summary>
        /// Same zero trimming, ramp test and min/max tracking as the int overload, on doubles. Zero
        /// tests are exact comparisons against 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool FastBaselineIfRamp(double* data, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
        {
            *bline = 0.0;
            *minY = 0.0;
            *maxY = 0.0;
            *idxAtMaxY = 0;

            if (numPoints == 0)
            {
                return false;
            }

            int index = 0;
            while (index < numPoints && data[index] == 0) index++;
            if (index >= numPoints)
                return false;

            int last = numPoints - 1;
            while (last > index && data[last] == 0) last--;

            double minVal = data[index];
            double maxVal = minVal;
            int maxIndex = index;
            int riseCount = 0;
            int fallCount = 0;
            bool checkRamp = true;
            index++;

            while (index <= last)
            {
                if (checkRamp)
                {
                    if (data[index] > data[index - 1])
                    {
                        riseCount++;
                        if (riseCount > 150) checkRamp = false;
                    }
                    else if (data[index] < data[index - 1])
                    {
                        fallCount++;
                        if (fallCount > 1)
                        {
                            if (riseCount < 150) return false;
                            checkRamp = false;
                        }
                        else
                        {
                            riseCount = 0;
                        }
                    }
                    else
                    {
                        if (fallCount > 0 && data[index] > 0)
                            return false;
                    }
                }
                if (data[index] < minVal)
                    minVal = data[index];
                else if (data[index] > maxVal)
                {
                    maxVal = data[index];
                    maxIndex = index;
                }
                index++;
            }

            *bline = minVal;
            *minY = minVal;
            *maxY = maxVal;
            *idxAtMaxY = maxIndex;
            return true;
        }


        /// <summary>
        /// Forwards to _hypot, the length of the vector (x, y); for example (3, 4) gives 5.
        /// </summary>
        internal static double hypot(double x, double y)
        {
            return _hypot(x, y);
        }

        /// <summary>
        /// Assignment for exception_ptr: __ExceptionPtrCopy copies _Rhs into self, and self is
        /// returned so assignments can chain.
        /// </summary>
        [SpecialName]
        internal static unsafe exception_ptr* op_assign(exception_ptr* self, exception_ptr* _Rhs)
        {
            Module1.__ExceptionPtrCopy(self, _Rhs);
            return self;
        }

        /// <summary>
        /// Placement form: nothing is allocated and size is ignored. The caller's buffer _Where is
        /// returned so an object can be built in place.
        /// </summary>
        internal static unsafe void* @new(uint size, void* _Where)
        {
            return _Where;
        }

        /// <summary>
        /// Matching no-op for the placement form; the buffer stays with whoever supplied it.
        /// </summary>
        internal static unsafe void delete(void* ptr, void* place)
        {
        }

        /// <summary>
        /// Zeroes the first two 32-bit words of the object in place and returns it; no memory is
        /// allocated.
        /// </summary>
        internal static unsafe _Container_proxy* Construct(_Container_proxy* self)
        {
            *(int*)self = 0;
            *(int*)((byte*)self + 4) = 0;
            return self;
        }

        /// <summary>
        /// Same in-place zeroing of two 32-bit words as the proxy constructor above.
        /// </summary>
        internal static unsafe _Iterator_base12* Construct(_Iterator_base12* self)
        {
            *(int*)self = 0;
            *(int*)((byte*)self + 4) = 0;
            return self;
        }

        internal static unsafe void acs(_Iterator_base12* self)
        {
        }

        /// <summary>
        /// Copies the parent's first 32-bit word into the iterator's first word. A null _Parent
        /// leaves the iterator as it was.
        /// </summary>
        internal static unsafe void Adopt(_Iterator_base12* self, _Container_base12* _Parent)
        {
            if (_Parent != null)
            {
                *(int*)self = *(int*)_Parent;
            }
        }

        /// <summary>
        /// Returns self unchanged and never reads other.
        /// </summary>
        [SpecialName]
        internal static unsafe bq* acv(bq* self, bq* other)
        {
            return self;
        }

        /// <summary>
        /// The size is the 32-bit value at byte offset 8 of the cluster.
        /// </summary>
        internal static unsafe int GetClusterSize(IsotopeGrouper.IsotopeCluster* self)
        {
            return *(int*)((byte*)self + 8);
        }

        /// <summary>
        /// The word at offset 12 is cleared before ada runs. Destruct later passes that same word
        /// to dvs, so both methods must use the same offset.
        /// </summary>
        [SpecialName]
        internal static unsafe IsotopeGrouper.IsotopeCluster* Construct(IsotopeGrouper.IsotopeCluster* self, IsotopeGrouper.IsotopeCluster* cluster)
        {
            *(int*)((byte*)self + 12) = 0;
            Module1.ada(self, cluster);
            return self;
        }

        /// <summary>
        /// Treats the 32-bit value at offset 12 as an address and passes it to dvs. After Construct
        /// it is 0 unless ada stored something there.
        /// </summary>
        internal static unsafe void Destruct(IsotopeGrouper.IsotopeCluster* self)
        {
            Module1.dvs((void*)*(int*)((byte*)self + 12));
        }

        /// <summary>
        /// Sets the byte at offset 36 to 1; no member of this class clears it again.
        /// </summary>
        internal static unsafe void adb(IsotopeGrouper* self)
        {
            *(sbyte*)((byte*)self + 36) = 1;
        }

        internal static unsafe void adc(bs* self)
        {
        }

        internal static unsafe void adg(bu* self)
        {
        }

        /// <summary>
        /// Reinterprets self as bu* and returns aeg's result; ado below does exactly the same.
        /// </summary>
        internal static unsafe IsotopeGrouper.IsotopeCluster* adn(bs* self)
        {
            return aeg((bu*)self);
        }

        internal static unsafe IsotopeGrouper.IsotopeCluster* ado(bs* self)
        {
            return aeg((bu*)self);
        }

        /// <summary>
        /// Two iterators differ exactly when their 32-bit words at offset 8 differ; no other field
        /// is compared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool IteratorsDiffer(bu* self, bu* _Right)
        {
            return *(int*)((byte*)self + 8) != *(int*)((byte*)_Right + 8);
        }

        internal static unsafe void ads(cf* self)
        {
            Module1.aej(self);
        }

        /// <summary>
        /// Reads the array start from the first 32-bit word and steps 24 bytes per element, so _Pos
        /// 3 lands 72 bytes in. _Pos is not checked against any size, so callers must keep it in
        /// range.
        /// </summary>
        internal static unsafe IsotopeGrouper.Peak* At(cf* self, uint _Pos)
        {
            return (IsotopeGrouper.Peak*)((byte*)*(int*)self + (_Pos * 24));
        }

        /// <summary>
        /// Zeroes the three 32-bit words at offsets 0, 4 and 8. With the first two equal,
        /// VectorSize then reports 0.
        /// </summary>
        internal static unsafe cg* Construct(cg* self)
        {
            *(int*)self = 0;
            *(int*)((byte*)self + 4) = 0;
            *(int*)((byte*)self + 8) = 0;
            return self;
        }

        internal static unsafe void adv(cg* self)
        {
            Module1.aen(self);
        }

        /// <summary>
        /// The count is the byte distance from the word at offset 0 to the word at offset 4,
        /// divided by 4 (the 4-byte stride used by At). Example: start 400 and end 416 give 4
        /// elements.
        /// </summary>
        internal static unsafe uint VectorSize(cg* self)
        {
            return (uint)((*(int*)((byte*)self + 4) - *(int*)self) >> 2);
        }

        /// <summary>
        /// Uses the same 4-byte stride as VectorSize, so _Pos 2 reads 8 bytes past the start. No
        /// range check is made.
        /// </summary>
        internal static unsafe IsotopeGrouper.Peak** At(cg* self, uint _Pos)
        {
            return (IsotopeGrouper.Peak**)((byte*)*(int*)self + (_Pos * 4));
        }

        internal static unsafe ck* ady(ck* self)
        {
            return self;
        }

        internal static unsafe cm* aeb(cm* self)
        {
            return self;
        }

        /// <summary>
        /// Returns result untouched; self is never read.
        /// </summary>
        internal static unsafe co* aee(cn* self, co* result)
        {
            return result;
        }
    }
