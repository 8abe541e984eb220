/*
 * Checks the network model built from F# lists: species names, initial counts and per-reaction
 * count vectors, their text forms, name lookup, rational parsing, collection helpers and reaction
 * ordering. The shared network field is built once and read by several tests. Its sorted species
 * order fixes every index the assertions use.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xunit;

public class NetworkTests
{
    /// <summary>
    /// Turns C# value tuples into the F# list of name and count pairs that fromNetworkList takes
    /// for one side of a reaction or for the initial amounts.
    /// </summary>
    static FSharpList<Tuple<string, long>> Side(params (string, long)[] terms)
    {
        return ListModule.OfSeq(terms.Select(t => Tuple.Create(t.Item1, t.Item2)));
    }

    // C -> 2B + A at 1/2, then NULL -> C, with A given twice and D only as an initial amount.
    static readonly Reactions.Network network = Reactions.fromNetworkList(
        ListModule.OfSeq(new[] {
            Tuple.Create(Side(("C", 1)), Side(("B", 2), ("A", 1)), Tuple.Create(1L, 2L)),
            Tuple.Create(Side(), Side(("C", 1)), Tuple.Create(1L, 1L)) }),
        Side(("D", 4), ("A", 3), ("A", 2)));

    [Fact]
    public void BuildsANetworkFromLists()
    {
        // Species come out sorted by name.
        Assert.Equal(new[] { "A", "B", "C", "D" }, network.names);
        // The two initial amounts given for A add up to 5. B and C are never given one, so they
        // start at 0.
        Assert.Equal(new[] { 5L, 0L, 0L, 4L }, network.inits);
        var reactions = network.reactions.ToList();
        Assert.Equal(new[] { 0, 1 }, reactions.Select(r => r.id));
        // Count vectors are indexed by the sorted names, so C's single reactant count sits at
        // index 2.
        Assert.Equal(new[] { 0L, 0L, 1L, 0L }, reactions[0].reactants);
        Assert.Equal(new[] { 1L, 2L, 0L, 0L }, reactions[0].products);
        Assert.Equal(new[] { 0L, 0L, 1L, 0L }, reactions[1].products);
    }

    [Fact]
    public void WritesReactionsAsText()
    {
        var reactions = network.reactions.ToList();
        // The compact form lists products in species order with explicit counts. The expanded form
        // repeats B once per unit and drops the counts.
        Assert.Equal("1C -> 1A + 2B", Reactions.reactionString(network, reactions[0]));
        Assert.Equal("C -> A + B + B", Reactions.reactionStringExpanded(network, reactions[0]));
        Assert.Equal("NULL -> 1C", Reactions.reactionString(network, reactions[1]));
        // Swapping the products and reactants of NULL -> C shows that an empty side prints as NULL
        // on either side of the arrow.
        Assert.Equal("C -> NULL", Reactions.reactionStringExpanded(network, new Reactions.Reaction(2, reactions[1].products, reactions[1].reactants, reactions[1].rate)));
        Assert.Equal("[5,0,0,4]", Reactions.speciesToString(network.inits));
    }

    [Fact]
    public void FindsSpeciesByName()
    {
        Assert.Equal(3, Reactions.idxByName(network, "D"));
        // Lookup is case sensitive, so "d" matches no species and throws.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => Reactions.idxByName(network, "d"));
    }

    [Fact]
    public void ReadsRationals()
    {
        // Fractions are reduced, so 6/8 gives 3/4, and 0.25 becomes 1/4. Underscores are skipped,
        // and a zero denominator yields no value. Exponents that are too small or too large, and
        // NaN, throw instead.
        Assert.Equal(Tuple.Create(3L, 4L), Rationals.fromString("3/4").Value);
        Assert.Equal(Tuple.Create(3L, 4L), Rationals.fromString("6/8").Value);
        Assert.Equal(Tuple.Create(1L, 4L), Rationals.fromString("0.25").Value);
        Assert.Equal(Tuple.Create(1000L, 1L), Rationals.fromString("1_000").Value);
        Assert.Null(Rationals.fromString("1/0"));
        Assert.Throws<OverflowException>(() => Rationals.fromString("1e-20"));
        Assert.Throws<OverflowException>(() => Rationals.fromString("1e19"));
        Assert.Throws<OverflowException>(() => Rationals.fromString("NaN"));
    }

    [Fact]
    public void JoinsAndPairsCollections()
    {
        var pairs = Helper.cartesianProduct(SetModule.OfSeq(new[] { 1, 2 }), SetModule.OfSeq(new[] { "x", "y" }));
        // Pairs put the second set's element first, ordered by that element and then by the first
        // set's.
        Assert.Equal(new[] { Tuple.Create("x", 1), Tuple.Create("x", 2), Tuple.Create("y", 1), Tuple.Create("y", 2) }, pairs);
        Assert.Equal("1, 2", Helper.buildString(new[] { 1, 2 }, ", ", FSharpFunc<int, string>.FromConverter(i => i.ToString())));
    }

    [Fact]
    public void ComparesReactionsWithOneIdByTheirCounts()
    {
        var rate = Tuple.Create(1L, 1L);
        var first = new Reactions.Reaction(0, ListModule.OfSeq(new[] { 1L, 0L }), ListModule.OfSeq(new[] { 0L, 1L }), rate);
        var second = new Reactions.Reaction(0, ListModule.OfSeq(new[] { 1L, 0L }), ListModule.OfSeq(new[] { 0L, 2L }), rate);
        // With equal ids, reactions are ordered by their counts, so products 0,1 sort below 0,2.
        // The set keeps both reactions and drops the repeated first.
        Assert.True(first.CompareTo(second) < 0);
        Assert.True(second.CompareTo((object)first, LanguagePrimitives.GenericComparer) > 0);
        Assert.Equal(2, SetModule.OfSeq(new[] { first, second, first }).Count);
    }
}
