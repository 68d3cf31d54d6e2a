using System;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    // **************************************************************
    public class WtcCalStepTraditional : WtcCalStep, IDisposable
    {

        /// <summary>
        /// Both step classes build a switch named TofCalibration, so one configured level turns
        /// tracing on or off for both.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("TofCalibration", "");

        // ***********************************************************
        private void ReleaseManagedResources()
        {
        } // end ReleaseManagedResources() 

        // ***********************************************************
        private void ReleaseUnmanagedResources()
        {
        } // end ReleaseUnmanagedResources() 

        // ----------------------------------------------
        private double m_A;
        public double A()
        {
            // The finally block writes the finish trace even when the body exits early, so start
            // and finish lines stay paired.
            try
            {
                // Tm.Start and Tm.Finish are written only when the switch is at Verbose level; at
                // any lower level each access is just a field read or write.
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                return m_A;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end A() 
        /// <summary>
        /// Any double is stored as given; the setter does no range or NaN check.
        /// </summary>
        public void A(double value)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                m_A = value;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end A(double value) 

        // ----------------------------------------------
        private double m_To;
        public double To()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                return m_To;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end To() 
        /// <summary>
        /// Stored as given with no check, like A.
        /// </summary>
        public void To(double value)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
                m_To = value;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
            }
        } // end To(double value) 

        // ***********************************************************************
        // Dispose() calls Dispose(true)
        // 
        protected virtual void Dispose(bool disposing)
        {
            // Both cleanup methods in this class are empty, so either branch leaves the stored A
            // and To values unchanged.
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
