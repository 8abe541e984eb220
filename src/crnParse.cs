using System;
using Microsoft.FSharp.Core;


#nullable disable

/// <summary>
/// Парсер
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class CrnParse {
  /// <summary>
  /// Функция разбиения текста на лексемы
  /// </summary>
  [Serializable]
  internal sealed class TokenizeFunction : FSharpFunc<FSharp.Text.Lexing.LexBuffer<char>, Parser.token> {
    [System.Diagnostics.DebuggerNonUserCode]
    internal TokenizeFunction(){
        }
    /// <summary>
    /// Wraps tokenize as an F# function value so the generated parser can call it for each token.
    /// </summary>
    public override Parser.token Invoke(FSharp.Text.Lexing.LexBuffer<char> lexbuf) {
      return Lexer.tokenize(lexbuf);
      }
    /// <summary>
    /// Stateless, so one shared instance serves every parse.
    /// </summary>
    internal static readonly TokenizeFunction Instance = new TokenizeFunction();
    }
 }
