/*
 * Splits a character buffer into parser tokens. `tokenize` runs the transition automaton held in
 * `LexerData` and maps the number of the matched rule to a `Parser.token`. The `trans`, `actions`
 * and `_fslex_tables` properties expose that same shared data.
 */
using Microsoft.FSharp.Core;

using System;
using Bootstrap;





#nullable disable

/// <summary>
/// Лексер
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Lexer {
  /// <summary>
  /// Вернуть лексему
  /// </summary>
  /// <param name="lexbuf">Буфер</param>
  /// <returns>Лексема</returns>
  public static string lexeme(FSharp.Text.Lexing.LexBuffer<char> lexbuf) {
    // Returns the text covered by the most recent match in the buffer.
    return FSharp.Text.Lexing.LexBuffer<object>.LexemeString(lexbuf);
    }
  [CompilationMapping(SourceConstructFlags.Value)]
  public static ushort[][] trans {
    get {
      return Bootstrap.LexerData.Transitions;
      }
    }
  [CompilationMapping(SourceConstructFlags.Value)]
  public static ushort[] actions {
    get {
      return Bootstrap.LexerData.Actions;
      }
    }
  [CompilationMapping(SourceConstructFlags.Value)]
  public static FSharp.Text.Lexing.UnicodeTables _fslex_tables {
    get {
      return Bootstrap.LexerData.Tables;
      }
    }
  public static a _fslex_dummy<a>() {
    while(true) {
      }
    }
  /// <summary>
  /// Функция, разбивающая текст на лексимы
  /// </summary>
  /// <param name="lexbuf">Буфер</param>
  /// <returns>Лексема</returns>
  /// <exception cref="Exception">Ошибка разбиения на лексемы</exception>
  public static Parser.token tokenize(FSharp.Text.Lexing.LexBuffer<char> lexbuf) {
    while(true) {
      // Runs the automaton from start state 0 over the buffer's next characters and returns the
      // index of the rule that matched.
      switch(_fslex_tables.Interpret(0, lexbuf)) {
        case 0:
          // Rule 0 yields no token, so its text is dropped and scanning starts again from the next
          // character.
          continue;
        case 1:
          return Parser.token.ARROW;
        case 2:
          return Parser.token.NULL;
        case 3:
          return Parser.token.NewSpecies(FSharp.Text.Lexing.LexBuffer<object>.LexemeString(lexbuf));
        case 4:
          return Parser.token.LBRACKET;
        case 5:
          return Parser.token.RBRACKET;
        case 6:
          return Parser.token.POINT;
        case 7:
          return Parser.token.DIV;
        case 8:
          return Parser.token.EQUAL;
        case 9:
          // The matched digits become a 64-bit count; for example, "42" gives Count 42.
          return Parser.token.NewCount(Microsoft.FSharp.Core.LanguagePrimitives.ParseInt64(FSharp.Text.Lexing.LexBuffer<object>.LexemeString(lexbuf)));
        case 10:
          return Parser.token.PLUS;
        case 11:
          return Parser.token.EOF;
        case 12:
          return Parser.token.END;
        case 13:
          // Rules 11 and 13 both end the token stream with EOF.
          return Parser.token.EOF;
        default:
          // Any index outside 0–13 aborts tokenizing with a plain Exception.
          throw new System.Exception("tokenize");
        }
      }
    }
  static Lexer() {
    // Runs once, before the first use of Lexer, and sets the shared counter to zero.
    Bootstrap.LexerData.InitializationCount = 0;
    }
 }
