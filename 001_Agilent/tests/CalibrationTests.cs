/*
 * Reaches the native pointer inside each WtcCalibration to check four things. A new one holds the
 * values Construct writes, and Dispose nulls the pointer and may be repeated. A copy gets its own
 * native object with the source's settings, and copying a disposed calibration throws.
 */
using System;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

public unsafe class CalibrationTests
{
    /// <summary>
    /// Reads the private field m_tc by reflection; Pointer.Unbox turns the boxed value back into
    /// the TofCalibration pointer.
    /// </summary>
    private static TofCalibration* Native(WtcCalibration calibration)
    {
        FieldInfo field = typeof(WtcCalibration).GetField("m_tc", BindingFlags.NonPublic | BindingFlags.Instance);
        return (TofCalibration*)Pointer.Unbox(field.GetValue(calibration));
    }

    [Fact]
    public void NewCalibrationHoldsTheNativeDefaultsAndDisposeFreesIt()
    {
        WtcCalibration calibration = new WtcCalibration();
        TofCalibration* native = Native(calibration);
        Assert.True(native != null);
        Assert.Equal(0, Module1.dit(native));
        // 330 and 500 are the two settings Construct writes at offsets 8 and 16.
        Assert.Equal(330.0, Module1.diu(native));
        Assert.Equal(500.0, Module1.div(native));

        calibration.Dispose();
        Assert.True(Native(calibration) == null);
        // A second Dispose on an already null pointer must not throw.
        calibration.Dispose();
    }

    [Fact]
    public void CopyHoldsTheSourceSettingsInItsOwnObject()
    {
        using WtcCalibration source = new WtcCalibration();
        Module1.diu(Native(source), 410.5);
        // The setter clamps any negative value to 0.0, so the copy shows 0.0, not -3.0.
        Module1.div(Native(source), -3.0);

        using WtcCalibration copy = new WtcCalibration(source);
        Assert.True(Native(copy) != Native(source));
        Assert.Equal(410.5, Module1.diu(Native(copy)));
        Assert.Equal(0.0, Module1.div(Native(copy)));
    }

    [Fact]
    public void CopyOfADisposedCalibrationThrows()
    {
        WtcCalibration source = new WtcCalibration();
        source.Dispose();
        // The source's pointer is null after Dispose, and the copy constructor is expected to fail
        // on it.
        Assert.Throws<NullReferenceException>(() => new WtcCalibration(source));
    }
}
