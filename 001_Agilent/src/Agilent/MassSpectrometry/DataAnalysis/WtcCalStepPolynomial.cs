/*
 * Holds the settings and fitted values of one polynomial calibration step: a lower and upper time
 * bound, a term limit, a set of power flags, a coefficient array and a weighting mode chosen from
 * the enum below. Each value is read and written through a pair of same-named methods: the
 * no-argument form returns the field and the one-argument form replaces it, with no checks between
 * them. Every accessor brackets its work with two verbose trace lines under a switch shared by all
 * instances. Disposing drops the coefficient array reference, so Coefficients() returns null
 * afterwards while the scalar settings remain.
 */
using System;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    // **************************************************************
    public enum WtcCalWtEnum
    {
        /// <summary>
        /// Only the first member is given a value; the rest count up implicitly, with Wtc_Mass as 1
        /// and Wtc_TimeSqInv as 6, so inserting or reordering members renumbers every member after
        /// it.
        /// </summary>
        Wtc_NoWeighting = 0,  // no weighting
        Wtc_Mass,
        Wtc_MassInv,
        Wtc_MassSqInv,
        Wtc_Time,
        Wtc_TimeInv,
        Wtc_TimeSqInv
    }; // end enum

    public class WtcCalStepPolynomial : WtcCalStep, IDisposable
    {
        /// <summary>
        /// Range bounds are stored as given; nothing here checks that m_tMin is below m_tMax.
        /// </summary>
        private double m_tMin;
        private double m_tMax;
        private long m_powerFlags;
        private int m_maxTerms;
        /// <summary>
        /// Held by reference: the array passed to Coefficients(double[]) is kept as is, and the
        /// getter hands back that same array, so changes made through any holder show up in this
        /// instance.
        /// </summary>
        private double[] m_coefficients;
        private WtcCalWtEnum m_weighting;

        /// <summary>
        /// Static, so one switch serves every instance; TraceVerbose is true only when the switch
        /// named TofCalibration is set to the verbose level, and otherwise the trace calls below
        /// write nothing.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("TofCalibration", "");

        // ***********************************************************
        private void ReleaseManagedResources()
        {
            // Setting the reference to null is the only cleanup; the scalar fields keep their
            // values.
            m_coefficients = null;
        } // end ReleaseManagedResources() 

        // ***********************************************************
        private void ReleaseUnmanagedResources()
        {
            m_coefficients = null;
        } // end ReleaseUnmanagedResources() 

        // ----------------------------------------------
        public double TMin()
        {
            // The finally block runs after the return value is read but before the method returns,
            // so the second trace line is written on every exit, including one caused by an
            // exception.
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                return m_tMin;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end TMin() 
        /// <summary>
        /// Any double is accepted, including values above TMax() or NaN.
        /// </summary>
        public void TMin(double value)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                m_tMin = value;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end TMin(double value) 

        // ----------------------------------------------
        public double TMax()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                return m_tMax;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end TMax() 
        public void TMax(double value)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                m_tMax = value;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end TMax(double value) 

        // ----------------------------------------------
        public int MaxTerms()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                return m_maxTerms;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end MaxTerms() 
        /// <summary>
        /// Stored without a range check; zero or negative counts are kept as given.
        /// </summary>
        public void MaxTerms(int value)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                m_maxTerms = value;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end MaxTerms(int value) 

        // ----------------------------------------------
        public long PowerFlags()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                return m_powerFlags;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end PowerFlags() 
        /// <summary>
        /// The full 64-bit value is stored unchanged; no bits are masked or checked against
        /// MaxTerms().
        /// </summary>
        public void PowerFlags(long value)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                m_powerFlags = value;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end PowerFlags(long value) 

        // ----------------------------------------------
        public WtcCalWtEnum Weighting()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                return m_weighting;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end Weighting() 
        public void Weighting(WtcCalWtEnum value)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                m_weighting = value;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end Weighting(WtcCalWtEnum value) 

        // ----------------------------------------------
        public double[] Coefficients()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                return m_coefficients;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end Coefficients() 
        /// <summary>
        /// Null is accepted and stored, after which Coefficients() returns null.
        /// </summary>
        public void Coefficients(double[] value)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                m_coefficients = value;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end Coefficients(double[] value) 

        // ***********************************************************************
        // Dispose() calls Dispose(true)
        // 
        protected virtual void Dispose(bool disposing)
        {
            // Both branches end up nulling m_coefficients, so the result is the same whether
            // disposing is true or false, and calling it again just repeats that step.
            if (disposing)
            {
                // Release disposable objects used by this instance here.

                ReleaseManagedResources();
            }
            else
            {
                // Release unmanaged resources. If disposing is false, 
                // only the following code is executed.

                ReleaseUnmanagedResources();
            }
        } // end Dispose( bool disposing ) 

        // ***********************************************************************
        // Releases resources when Dispose() is invoked
        // 
        public void Dispose()
        {
            // Call the protected method with true
            // to indicate that both managed and native resources
            // should be disposed.
            //
            Dispose(true);

            // Call GC.SuppressFinalize to indicate to the garbage collector
            // that this instance has been manually released and that
            // its Finalize method does not need to be called.
            //
            System.GC.SuppressFinalize(this);
        } // end Dispose() 
    } // end class 
} // end namespace
