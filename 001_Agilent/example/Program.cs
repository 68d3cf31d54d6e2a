using System;
using System.Diagnostics;
using Agilent.MassSpectrometry.DataAnalysis;

// Creates a calibration and a copy of it, disposes both, then fills a polynomial and a
// traditional step and prints what they hold. The verbose trace lines go to the console.
Trace.Listeners.Add(new ConsoleTraceListener());
Switch.Initializing += (sender, e) => ((InitializingSwitchEventArgs)e).Switch.Value = "Verbose";

WtcCalibration calibration = new WtcCalibration();
WtcCalibration copy = new WtcCalibration(calibration);
copy.Dispose();
calibration.Dispose();

WtcCalStepPolynomial polynomial = new WtcCalStepPolynomial();
polynomial.TMin(1000.0);
polynomial.TMax(250000.0);
polynomial.MaxTerms(3);
polynomial.PowerFlags(0b111);
polynomial.Weighting(WtcCalWtEnum.Wtc_MassInv);
polynomial.Coefficients(new[] { 0.5, 1.5e-4, -2.0e-9 });
Console.WriteLine("Polynomial: TMin {0}, TMax {1}, MaxTerms {2}, PowerFlags {3}, Weighting {4}, Coefficients {5}",
    polynomial.TMin(), polynomial.TMax(), polynomial.MaxTerms(), polynomial.PowerFlags(),
    polynomial.Weighting(), string.Join(" ", polynomial.Coefficients()));

WtcCalStepTraditional traditional = new WtcCalStepTraditional();
traditional.A(3.2e-4);
traditional.To(12.5);
Console.WriteLine("Traditional: A {0}, To {1}", traditional.A(), traditional.To());
polynomial.Dispose();
traditional.Dispose();
