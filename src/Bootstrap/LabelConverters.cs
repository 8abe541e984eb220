using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Bootstrap
{
	internal static class LabelConverters
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly FSharpFunc<FSharpList<Tuple<string, long>>, FSharpList<string>> GetNames;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int InitializationCount;

		/// <summary>
		/// Builds the shared converter once per type load; every use of GetNames reuses this
		/// one mapper instance.
		/// </summary>
		static LabelConverters()
		{
			LabelConverters.GetNames = new Reactions.SpeciesNameMapper(Reactions.SpeciesNameSelector.Instance);
		}
	}
}
