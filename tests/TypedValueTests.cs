/*
 * The tests pass radian angles to GetValueAsStringForSendingKeys. Decimal degrees are rounded to
 * the format's digits and use the current culture's separator. Sexagesimal fields are joined by $,
 * and each field carries its own sign.
 */
using System;
using System.Globalization;
using System.Threading;
using Calsaria.Support.Units;
using Ixsato;
using Xunit;

/// <summary>
/// The text that is typed into the output application for a stable angle.
/// </summary>
public class TypedValueTests
{
    private static double Radians(double dblDegrees)
    {
        return dblDegrees * Math.PI / 180.0;
    }

    [Fact]
    public void DecimalDegreesTakeTheDecimalsAndTheCulturesSeparator()
    {
        CultureInfo objCulture = Thread.CurrentThread.CurrentCulture;
        try
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // 1.23456° rounded to three decimals gives 1.235, written with the German comma; the
            // next line checks that the call leaves the thread's culture unchanged.
            Assert.Equal("1,235", FCalsariaINSERT.GetValueAsStringForSendingKeys(Radians(1.23456), AngleUnit.Degree, "3"));
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentCulture.Name);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = objCulture;
        }
    }

    [Fact]
    public void SexagesimalFieldsRepeatTheSignWithoutADanglingOne()
    {
        // 12° 30′ 15.04″; the field shows the seconds rounded to one decimal, 15.0, with no
        // trailing sign.
        double dblAngle = Radians(12 + 30 / 60.0 + 15.04 / 3600.0);

        Assert.Equal("+12$+30$+15.0", FCalsariaINSERT.GetValueAsStringForSendingKeys(dblAngle, AngleUnit.Sexagesimal, "15"));
        Assert.Equal("-12$-30$-15.0", FCalsariaINSERT.GetValueAsStringForSendingKeys(-dblAngle, AngleUnit.Sexagesimal, "15"));
    }
}
