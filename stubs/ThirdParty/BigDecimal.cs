// Stand-in for CognitioConsulting.Numerics.BigDecimal: exact decimal arithmetic on System.Numerics.BigInteger.
// The value is kept as a reduced fraction, so a division is exact too; ToString writes it in decimal digits.
using System;
using System.Globalization;
using System.Numerics;

namespace CognitioConsulting.Numerics
{
    public struct BigDecimal : IComparable<BigDecimal>, IEquatable<BigDecimal>
    {
        const int FractionDigits = 50;
        readonly BigInteger num, den0; // den0 == 0 stands for a denominator of 1 (the default value is 0)

        BigInteger Den { get { return den0.IsZero ? BigInteger.One : den0; } }

        BigDecimal(BigInteger n, BigInteger d)
        {
            if (d.IsZero) throw new DivideByZeroException();
            if (d.Sign < 0) { n = -n; d = -d; }
            BigInteger g = BigInteger.GreatestCommonDivisor(n, d);
            if (!g.IsOne && !g.IsZero) { n /= g; d /= g; }
            num = n;
            den0 = d;
        }

        public BigDecimal(long value) : this(value, BigInteger.One) { }

        public static implicit operator BigDecimal(int value) { return new BigDecimal(value, BigInteger.One); }
        public static implicit operator BigDecimal(long value) { return new BigDecimal(value, BigInteger.One); }
        public static implicit operator BigDecimal(BigInteger value) { return new BigDecimal(value, BigInteger.One); }
        public static implicit operator BigDecimal(float value) { return Parse(value.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture); }
        public static implicit operator BigDecimal(double value) { return Parse(value.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture); }
        public static explicit operator BigInteger(BigDecimal value) { return value.GetWholePart(); }

        public BigInteger GetWholePart() { return BigInteger.Divide(num, Den); }

        public static BigDecimal operator +(BigDecimal a, BigDecimal b) { return new BigDecimal(a.num * b.Den + b.num * a.Den, a.Den * b.Den); }
        public static BigDecimal operator -(BigDecimal a, BigDecimal b) { return new BigDecimal(a.num * b.Den - b.num * a.Den, a.Den * b.Den); }
        public static BigDecimal operator -(BigDecimal a) { return new BigDecimal(-a.num, a.Den); }
        public static BigDecimal operator *(BigDecimal a, BigDecimal b) { return new BigDecimal(a.num * b.num, a.Den * b.Den); }
        public static BigDecimal operator /(BigDecimal a, BigDecimal b) { return new BigDecimal(a.num * b.Den, a.Den * b.num); }

        public static BigDecimal Pow(BigDecimal value, BigInteger exponent)
        {
            int e = (int)BigInteger.Abs(exponent);
            BigDecimal p = new BigDecimal(BigInteger.Pow(value.num, e), BigInteger.Pow(value.Den, e));
            return exponent.Sign < 0 ? 1 / p : p;
        }

        public int CompareTo(BigDecimal other) { return (num * other.Den).CompareTo(other.num * Den); }
        public bool Equals(BigDecimal other) { return CompareTo(other) == 0; }
        public override bool Equals(object obj) { return obj is BigDecimal && Equals((BigDecimal)obj); }
        public override int GetHashCode() { return num.GetHashCode() ^ Den.GetHashCode(); }
        public static bool operator ==(BigDecimal a, BigDecimal b) { return a.CompareTo(b) == 0; }
        public static bool operator !=(BigDecimal a, BigDecimal b) { return a.CompareTo(b) != 0; }
        public static bool operator <(BigDecimal a, BigDecimal b) { return a.CompareTo(b) < 0; }
        public static bool operator >(BigDecimal a, BigDecimal b) { return a.CompareTo(b) > 0; }
        public static bool operator <=(BigDecimal a, BigDecimal b) { return a.CompareTo(b) <= 0; }
        public static bool operator >=(BigDecimal a, BigDecimal b) { return a.CompareTo(b) >= 0; }

        public static BigDecimal Parse(string s) { return Parse(s, CultureInfo.CurrentCulture); }

        static BigDecimal Parse(string s, IFormatProvider culture)
        {
            s = s.Trim().Replace(NumberFormatInfo.GetInstance(culture).NumberDecimalSeparator, ".");
            int exp = 0, e = s.IndexOfAny(new[] { 'e', 'E' });
            if (e >= 0) { exp = int.Parse(s.Substring(e + 1), CultureInfo.InvariantCulture); s = s.Substring(0, e); }
            int dot = s.IndexOf('.');
            if (dot >= 0) { exp -= s.Length - dot - 1; s = s.Remove(dot, 1); }
            BigInteger n = BigInteger.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            BigInteger p = BigInteger.Pow(10, Math.Abs(exp));
            return exp >= 0 ? new BigDecimal(n * p, BigInteger.One) : new BigDecimal(n, p);
        }

        public override string ToString()
        {
            BigInteger whole = BigInteger.DivRem(BigInteger.Abs(num), Den, out BigInteger rest);
            var sb = new System.Text.StringBuilder(num.Sign < 0 ? "-" : "").Append(whole.ToString(CultureInfo.InvariantCulture));
            if (rest.IsZero) return sb.ToString();
            sb.Append(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            for (int i = 0; i < FractionDigits && !rest.IsZero; i++)
            {
                sb.Append((char)('0' + (int)BigInteger.DivRem(rest * 10, Den, out rest)));
            }
            return sb.ToString();
        }
    }
}
