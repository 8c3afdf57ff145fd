using System;
using System.Globalization;

/// <summary>
/// The number base of EngNotation (a value is m * 10^o), its power and logarithm, formatting and parsing.
/// </summary>
public partial struct EngNotation
{
    const double Base = 10;

    /// <summary>Parses a number in invariant culture, e.g. "0", "1500" or "+1.5E3".</summary>
    public EngNotation(string value) : this(double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture)) { }

    static double Pow(double b, int p) => Math.Pow(b, p);

    static double Log(double value, double b) => Math.Log(value, b);

    string ConvertF(string format) => string.Format(CultureInfo.InvariantCulture, format, m * Pow(Base, o));
}
