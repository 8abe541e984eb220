using System;
using FSharp.Text.Lexing;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Term = System.Tuple<string, long>;
using Side = Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, long>>;
using Rate = System.Tuple<long, long>;
using ReactionValue = System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, long>>, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, long>>, System.Tuple<long, long>>;
using Start = System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, long>>, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, long>>, System.Tuple<long, long>>>, Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, long>>>;

#nullable disable

namespace Bootstrap
{
  /// <summary>
  /// The CRN grammar: its tokens, the tables that ParserTables.ParserData reads and the reductions
  /// that build the values. The productions are numbered as in ParserTables.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Parser
  {
    /// <summary>
    /// A token. Its tag is the terminal's number in the tables.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class token
    {
      public int Tag { get; }

      internal token(int tag)
      {
        Tag = tag;
      }

      public static token EOF { get; } = new token(0);
      public static token ARROW { get; } = new token(1);
      public static token PLUS { get; } = new token(2);
      public static token END { get; } = new token(3);
      public static token LBRACKET { get; } = new token(4);
      public static token RBRACKET { get; } = new token(5);
      public static token POINT { get; } = new token(6);
      public static token DIV { get; } = new token(7);
      public static token EQUAL { get; } = new token(8);
      public static token NULL { get; } = new token(9);

      public static token NewSpecies(string item)
      {
        return new Species(item);
      }

      public static token NewCount(long item)
      {
        return new Count(item);
      }

      [Serializable]
      public sealed class Species : token
      {
        public string Item { get; }

        internal Species(string item) : base(10)
        {
          Item = item;
        }
      }

      [Serializable]
      public sealed class Count : token
      {
        public long Item { get; }

        internal Count(long item) : base(11)
        {
          Item = item;
        }
      }
    }

    [Serializable]
    internal sealed class TokenTagger : FSharpFunc<token, int>
    {
      public override int Invoke(token t)
      {
        return t.Tag;
      }
      internal static readonly TokenTagger Instance = new TokenTagger();
    }

    [Serializable]
    internal sealed class TokenValueBoxer : FSharpFunc<token, object>
    {
      /// <summary>
      /// The name of a species and the number of a count; the other tokens carry nothing.
      /// </summary>
      public override object Invoke(token t)
      {
        switch (t.Tag)
        {
          case 10:
            return ((token.Species)t).Item;
          case 11:
            return ((token.Count)t).Item;
          default:
            return null;
        }
      }
      internal static readonly TokenValueBoxer Instance = new TokenValueBoxer();
    }

    [Serializable]
    internal sealed class ErrorReporter : FSharpFunc<ParseErrorContext<token>, Unit>
    {
      /// <summary>
      /// Reports nothing of its own: the parse ends in the exception that follows.
      /// </summary>
      public override Unit Invoke(ParseErrorContext<token> context)
      {
        return null;
      }
      internal static readonly ErrorReporter Instance = new ErrorReporter();
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_actionTableElements => ParserTables.ActionTableElements;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_actionTableRowOffsets => ParserTables.ActionTableRowOffsets;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_reductionSymbolCounts => ParserTables.ReductionSymbolCounts;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_immediateActions => ParserTables.ImmediateActions;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_gotos => ParserTables.GotoTableElements;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_sparseGotoTableRowOffsets => ParserTables.GotoTableRowOffsets;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_stateToProdIdxsTableElements => ParserTables.StateToProdIdxsTableElements;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_stateToProdIdxsTableRowOffsets => ParserTables.StateToProdIdxsTableRowOffsets;

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static ushort[] _fsyacc_productionToNonTerminalTable => ParserTables.ProductionToNonTerminal;

    /// <summary>
    /// A reduced fraction.
    /// </summary>
    /// <exception cref="Rationals.BasicArithmeticFailure">The denominator is 0</exception>
    internal static Rate rate(long numerator, long denominator)
    {
      FSharpOption<Rate> r = Rationals.fromInts(numerator, denominator);
      if (r == null)
      {
        throw new Rationals.BasicArithmeticFailure();
      }
      return r.Value;
    }

    [Serializable]
    internal sealed class Reduction : FSharpFunc<IParseState, object>
    {
      public int production;

      internal Reduction(int production)
      {
        this.production = production;
      }

      public override object Invoke(IParseState parseState)
      {
        switch (production)
        {
          case 0: // _start: start
            return parseState.GetInput(1);
          case 1: // start: reaction EOF
            return new Start(FSharpList<ReactionValue>.Cons((ReactionValue)parseState.GetInput(1), FSharpList<ReactionValue>.Empty), Side.Empty);
          case 2: // start: reaction END start
          {
            Start rest = (Start)parseState.GetInput(3);
            return new Start(FSharpList<ReactionValue>.Cons((ReactionValue)parseState.GetInput(1), rest.Item1), rest.Item2);
          }
          case 3: // start: init END start
          {
            Start rest = (Start)parseState.GetInput(3);
            return new Start(rest.Item1, Side.Cons((Term)parseState.GetInput(1), rest.Item2));
          }
          case 4: // start: init EOF
            return new Start(FSharpList<ReactionValue>.Empty, Side.Cons((Term)parseState.GetInput(1), Side.Empty));
          case 5: // reaction: side ARROW side
            return new ReactionValue((Side)parseState.GetInput(1), (Side)parseState.GetInput(3), new Rate(1L, 1L));
          case 6: // reaction: side ARROW LBRACKET rate RBRACKET side
            return new ReactionValue((Side)parseState.GetInput(1), (Side)parseState.GetInput(6), (Rate)parseState.GetInput(4));
          case 7: // rate: COUNT
          case 8: // rate: COUNT POINT
            return rate((long)parseState.GetInput(1), 1L);
          case 9: // rate: COUNT POINT COUNT
          {
            // The digits after the point keep their leading zeros, so their count is read from
            // the text: 0.05 is 5/100. A rate that does not fit in long ends in an OverflowException.
            long scale = 1L;
            for (int i = parseState.InputStartPosition(3).AbsoluteOffset; i < parseState.InputEndPosition(3).AbsoluteOffset; i++)
            {
              scale = checked(scale * 10L);
            }
            return rate(checked((long)parseState.GetInput(1) * scale + (long)parseState.GetInput(3)), scale);
          }
          case 10: // rate: COUNT DIV COUNT
            return rate((long)parseState.GetInput(1), (long)parseState.GetInput(3));
          case 11: // side: NULL
            return Side.Empty;
          case 12: // side: term
            return Side.Cons((Term)parseState.GetInput(1), Side.Empty);
          case 13: // side: term PLUS side
            return Side.Cons((Term)parseState.GetInput(1), (Side)parseState.GetInput(3));
          case 14: // term: SPECIES
            return new Term((string)parseState.GetInput(1), 1L);
          case 15: // term: COUNT SPECIES
            return new Term((string)parseState.GetInput(2), (long)parseState.GetInput(1));
          default: // 16, init: SPECIES EQUAL COUNT
            return new Term((string)parseState.GetInput(1), (long)parseState.GetInput(3));
        }
      }
    }

    /// <summary>
    /// One reduction per production, 17 here.
    /// </summary>
    internal static FSharpFunc<IParseState, object>[] _fsyacc_reductions()
    {
      FSharpFunc<IParseState, object>[] reductions = new FSharpFunc<IParseState, object>[17];
      for (int i = 0; i < reductions.Length; i++)
      {
        reductions[i] = new Reduction(i);
      }
      return reductions;
    }

    /// <summary>
    /// Parses the tokens that lexer reads from lexbuf into the reactions and the initial amounts,
    /// both in input order.
    /// </summary>
    public static Start start(FSharpFunc<LexBuffer<char>, token> lexer, LexBuffer<char> lexbuf)
    {
      return (Start)ParserTables.ParserData.Interpret(lexer, lexbuf, 0);
    }
  }
}
