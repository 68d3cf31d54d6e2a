using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    // **************************************************************
    /// <summary>
    /// Text of the verbose trace lines: names the method that reads Start or Finish.
    /// </summary>
    internal static class Tm
    {
        public static string Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Caller() + " start"; }
        }

        public static string Finish
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Caller() + " finish"; }
        }

        // Frame 0 is Caller, frame 1 the Start or Finish getter, frame 2 the traced method.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string Caller()
        {
            MethodBase method = new StackFrame(2).GetMethod();
            return method == null ? "" : method.DeclaringType.FullName + "." + method.Name;
        }
    } // end class
} // end namespace
