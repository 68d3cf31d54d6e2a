/*
 * Wraps one natively allocated TofCalibration object in a managed class whose calls run in a new
 * synchronization context, because it derives from ContextBoundObject and its Synchronization
 * attribute is set to RequiresNew. Each constructor reserves raw memory through Module1.@new, then
 * builds the native object in place, either empty or as a copy of another instance's native
 * object. The resulting pointer is kept in m_tc. Disposal destroys and frees that object, then
 * resets the pointer to null, so m_tc is the only state shared between construction and cleanup.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.EnterpriseServices;


namespace Agilent.MassSpectrometry.DataAnalysis
{
      /// <summary>
      /// WTC proxy class.
      /// </summary>
      [Synchronization(SynchronizationOption.RequiresNew)]
      public class WtcCalibration :  ContextBoundObject, IDisposable
      {
            /// <summary>
            /// Shared by all instances. Entry to and exit from the constructors are written to the
            /// trace only when this switch is at verbose level.
            /// </summary>
            static TraceSwitch ts = new TraceSwitch("TofCalibration","");
            
            /// <summary>
            ///  Copy constructor
            /// </summary>
            /// <param name="source">calibration object to copy</param>
            public WtcCalibration(WtcCalibration source) 
            {               
                  Trace.WriteLineIf (ts.TraceVerbose , Tm.Start);
                  unsafe
                  {
                        // Starts as null so that, if allocation returns null, the instance holds
                        // no native object rather than an uninitialised pointer.
                        m_tc = (TofCalibration *)0;
                        TofCalibration *ptr = (TofCalibration *)Module1.@new( (uint)sizeof( TofCalibration) );
                        try
                        {
                              if( ptr != (TofCalibration *)0)
                              {
                                    // Construct builds the copy in the raw block. A null source
                                    // throws here, inside the try, so the block is still released.
                                    m_tc = Module1.Construct( ptr , source.m_tc);
                              }
                        }
                        catch
                        {
                              if( ptr != (TofCalibration *)0)
                              {
                                    // Only delete is called, not Destruct, because Construct threw
                                    // before the object was complete. The exception is then
                                    // rethrown unchanged.
                                    Module1.delete(ptr);
                              }
                              throw;
                        }
                  }
                  
                  Trace.WriteLineIf (ts.TraceVerbose , Tm.Finish);
            }
      
            
            /// <summary>
            /// Calibration Constructor
            /// </summary>
            public WtcCalibration() 
            {
                  Trace.WriteLineIf (ts.TraceVerbose , Tm.Start);
                  unsafe
                  {      
                        m_tc = (TofCalibration *) 0;
                        TofCalibration *ptr = (TofCalibration *)Module1.@new( (uint)sizeof( TofCalibration) );
                        try
                        {
                              if( ptr != (TofCalibration *)0)
                              {
                                    m_tc = Module1.Construct( ptr );
                              }
                        }
                        catch
                        {
                              if( ptr != (TofCalibration *)0)
                              {
                                    Module1.delete(ptr);
                              }
                              throw;
                        }              
                  }
                 Trace.WriteLineIf (ts.TraceVerbose , Tm.Finish);                  
            }
            private void ReleaseUnmanagedResources()
            {
                  unsafe
                  {
                        TofCalibration *ptr = m_tc;
                        if(ptr != (TofCalibration *)0)
                        {
                              Module1.Destruct( ptr );
                              Module1.delete( ptr );
                        }
                        // Resetting to null makes a second Dispose call skip the native release,
                        // because the null check above then fails.
                        m_tc = (TofCalibration *)0;
                  }
            }
            
            private void Close()
            {
                  unsafe
                  {
                        TofCalibration *ptr = m_tc;
                        if(ptr != (TofCalibration *)0)
                        {
                              Module1.Destruct( ptr );
                              Module1.delete( ptr );
                        }
                        m_tc = (TofCalibration *)0;
                  }
            }
            /// <summary>
            /// Both branches run the same destruct-and-delete steps on m_tc, so the disposing flag
            /// only selects which helper performs them.
            /// </summary>
            protected virtual void Dispose( [MarshalAs (UnmanagedType.U1)] bool disposing )
            {
                   if ( disposing )
                   {
                        ReleaseUnmanagedResources ();
                   } else {
                        Close ();
                   }
           }

            /// <summary>
            /// Dispose of unmanaged resources.
            /// </summary>
            public void Dispose()
            {
                   Dispose(true);
                   GC.SuppressFinalize(this);
            }
            #region Members
            /// <summary>
            /// Owned solely by this instance. Null means no native object is held, either because
            /// allocation returned null or because the object has been disposed.
            /// </summary>
            private unsafe global::TofCalibration *m_tc;//Pointer to native calibration object
            #endregion Members
      }
      
      
}
