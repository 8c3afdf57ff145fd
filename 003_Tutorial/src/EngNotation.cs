/*
 * A serializable big number stored as mantissa m and order o, meaning m times Base to the power o.
 * The constructor normalizes positive mantissas so that arithmetic, comparison and formatting work
 * on the pair. Addition and subtraction rescale both operands to the smaller order before
 * combining them. Multiplication and division combine the mantissas and add or subtract the
 * orders, and the scalar operators change only m. ToInt, ToFloat and ToString give up above order
 * 17, returning 2000000000 or "-".
 */
using System;
using System.Runtime.CompilerServices;
using System.Globalization;
[System.Serializable]
public partial struct EngNotation {
  const double Eps = 0.0000000001f;
  public double m;
  public int o;
  /// <summary>
  /// The static constructor sets this to default, which is m 0 and o 0; isZero tests only m.
  /// </summary>
  public static readonly EngNotation zero;
  public static readonly EngNotation one = new EngNotation(1, 0);
  public int ToInt() {
    return o > 17
        ? 2000000000
        : (int)(m * Pow(Base, o));
  }

  public float ToFloat() {
    return o > 17
        ? 2000000000
        : (float)(m * Pow(Base, o));
  }

  public EngNotation(double m, int o = 0) {
    this.m = m;
    this.o = o;
    Normalize();
  }
  /// <summary>
  /// Takes the integer part of log base b of m, divides that power out of m and adds it to o, so
  /// the value is unchanged. Zero and negative mantissas are left as they are.
  /// </summary>
  void Normalize() {
    double b = Base;
    if (m > 0) {
      int p = (int)Log(m, b);
      m /= Pow(b, p);
      o += p;
    }
  }

  public bool isZero() {
    return m == 0;
  }

  public bool isNotZero() {
    return m != 0;
  }

  /// <summary>
  /// Builds the reciprocal from 1/m and the negated order; a zero mantissa gives an infinite m.
  /// </summary>
  public EngNotation getInverted() {
    return new EngNotation(1 / m, -o);
  }

  public bool Equals(EngNotation other) {
    return m.Equals(other.m) && o == other.o;
  }

  public override bool Equals(object obj) {
    return obj is EngNotation && Equals((EngNotation)obj);
  }


  public override int GetHashCode() {
    unchecked {
      // Multiplies the mantissa hash by 397 and xors in the order; unchecked lets the
      // multiplication wrap on overflow.
      return (m.GetHashCode() * 397) ^ o;
    }
  }


  public static bool operator >(EngNotation a, double b) {
    return a.o > 0 || a.o >= 0 && a.m > b;
  }


  public static bool operator <(EngNotation a, double b) {
    return a.o < 0 || a.o <= 0 && a.m < b;
  }


  public static bool operator <=(EngNotation a, double b) {
    return a.o < 0 || a.o <= 0 && a.m <= b;
  }


  public static bool operator >=(EngNotation a, double b) {
    return a.o > 0 || a.o >= 0 && a.m >= b;
  }


  public static bool operator >(EngNotation a, EngNotation b) {
    return a.o > b.o || a.o >= b.o && a.m > b.m;
  }


  public static bool operator <(EngNotation a, EngNotation b) {
    return a.o < b.o || a.o <= b.o && a.m < b.m;
  }


  public static bool operator <=(EngNotation a, EngNotation b) {
    return a.o < b.o || a.o <= b.o && a.m <= b.m;
  }


  public static bool operator >=(EngNotation a, EngNotation b) {
    return a.o > b.o || a.o >= b.o && a.m >= b.m;
  }

