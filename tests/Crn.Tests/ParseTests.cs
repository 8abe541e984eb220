/*
 * Parses network text end to end and checks the lexer's tokens and the errors that stop a parse.
 * Species take indices in sorted name order, and rates are kept as reduced fractions.
 */
using System;
using System.Linq;
using Bootstrap;
using FSharp.Text.Lexing;
using Xunit;

public class ParseTests
{
    [Fact]
    public void ParsesANetwork()
    {
        // C appears only in reactions, so its initial count is 0. The rate 0.05 is read as 1/20,
        // and the reaction with no rate gets 1/1.
        var network = CrnParse.parse("A = 10\nB = 5\n2A + B ->[3/4] C\nC ->[0.05] NULL\nNULL -> A\n");
        Assert.Equal(new[] { "A", "B", "C" }, network.names);
        Assert.Equal(new[] { 10L, 5L, 0L }, network.inits);
        var reactions = network.reactions.ToList();
        Assert.Equal(new[] { 0, 1, 2 }, reactions.Select(r => r.id));
        Assert.Equal(new[] { 2L, 1L, 0L }, reactions[0].reactants);
        Assert.Equal(new[] { 0L, 0L, 1L }, reactions[0].products);
        Assert.Equal(Tuple.Create(3L, 4L), reactions[0].rate);
        Assert.Equal(new[] { 0L, 0L, 1L }, reactions[1].reactants);
        Assert.Equal(new[] { 0L, 0L, 0L }, reactions[1].products);
        Assert.Equal(Tuple.Create(1L, 20L), reactions[1].rate);
        Assert.Equal(new[] { 0L, 0L, 0L }, reactions[2].reactants);
        Assert.Equal(new[] { 1L, 0L, 0L }, reactions[2].products);
        Assert.Equal(Tuple.Create(1L, 1L), reactions[2].rate);
    }

    [Fact]
    public void ReadsWholeRates()
    {
        foreach (var text in new[] { "2", "2." })
        {
            // The reactions form a set, and MinimumElement picks its only reaction. A trailing dot
            // with no digits still reads as 2.
            Assert.Equal(Tuple.Create(2L, 1L), CrnParse.parse("A ->[" + text + "] 2 B").reactions.MinimumElement.rate);
        }
    }

    [Fact]
    public void TokenizesALine()
    {
        // "NULLA" lexes as one species rather than NULL followed by A, and the tab and blank line
        // are skipped. The decimal rate comes out as count 0, a separate token, then count 5.
        var lexbuf = LexBuffer<char>.FromString("NULLA + NULL ->[0.5]\t2 B\n\n");
        // Each token becomes its tag paired with its species name or count, or null when it
        // carries neither.
        var tokens = Enumerable.Range(0, 12).Select(_ => Lexer.tokenize(lexbuf))
            .Select(t => (t.Tag, t is Parser.token.Species s ? s.Item : t is Parser.token.Count c ? (object)c.Item : null)).ToArray();
        Assert.Equal(new (int, object)[] {
            (10, "NULLA"), (2, null), (9, null), (1, null), (4, null), (11, 0L), (6, null), (11, 5L),
            (5, null), (11, 2L), (10, "B"), (0, null) }, tokens);
    }

    [Fact]
    public void ErrorsEndTheParse()
    {
        // Character positions count from zero over the whole text. In the first input the second
        // arrow begins at 11, and in the second the semicolon sits at 6.
        Assert.Equal("syntax error at character 11", Assert.Throws<Exception>(() => CrnParse.parse("A = 1\nA -> -> B")).Message);
        Assert.Equal("no token starts at character 6", Assert.Throws<Exception>(() => CrnParse.parse("A -> B;")).Message);
        // Rationals.fromString returns no value for 1/0, but the parser throws here. Rates with
        // too many decimal digits overflow.
        Assert.Throws<Rationals.BasicArithmeticFailure>(() => CrnParse.parse("A ->[1/0] B"));
        Assert.Throws<OverflowException>(() => CrnParse.parse("A ->[0.0000000000000000001] B"));
        Assert.Throws<OverflowException>(() => CrnParse.parse("A ->[100000000000.00000001] B"));
    }
}
