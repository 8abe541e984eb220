/*
 * Holds the fixed parse tables for the Bootstrap grammar as flat ushort arrays and builds the
 * FSharp.Text.Parsing Tables object the parser runs on. The static constructor fills every
 * readonly array and then constructs ParserData from the Parser class's reductions, token tagger,
 * value boxer, table members and error reporter. TokenIndex is the one field that can change, and
 * this class leaves it at its default.
 */
#pragma warning disable 219
namespace Bootstrap
{
  internal static class ParserTables
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] GotoTableElements;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] GotoTableRowOffsets;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] StateToProdIdxsTableElements;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] StateToProdIdxsTableRowOffsets;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] ActionTableElements;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] ActionTableRowOffsets;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] ReductionSymbolCounts;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] ProductionToNonTerminal;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ushort[] ImmediateActions;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::FSharp.Text.Parsing.Tables<global::Bootstrap.Parser.token> ParserData;

    /// <summary>
    /// Not assigned in this class, so it reads 0 until other code sets it.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int TokenIndex;

    /// <summary>
    /// Runs once, before any member of the class is first used, and is the only place the readonly
    /// fields can be assigned.
    /// </summary>
    static ParserTables()
    {
      // Stored as pairs, and GotoTableRowOffsets counts in pairs. Each row opens with a pair whose
      // first value is the number of pairs after it. Row 1 starts at pair 1 (element 2) with 3, so
      // it covers pairs 1 to 4 and row 2 starts at pair 5.
      GotoTableElements = new ushort[] {0, 65535, 3, 65535, 0, 1, 4, 5, 7, 8, 3, 65535, 0, 2, 4, 2, 7, 2, 1, 65535, 13, 14, 6, 65535, 0, 10, 4, 10, 7, 10, 11, 12, 15, 16, 24, 25, 6, 65535, 0, 23, 4, 23, 7, 23, 11, 23, 15, 23, 24, 23, 3, 65535, 0, 6, 4, 6, 7, 6};
      // Has seven rows, the same as the number of distinct values, 0 to 6, in
      // ProductionToNonTerminal.
      GotoTableRowOffsets = new ushort[] {0, 1, 5, 9, 11, 18, 25};
      // Each row is a count followed by that many production indices, and every index is below 17.
      // Row 2 starts at 4 with count 2 and productions 1 and 2, so row 3 starts at 4 + 1 + 2 = 7.
      StateToProdIdxsTableElements = new ushort[] {1, 0, 1, 0, 2, 1, 2, 1, 1, 1, 2, 1, 2, 2, 3, 4, 1, 3, 1, 3, 1, 4, 2, 5, 6, 2, 5, 6, 1, 5, 1, 6, 1, 6, 1, 6, 1, 6, 4, 7, 8, 9, 10, 2, 8, 9, 1, 9, 1, 10, 1, 10, 1, 11, 2, 12, 13, 1, 13, 1, 13, 1, 14, 2, 14, 16, 1, 15, 1, 15, 1, 16, 1, 16};
      StateToProdIdxsTableRowOffsets = new ushort[] {0, 2, 4, 7, 9, 11, 13, 16, 18, 20, 22, 25, 28, 30, 32, 34, 36, 38, 43, 46, 48, 50, 52, 54, 57, 59, 61, 63, 66, 68, 70, 72};
      // Uses the same pair layout as the goto table, and ActionTableRowOffsets counts in pairs.
      // Row 0 opens with a count of 3 and then three pairs, so row 1 begins at pair 4, which is
      // element 8.
      ActionTableElements = new ushort[] {3, 32768, 9, 22, 10, 27, 11, 28, 0, 49152, 2, 32768, 0, 3, 3, 4, 0, 16385, 3, 32768, 9, 22, 10, 27, 11, 28, 0, 16386, 2, 32768, 0, 9, 3, 7, 3, 32768, 9, 22, 10, 27, 11, 28, 0, 16387, 0, 16388, 1, 32768, 1, 11, 4, 32768, 4, 13, 9, 22, 10, 26, 11, 28, 0, 16389, 1, 32768, 11, 17, 1, 32768, 5, 15, 3, 32768, 9, 22, 10, 26, 11, 28, 0, 16390, 2, 16391, 6, 18, 7, 20, 1, 16392, 11, 19, 0, 16393, 1, 32768, 11, 21, 0, 16394, 0, 16395, 1, 16396, 2, 24, 3, 32768, 9, 22, 10, 26, 11, 28, 0, 16397, 0, 16398, 1, 16398, 8, 30, 1, 32768, 10, 29, 0, 16399, 1, 32768, 11, 31, 0, 16400};
      ActionTableRowOffsets = new ushort[] {0, 4, 5, 8, 9, 13, 14, 17, 21, 22, 23, 25, 30, 31, 33, 35, 39, 40, 43, 45, 46, 48, 49, 50, 52, 56, 57, 58, 60, 62, 63, 65};
      // This array and ProductionToNonTerminal each hold 17 entries, one per production index.
      ReductionSymbolCounts = new ushort[] {1, 2, 3, 3, 2, 3, 6, 1, 2, 3, 3, 1, 1, 3, 1, 2, 3};
      ProductionToNonTerminal = new ushort[] {0, 1, 1, 1, 1, 2, 2, 3, 3, 3, 3, 4, 4, 4, 5, 5, 6};
      // Holds 32 entries, the same count as StateToProdIdxsTableRowOffsets and ActionTableRowOffsets.
      ImmediateActions = new ushort[] {65535, 49152, 65535, 16385, 65535, 16386, 65535, 65535, 16387, 16388, 65535, 65535, 16389, 65535, 65535, 65535, 16390, 65535, 65535, 16393, 65535, 16394, 16395, 65535, 65535, 16397, 16398, 65535, 65535, 16399, 65535, 16400};
      // Every argument except the three plain integers comes from the Parser class. Those Parser
      // members must therefore be usable the first time ParserTables is touched.
      ParserData = new global::FSharp.Text.Parsing.Tables<global::Bootstrap.Parser.token>(global::Bootstrap.Parser._fsyacc_reductions(), 14, global::Bootstrap.Parser.TokenTagger.Instance, global::Bootstrap.Parser.TokenValueBoxer.Instance, global::Bootstrap.Parser._fsyacc_actionTableElements, global::Bootstrap.Parser._fsyacc_actionTableRowOffsets, global::Bootstrap.Parser._fsyacc_reductionSymbolCounts, global::Bootstrap.Parser._fsyacc_immediateActions, global::Bootstrap.Parser._fsyacc_gotos, global::Bootstrap.Parser._fsyacc_sparseGotoTableRowOffsets, global::Bootstrap.Parser._fsyacc_stateToProdIdxsTableElements, global::Bootstrap.Parser._fsyacc_stateToProdIdxsTableRowOffsets, global::Bootstrap.Parser._fsyacc_productionToNonTerminalTable, global::Bootstrap.Parser.ErrorReporter.Instance, 15, 12);
    }
  }
}
