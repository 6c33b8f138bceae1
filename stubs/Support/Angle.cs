// Stand-in for the maker's Calsaria.Support.Units library: angle units, their conversion from
// radians and their text form. Written from the program's calls.
using System;
using System.Globalization;

namespace Calsaria.Support.Units
{
    public enum AngleUnit
    {
        Degree,
        Sexagesimal
    }

    /// <summary>
    /// The signs that an angle's text uses.
    /// </summary>
    public class AngleFormatSettings
    {
        public string DegreeSign { get; } = "°";
        public string MinuteSign { get; } = "'";
        public string SecondSign { get; } = "\"";
    }

    public static class AngleUnitExtensions
    {
        /// <summary>
        /// Converts an angle in radians to the unit (Sexagesimal: decimal degrees).
        /// </summary>
        public static double ConvertTo(this AngleUnit unit, double dblRadians)
        {
            return dblRadians * 180.0 / Math.PI;
        }

        public static AngleFormatSettings GetDefaultFormatSettings(this AngleUnit unit)
        {
            return new AngleFormatSettings();
        }
    }

    public static class Angle
    {
        /// <summary>
        /// Formats an angle in sexagesimal units: sign, degrees, minutes and seconds, e.g.
        /// +12°30'15.0". The program calls it for Sexagesimal only.
        /// </summary>
        /// <param name="dblValue">The angle, in radians unless synthesize is set.</param>
        /// <param name="unit">The unit of the text.</param>
        /// <param name="settings">The signs of the text.</param>
        /// <param name="synthesize">true: dblValue is already in decimal degrees.</param>
        /// <param name="intDecimals">Decimals of the last field.</param>
        /// <param name="blnShowSign">true: "+" is shown as well as "-".</param>
        /// <param name="blnPadFields">true: minutes and seconds are padded to two digits.</param>
        public static string ToString(double dblValue, AngleUnit unit, AngleFormatSettings settings, bool synthesize, int intDecimals, bool blnShowSign, bool blnPadFields)
        {
            double dblDegrees = synthesize ? dblValue : unit.ConvertTo(dblValue);
            string strSign = dblDegrees < 0 ? "-" : (blnShowSign ? "+" : "");
            string strDecimals = "0." + new string('0', intDecimals);
            double dblAbs = Math.Abs(dblDegrees);

            // Seconds are rounded first, so that 59.96" with one decimal carries into the minutes.
            double dblSeconds = Math.Round(dblAbs * 3600.0, intDecimals, MidpointRounding.AwayFromZero);
            long lngDegrees = (long)Math.Floor(dblSeconds / 3600.0);
            dblSeconds -= lngDegrees * 3600.0;
            long lngMinutes = (long)Math.Floor(dblSeconds / 60.0);
            dblSeconds = Math.Round(dblSeconds - lngMinutes * 60.0, intDecimals, MidpointRounding.AwayFromZero);
            string strPad = blnPadFields ? "00" : "0";

            return strSign + lngDegrees + settings.DegreeSign +
                lngMinutes.ToString(strPad, CultureInfo.InvariantCulture) + settings.MinuteSign +
                dblSeconds.ToString(strPad + strDecimals.Substring(1), CultureInfo.InvariantCulture) + settings.SecondSign;
        }
    }
}
