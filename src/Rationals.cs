using System;
using System.Collections;
using System.Globalization;
using System.Runtime.Serialization;
using Microsoft.FSharp.Core;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Rationals
{
	/// <summary>
	/// Euclid's algorithm; gcdRec(12, 18) returns 6, and gcdRec(a, 0) returns a, so a zero
	/// denominator passes the input through.
	/// </summary>
	public static long gcdRec(long a, long b)
	{
		while (b != 0L)
		{
			long previous = b;
			b = a % b;
			a = previous;
		}
		return a;
	}

	/// <summary>
	/// The fraction n/d reduced by gcdRec, or None when d is 0.
	/// </summary>
	public static FSharpOption<Tuple<long, long>> fromInts(long n, long d)
	{
		if (d == 0L)
		{
			return null;
		}
		long gcd = Rationals.gcdRec(n, d);
		return FSharpOption<Tuple<long, long>>.Some(new Tuple<long, long>(n / gcd, d / gcd));
	}

	/// <summary>
	/// The decimal value f as a fraction reduced by gcdRec; 0.25 gives (1, 4).
	/// </summary>
	public static Tuple<long, long> fromFloat(double f)
	{
		Tuple<long, long> fraction = Rationals.fromFloatRec(f, 1L);
		// The denominator is a power of ten, never 0.
		return Rationals.fromInts(fraction.Item1, fraction.Item2).Value;
	}

	public static Tuple<long, long> fromFloatRec(double numerator, long denominator)
	{
		// Shifts one decimal place per pass until no fraction remains, so 0.25 with denominator 1
		// becomes (25, 100). A value that needs a denominator or numerator beyond long, and NaN or
		// infinity, which never lose their fraction, end in an OverflowException.
		while (numerator % 1.0 != 0.0)
		{
			double scaled = numerator * 10.0;
			denominator = checked(denominator * 10L);
			numerator = scaled;
		}
		// The result is not reduced here; (25, 100) stays as is.
		return new Tuple<long, long>(checked((long)numerator), denominator);
	}

	public static FSharpOption<Tuple<long, long>> fromString(string s)
	{
		// A slash selects the exact numerator and denominator path, so "3/4" never goes through
		// floating point.
		FSharpOption<Tuple<long, long>> result;
		if (s.Contains("/"))
		{
			// Only the first two pieces are read; text after a second slash is ignored.
			string[] array = s.Split('/', StringSplitOptions.None);
			result = Rationals.fromInts(LanguagePrimitives.ParseInt64(array[0]), LanguagePrimitives.ParseInt64(array[1]));
		}
		else
		{
			// Underscores are removed as digit separators, and the invariant culture keeps '.' as
			// the decimal point whatever the machine locale.
			result = FSharpOption<Tuple<long, long>>.Some(Rationals.fromFloat(double.Parse(s.Replace("_", ""), NumberStyles.Float, CultureInfo.InvariantCulture)));
		}
		return result;
	}

	[Serializable]
	[CompilationMapping(SourceConstructFlags.Exception)]
	public class BasicArithmeticFailure : Exception, IStructuralEquatable
	{
		public BasicArithmeticFailure()
		{
		}

		protected BasicArithmeticFailure(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Every instance hashes to 0, matching Equals, which treats any two of these exceptions as
		/// equal.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			return 0;
		}

		public override int GetHashCode()
		{
			return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			bool result;
			if (this != null)
			{
				Exception exception = obj as Exception;
				if (exception != null)
				{
					result = (exception is BasicArithmeticFailure);
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = (obj == null);
			}
			return result;
		}

		public bool Equals(Exception obj)
		{
			bool result;
			if (this != null)
			{
				if (obj != null)
				{
					result = (obj is BasicArithmeticFailure);
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = (obj == null);
			}
			return result;
		}

		public override bool Equals(object obj)
		{
			Exception exception = obj as Exception;
			bool result;
			if (exception != null)
			{
				result = this.Equals(exception);
			}
			else
			{
				result = false;
			}
			return result;
		}
	}
}
