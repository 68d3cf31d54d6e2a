/*
 * Empty abstract base from which both calibration step classes derive.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    // **************************************************************
    public abstract class WtcCalStep
    {
        public WtcCalStep() { }
    }
}
