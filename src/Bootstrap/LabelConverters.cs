using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Bootstrap
{
	internal static class LabelConverters
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly FSharpFunc<FSharpList<Tuple<string, long>>, FSharpList<string>> SplitToStrings;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int InitializationCount;

		/// <summary>
		/// Builds the shared converter once per type load; every use of SplitToStrings reuses this
		/// one mapper instance.
		/// </summary>
		static LabelConverters()
		{
			FSharpFunc<Tuple<string, long>, string> a = Reactions.SpeciesNameSelector.Instance;
			LabelConverters.SplitToStrings = new Reactions.SpeciesNameMapper(a);
		}
	}
}