  public static EngNotation operator +(EngNotation a, EngNotation b) {
    // Equal operands take a shortcut that doubles m with no rescaling.
    if (a.m == b.m && a.o == b.o) return new EngNotation(a.m + b.m, a.o);
    // Lifting the larger-order operand down to the smaller order puts both mantissas in the same
    // unit. For example, orders 2 and 0 give o 0, and the first mantissa is multiplied by Base
    // squared.
    int o = Math.Min(a.o, b.o);
    double mA = a.m * Pow(Base, a.o - o);
    double mB = b.m * Pow(Base, b.o - o);
    return new EngNotation(mA + mB, o);
  }

  public static EngNotation operator -(EngNotation a, EngNotation b) {
    // Equal operands give the zero value directly.
    if (a.m == b.m && a.o == b.o) return default(EngNotation);
    int o = Math.Min(a.o, b.o);
    double mA = a.m * Pow(Base, a.o - o);
    double mB = b.m * Pow(Base, b.o - o);
    return new EngNotation(mA - mB, o);
  }

  public static EngNotation operator *(EngNotation a, EngNotation b) {
    return new EngNotation(a.m * b.m, a.o + b.o);
  }

  public static EngNotation operator /(EngNotation a, EngNotation b) {
    return new EngNotation(a.m / b.m, a.o - b.o);
  }

  public static EngNotation operator -(EngNotation a) {
    return new EngNotation(-a.m, a.o);
  }

  public static EngNotation operator *(EngNotation a, int d) {
    return new EngNotation(a.m * d, a.o);
  }
  public static EngNotation operator *(EngNotation a, double d) {
    return new EngNotation(a.m * d, a.o);
  }

  public static EngNotation operator *(int d, EngNotation a) {
    return new EngNotation(a.m * d, a.o);
  }

  public static EngNotation operator /(EngNotation a, int d) {
    return new EngNotation(a.m / d, a.o);
  }

  public static EngNotation operator /(EngNotation a, float d) {
    return new EngNotation(a.m / d, a.o);
  }

  public static bool operator ==(EngNotation lhs, EngNotation rhs) {
    return lhs.m == rhs.m && lhs.o == rhs.o;
  }

  public static bool operator !=(EngNotation lhs, EngNotation rhs) {
    return lhs.m != rhs.m || lhs.o != rhs.o;
  }

  public override string ToString() {
    return ConvertO();
  }

  public string ToStringF2() {
    return ConvertF("{0:F2}");
  }
  public string ToStringF(string fmt) {
    return ConvertF(fmt);
  }

  string ConvertO() {
    if (o < 0) return ToStringF2();
    if (o > 17) return "-";
    double d = m * Pow(Base, o);
    // The thresholds pick a suffix. For example, d = 2500000 fails the billion test, passes the
    // million test and prints "2.50 M".
    if (d > 1000000000.0d) return string.Format(CultureInfo.InvariantCulture, "{0:F2} {1}", d / 1000000000.0d, "B");
    if (d > 1000000.0d) return string.Format(CultureInfo.InvariantCulture, "{0:F2} {1}", d / 1000000.0d, "M");
    if (d > 1000.0d) return string.Format(CultureInfo.InvariantCulture, "{0:F2} {1}", d / 1000.0d, "k");
    // The invariant culture keeps the decimal separator a dot whatever the device locale.
    return string.Format(CultureInfo.InvariantCulture, "{0:F2}", d);
  }

  public static EngNotation Min(EngNotation a, EngNotation b) {
    // Identical values return a. Otherwise the smaller order wins, and the mantissas are compared
    // only when the orders are equal.
    if (a.m == b.m && a.o == b.o) return a;
    if (a.o != b.o) return a.o > b.o ? b : a;
    return a.m > b.m ? b : a;
  }

  public static EngNotation Max(EngNotation a, EngNotation b) {
    // Equals here resolves to object.Equals, which boxes both values and reaches the overridden
    // Equals.
    if (Equals(a, b)) return a;
    if (a.o != b.o) return a.o > b.o ? a : b;
    return a.m > b.m ? a : b;
  }

  static EngNotation() {
    zero = default(EngNotation);
  }
}
