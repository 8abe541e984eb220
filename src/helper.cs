/*
 * Joins a sequence into one spaced string and builds the Cartesian product of two F# sets, each by
 * handing a closure object to a fold. buildString folds SpacedJoiner over the items, starting from
 * "". cartesianProduct folds ProductFolder over y, and each step folds PairAccumulator over x into
 * the same growing set.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Helper
{
	public static string buildString<a>(IEnumerable<a> xs, string spacer, FSharpFunc<a, string> stringer)
	{
		return SeqModule.Fold<a, string>(new Helper.SpacedJoiner<a>(spacer, stringer), "", xs);
	}

	public static FSharpSet<Tuple<b, a>> cartesianProduct<a, b>(FSharpSet<a> x, FSharpSet<b> y)
	{
		// Each pair holds y's element first, so x = {1} and y = {"p","q"} give {("p",1),("q",1)}.
		return SetModule.Fold<b, FSharpSet<Tuple<b, a>>>(new Helper.ProductFolder<a, b>(x), SetModule.Empty<Tuple<b, a>>(), y);
	}

	[Serializable]
	internal sealed class SpacedJoiner<a> : OptimizedClosures.FSharpFunc<string, a, string>
	{
		public string spacer;

		public FSharpFunc<a, string> stringer;

		internal SpacedJoiner(string spacer, FSharpFunc<a, string> stringer)
		{
			this.spacer = spacer;
			this.stringer = stringer;
		}

		public override string Invoke(string acc, a x)
		{
			// While the accumulator is empty no spacer is added, so "a","b" with ", " gives "a,
			// b".
			string separator = acc.Length == 0 ? "" : spacer;
			return acc + separator + stringer.Invoke(x);
		}
	}

	[Serializable]
	internal sealed class PairAccumulator<a, b> : OptimizedClosures.FSharpFunc<FSharpSet<Tuple<b, a>>, a, FSharpSet<Tuple<b, a>>>
	{
		public b leftValue;

		internal PairAccumulator(b leftValue)
		{
			this.leftValue = leftValue;
		}

		public override FSharpSet<Tuple<b, a>> Invoke(FSharpSet<Tuple<b, a>> res, a rxn1)
		{
			return res.Add(new Tuple<b, a>(leftValue, rxn1));
		}
	}

	[Serializable]
	internal sealed partial class ProductFolder<a, b> : OptimizedClosures.FSharpFunc<FSharpSet<Tuple<b, a>>, b, FSharpSet<Tuple<b, a>>>
	{
		public FSharpSet<a> x;

		internal ProductFolder(FSharpSet<a> x)
		{
			this.x = x;
		}

		public override FSharpSet<Tuple<b, a>> Invoke(FSharpSet<Tuple<b, a>> res, b y)
		{
			// Adds (y, element) for every element of x to the pairs gathered so far.
			return SetModule.Fold<a, FSharpSet<Tuple<b, a>>>(new Helper.PairAccumulator<a, b>(y), res, x);
		}
	}
}
