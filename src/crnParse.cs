using System;
using Microsoft.FSharp.Core;
using Bootstrap;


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
  /// <summary>
  /// Reads CRN text into a network.
  /// </summary>
  /// <param name="text">CRN text</param>
  /// <returns>The network</returns>
  /// <exception cref="Exception">A character that starts no token, or a syntax error</exception>
  /// <exception cref="Rationals.BasicArithmeticFailure">A rate with a zero denominator</exception>
  public static Reactions.Network parse(string text) {
    var network = Parser.start(TokenizeFunction.Instance, FSharp.Text.Lexing.LexBuffer<char>.FromString(text));
    return Reactions.fromNetworkList(network.Item1, network.Item2);
    }
 }
