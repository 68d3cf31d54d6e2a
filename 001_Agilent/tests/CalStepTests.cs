/*
 * Checks that a polynomial step hands back each setting it was given and holds the very
 * coefficient array passed in. After Dispose it is expected to return null coefficients but keep
 * its other settings, while a traditional step keeps A and To across Dispose.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

public class CalStepTests
{
    [Fact]
    public void PolynomialKeepsItsSettingsAndDisposeDropsOnlyTheCoefficients()
    {
        double[] coefficients = { 0.5, 1.5e-4, -2.0e-9 };
        WtcCalStepPolynomial step = new WtcCalStepPolynomial();
        step.TMin(1000.0);
        step.TMax(250000.0);
        step.MaxTerms(3);
        // Bit 40 plus bits 0 and 2 gives 1099511627781, so the round trip shows flags above 32
        // bits are kept.
        step.PowerFlags(1L << 40 | 5);
        step.Weighting(WtcCalWtEnum.Wtc_TimeSqInv);
        step.Coefficients(coefficients);

        Assert.Equal(1000.0, step.TMin());
        Assert.Equal(250000.0, step.TMax());
        Assert.Equal(3, step.MaxTerms());
        Assert.Equal(1L << 40 | 5, step.PowerFlags());
        Assert.Equal(WtcCalWtEnum.Wtc_TimeSqInv, step.Weighting());
        // Assert.Same requires the same array object back, not an equal copy.
        Assert.Same(coefficients, step.Coefficients());

        step.Dispose();
        // Dispose is expected to drop only the coefficients, as the next asserts show.
        Assert.Null(step.Coefficients());
        Assert.Equal(1000.0, step.TMin());
        Assert.Equal(250000.0, step.TMax());
        Assert.Equal(3, step.MaxTerms());
        Assert.Equal(WtcCalWtEnum.Wtc_TimeSqInv, step.Weighting());
    }

    [Fact]
    public void TraditionalKeepsAAndToThroughDispose()
    {
        WtcCalStepTraditional step = new WtcCalStepTraditional();
        step.A(3.2e-4);
        step.To(12.5);
        Assert.Equal(3.2e-4, step.A());
        Assert.Equal(12.5, step.To());

        step.Dispose();
        Assert.Equal(3.2e-4, step.A());
        Assert.Equal(12.5, step.To());
    }
}
