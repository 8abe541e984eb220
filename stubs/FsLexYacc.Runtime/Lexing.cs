// Stand-in for FsLexYacc.Runtime (FSharp.Text.Lexing), which the NuGet registry here does not
// serve: only the members this project calls, written from their callers.
using System;

#nullable disable

namespace FSharp.Text.Lexing
{
  /// <summary>
  /// A position in the text: the number of characters before it.
  /// </summary>
  public readonly struct Position
  {
    public int AbsoluteOffset { get; }

    public Position(int absoluteOffset)
    {
      AbsoluteOffset = absoluteOffset;
    }
  }

  /// <summary>
  /// The text being scanned and the bounds of the lexeme matched last.
  /// </summary>
  public sealed class LexBuffer<T>
  {
    internal T[] Buffer;

    internal int LexemeStart;

    internal int LexemeEnd;

    /// <summary>
    /// Set once a match has taken the end of the input.
    /// </summary>
    internal bool IsPastEndOfStream;

    public static LexBuffer<char> FromString(string s)
    {
      return new LexBuffer<char> { Buffer = s.ToCharArray() };
    }

    public static string LexemeString(LexBuffer<char> lexbuf)
    {
      return new string(lexbuf.Buffer, lexbuf.LexemeStart, lexbuf.LexemeEnd - lexbuf.LexemeStart);
    }
  }

  /// <summary>
  /// A lexer automaton. Each row of trans is a state, with one entry per ASCII code and, last, one
  /// for the end of the input; an entry is the next state, or 65535 for no move. accept gives each
  /// state's action, or 65535 where the state accepts nothing.
  /// </summary>
  public sealed class UnicodeTables
  {
    const ushort None = 65535;

    readonly ushort[][] trans;

    readonly ushort[] accept;

    public UnicodeTables(ushort[][] trans, ushort[] accept)
    {
      this.trans = trans;
      this.accept = accept;
    }

    /// <summary>
    /// Runs the automaton from state at the end of the last lexeme and returns the action of the
    /// longest match, which becomes the new lexeme.
    /// </summary>
    /// <exception cref="Exception">No token starts there</exception>
    public int Interpret(int state, LexBuffer<char> lexbuf)
    {
      int start = lexbuf.LexemeEnd;
      int pos = start;
      bool tookEnd = false;
      int action = None;
      int matchEnd = start;
      bool matchTookEnd = false;
      while (true)
      {
        if (accept[state] != None)
        {
          action = accept[state];
          matchEnd = pos;
          matchTookEnd = tookEnd;
        }
        int column;
        if (pos < lexbuf.Buffer.Length)
        {
          column = lexbuf.Buffer[pos] < 128 ? lexbuf.Buffer[pos] : -1;
        }
        else
        {
          column = tookEnd || lexbuf.IsPastEndOfStream ? -1 : 128;
        }
        if (column < 0 || trans[state][column] == None)
        {
          break;
        }
        state = trans[state][column];
        if (column == 128)
        {
          tookEnd = true;
        }
        else
        {
          pos++;
        }
      }
      if (action == None)
      {
        throw new Exception(String.Format("no token starts at character {0}", start));
      }
      lexbuf.LexemeStart = start;
      lexbuf.LexemeEnd = matchEnd;
      lexbuf.IsPastEndOfStream = matchTookEnd;
      return action;
    }
  }
}
