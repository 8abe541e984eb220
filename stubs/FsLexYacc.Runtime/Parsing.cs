// Stand-in for FsLexYacc.Runtime (FSharp.Text.Parsing), which the NuGet registry here does not
// serve: only the members this project calls, written from their callers.
using System;
using System.Collections.Generic;
using FSharp.Text.Lexing;
using Microsoft.FSharp.Core;

#nullable disable

namespace FSharp.Text.Parsing
{
  /// <summary>
  /// What a reduction sees: the symbols of the production's right-hand side, numbered from 1.
  /// </summary>
  public interface IParseState
  {
    object GetInput(int n);

    Position InputStartPosition(int n);

    Position InputEndPosition(int n);
  }

  /// <summary>
  /// What the error reporter is given on a syntax error.
  /// </summary>
  public sealed class ParseErrorContext<tok>
  {
    public string Message { get; }

    internal ParseErrorContext(string message)
    {
      Message = message;
    }
  }

  /// <summary>
  /// The tables of an LR automaton and the code that runs it. The action and goto tables are
  /// sparse rows of pairs: a row starts at pair offsets[row] with (entries, default), then the
  /// (key, value) pairs sorted by key.
  /// </summary>
  public sealed class Tables<tok>
  {
    const int Shift = 0x0000, Reduce = 0x4000, Accept = 0xC000;

    readonly FSharpFunc<IParseState, object>[] reductions;
    readonly FSharpFunc<tok, int> tagOfToken;
    readonly FSharpFunc<tok, object> dataOfToken;
    readonly ushort[] actionTableElements;
    readonly ushort[] actionTableRowOffsets;
    readonly ushort[] reductionSymbolCounts;
    readonly ushort[] immediateActions;
    readonly ushort[] gotos;
    readonly ushort[] sparseGotoTableRowOffsets;
    readonly ushort[] productionToNonTerminalTable;
    readonly FSharpFunc<ParseErrorContext<tok>, Unit> parseError;

    /// <summary>
    /// The end-of-input tag, the state-to-production tables, the number of terminals and the error
    /// terminal serve error recovery, which this stand-in does not do: a syntax error ends the parse.
    /// </summary>
    public Tables(FSharpFunc<IParseState, object>[] reductions, int endOfInputTag, FSharpFunc<tok, int> tagOfToken, FSharpFunc<tok, object> dataOfToken, ushort[] actionTableElements, ushort[] actionTableRowOffsets, ushort[] reductionSymbolCounts, ushort[] immediateActions, ushort[] gotos, ushort[] sparseGotoTableRowOffsets, ushort[] stateToProdIdxsTableElements, ushort[] stateToProdIdxsTableRowOffsets, ushort[] productionToNonTerminalTable, FSharpFunc<ParseErrorContext<tok>, Unit> parseError, int numTerminals, int tagOfErrorTerminal)
    {
      this.reductions = reductions;
      this.tagOfToken = tagOfToken;
      this.dataOfToken = dataOfToken;
      this.actionTableElements = actionTableElements;
      this.actionTableRowOffsets = actionTableRowOffsets;
      this.reductionSymbolCounts = reductionSymbolCounts;
      this.immediateActions = immediateActions;
      this.gotos = gotos;
      this.sparseGotoTableRowOffsets = sparseGotoTableRowOffsets;
      this.productionToNonTerminalTable = productionToNonTerminalTable;
      this.parseError = parseError;
    }

    static int Lookup(ushort[] elements, ushort[] offsets, int row, int key)
    {
      int first = offsets[row] * 2;
      int count = elements[first];
      for (int i = 0; i < count; i++)
      {
        if (elements[first + 2 + 2 * i] == key)
        {
          return elements[first + 3 + 2 * i];
        }
      }
      return elements[first + 1];
    }

    /// <summary>
    /// The parse stack: each entry a state, with the value and the text span of the symbol that
    /// led to it. The first entry is the initial state's, with no symbol.
    /// </summary>
    sealed class ParseState : IParseState
    {
      internal readonly List<(int state, object value, Position start, Position end)> stack = new List<(int, object, Position, Position)>();
      internal int first;

      public object GetInput(int n) => stack[first + n - 1].value;

      public Position InputStartPosition(int n) => stack[first + n - 1].start;

      public Position InputEndPosition(int n) => stack[first + n - 1].end;
    }

    /// <summary>
    /// Parses the tokens that lexer reads from lexbuf, from initialState, and returns the value of
    /// the start symbol.
    /// </summary>
    /// <exception cref="Exception">A syntax error, after parseError has been given its context</exception>
    public object Interpret(FSharpFunc<LexBuffer<char>, tok> lexer, LexBuffer<char> lexbuf, int initialState)
    {
      var parse = new ParseState();
      parse.stack.Add((initialState, null, default(Position), default(Position)));
      FSharpOption<tok> lookahead = null;
      while (true)
      {
        int top = parse.stack[parse.stack.Count - 1].state;
        int action = immediateActions[top];
        if (action == 65535)
        {
          if (lookahead == null)
          {
            lookahead = FSharpOption<tok>.Some(lexer.Invoke(lexbuf));
          }
          action = Lookup(actionTableElements, actionTableRowOffsets, top, tagOfToken.Invoke(lookahead.Value));
        }
        switch (action & 0xC000)
        {
          case Shift:
            parse.stack.Add((action, dataOfToken.Invoke(lookahead.Value), new Position(lexbuf.LexemeStart), new Position(lexbuf.LexemeEnd)));
            lookahead = null;
            break;
          case Reduce:
            int production = action & 0x3FFF;
            int count = reductionSymbolCounts[production];
            parse.first = parse.stack.Count - count;
            object value = reductions[production].Invoke(parse);
            Position start = parse.stack[parse.first].start, end = parse.stack[parse.stack.Count - 1].end;
            parse.stack.RemoveRange(parse.first, count);
            int next = Lookup(gotos, sparseGotoTableRowOffsets, productionToNonTerminalTable[production], parse.stack[parse.first - 1].state);
            parse.stack.Add((next, value, start, end));
            break;
          case Accept:
            return parse.stack[parse.stack.Count - 1].value;
          default:
            // 0x8000: no move for this token.
            var context = new ParseErrorContext<tok>(String.Format("syntax error at character {0}", lexbuf.LexemeStart));
            parseError.Invoke(context);
            throw new Exception(context.Message);
        }
      }
    }
  }
}
