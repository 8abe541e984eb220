/*
 * Turns a list of reactions, each a reactant list and a product list of (name, count) pairs plus a
 * pair of longs as rate, and a list of initial (name, count) pairs into a Network whose species
 * names, per-reaction count vectors and initial amounts all share one index order. fromNetworkList
 * collects every name into an F# set, so the species list comes out sorted and duplicate-free, and
 * that list fixes the position of each species. Each reaction then becomes a Reaction whose
 * reactant and product lists hold one count per species in that order, with its position in the
 * input as id. The reactions are gathered into a set ordered by id. The string helpers map vector
 * positions back to names. The small sealed classes at the end are the function objects that these
 * list maps, folds and filters call.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class Reactions
{
    /// <summary>
    /// Maps a list of (name, count) pairs to a list of strings; its body is
    /// Bootstrap.LabelConverters.GetNames. speciesFromReaction passes each reactant and product
    /// list through it and adds the resulting strings to the species set.
    /// </summary>
    public static FSharpFunc<FSharpList<Tuple<string, long>>, FSharpList<string>> getNames => Bootstrap.LabelConverters.GetNames;

    /// <summary>
    /// Collects the species set from two sources: every reaction's reactant and product names, and
    /// every name in the initial counts. The rate type A and the initial count type B are carried
    /// along but never inspected. A name that appears only in initialCounts still becomes a
    /// species, so it gets a slot in every count vector with zeros in all reactions.
    /// </summary>
    public static FSharpSet<string> speciesFromNetwork<A, B>(FSharpList<Tuple<FSharpList<Tuple<string, long>>, FSharpList<Tuple<string, long>>, A>> reactionList, FSharpList<Tuple<string, B>> initialCounts)
    {
        FSharpSet<string> reactionSpecies = ListModule.Fold<Tuple<FSharpList<Tuple<string, long>>, FSharpList<Tuple<string, long>>, A>, FSharpSet<string>>(SpeciesFromReactionFolder<A>.Instance, SetModule.Empty<string>(), reactionList);
        FSharpSet<string> initialSpecies = ListModule.Fold<Tuple<string, B>, FSharpSet<string>>(InitialSpeciesNameAdder<B>.Instance, SetModule.Empty<string>(), initialCounts);
        // Set union: a name that occurs in reactions and in initialCounts, or several times in
        // either, is kept once.
        return reactionSpecies + initialSpecies;
    }

    /// <summary>
    /// Sums the counts of every pair whose first item equals species, using F# generic equality. It
    /// returns 0 when the species is absent or the list is empty. Example: for
    /// [("A",2);("B",1);("A",1)] and "A", the head matches and gives 2 + speciesCount of the tail.
    /// In the tail "B" is skipped by the loop, and the last pair adds 1, so the result is 3.
    /// </summary>
    public static long speciesCount<A>(FSharpList<Tuple<A, long>> terms, A species)
    {
        while (true)
        {
            FSharpList<Tuple<A, long>> x = terms;
            // An F# list node with a null tail is the empty list, which ends the search with a
            // count of 0.
            if (x.TailOrNull == null)
            {
                return 0L;
            }
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<A>(x.HeadOrDefault.Item1, species))
            {
                // Only a match recurses, adding this count to the rest of the list's total;
                // mismatches just advance terms in the loop. Stack depth therefore grows with the
                // number of matching pairs, not with the list length.
                return x.HeadOrDefault.Item2 + speciesCount<A>(x.TailOrNull, species);
            }
            terms = x.TailOrNull;
        }
    }
    /// <summary>
    /// Builds the dense form of one reaction. Each name in speciesList is mapped to its total
    /// reactant count and to its total product count, so position k of both lists refers to
    /// speciesList[k]. Example: with speciesList [A;B;C], reactants [("A",1);("A",1)] and products
    /// [("C",1)], the result has reactants [2;0;0] and products [0;0;1]. Names in the input lists
    /// that are not in speciesList are dropped.
    /// </summary>
    public static Reaction fromReactionList(FSharpList<string> speciesList, int i, FSharpList<Tuple<string, long>> reactantsList, FSharpList<Tuple<string, long>> productsList, Tuple<long, long> rate)
    {
        return new Reaction(i, ListModule.Map<string, long>(new ReactantCounter(reactantsList), speciesList), ListModule.Map<string, long>(new ProductCounter(productsList), speciesList), rate);
    }

    /// <summary>
    /// Folds over initialCounts, adding the count of each pair whose name equals name and starting
    /// from 0. Repeated entries are therefore summed, and an unknown name yields 0.
    /// </summary>
    public static long sumByName<A>(A name, FSharpList<Tuple<A, long>> initialCounts)
    {
        return Microsoft.FSharp.Collections.ListModule.Fold<Tuple<A, long>, long>(new NamedCountSummer<A>(name), 0L, initialCounts);
    }

    /// <summary>
    /// Produces one initial amount per species, in speciesList order. Example: species [A;B] with
    /// initial counts [("B",5);("B",2)] gives [0;7].
    /// </summary>
    public static FSharpList<long> initialSum<A>(FSharpList<A> speciesList, FSharpList<Tuple<A, long>> initialCounts)
    {
        return ListModule.Map<A, long>(new InitialCountLookup<A>(initialCounts), speciesList);
    }

    /// <summary>
    /// Main entry point from the list form to a Network. The species list, each reaction's count
    /// vectors and the initial vector all come from the same speciesList, so their positions line
    /// up.
    /// </summary>
    public static Network fromNetworkList(FSharpList<Tuple<FSharpList<Tuple<string, long>>, FSharpList<Tuple<string, long>>, Tuple<long, long>>> reactionList, FSharpList<Tuple<string, long>> initialCounts)
    {
        // Converting the set to a list yields its elements in ascending order, so species indices
        // follow sorted name order rather than the order names first appear.
        var speciesList = SetModule.ToList<string>(speciesFromNetwork<Tuple<long, long>, long>(reactionList, initialCounts));
        // MapIndexed hands each reaction its zero-based position in reactionList, and that
        // position becomes the Reaction id.
        var reactions = ListModule.MapIndexed<Tuple<FSharpList<Tuple<string, long>>, FSharpList<Tuple<string, long>>, Tuple<long, long>>, Reaction>(new ReactionFactory(speciesList), reactionList);
        // The ids from MapIndexed are distinct, so no two Reactions compare equal and none
        // collapse in the set. Since Reaction comparison checks the id first, the set keeps the
        // input order.
        return new Network(Microsoft.FSharp.Collections.ListModule.Fold<Reaction, FSharpSet<Reaction>>(ReactionSetAdder.Instance, SetModule.Empty<Reaction>(), reactions), speciesList, initialSum<string>(speciesList, initialCounts));
    }

    /// <summary>
    /// Formats a count vector by turning each value into its decimal text with
    /// LongToStringFormatter. Helper.buildString receives "," as separator, and the result is
    /// wrapped in square brackets.
    /// </summary>
    public static string speciesToString(FSharpList<long> species)
    {
        return String.Format("[{0}]", Helper.buildString(species, ",", LongToStringFormatter.Instance));
    }

    /// <summary>
    /// Renders a reaction as "&lt;reactants&gt; -&gt; &lt;products&gt;". Each side pairs every
    /// count with its species index, keeps only counts above zero, and passes those (index, count)
    /// pairs to maker with " + " as separator. A side with no positive counts prints "NULL", so a
    /// pure decay prints with "NULL" on the right.
    /// </summary>
    public static string reactionStringMaker<networkType>(FSharpFunc<Tuple<int, long>, String> maker, networkType network, Reaction reaction)
    {
        // The index from Indexed is the species position, which maker uses to look up the name in
        // the network; the filter drops zero and negative entries.
        var reactantItems = ListModule.Filter<Tuple<int, long>>(PositiveReactantFilter.Instance, ListModule.Indexed<long>(reaction.reactants));
        var reactants = reactantItems.Length > 0 ? Helper.buildString(reactantItems, " + ", maker) : "NULL";
        var productItems = ListModule.Filter<Tuple<int, long>>(PositiveProductFilter.Instance, ListModule.Indexed<long>(reaction.products));
        var products = productItems.Length > 0 ? Helper.buildString(productItems, " + ", maker) : "NULL";
        return string.Format("{0} -> {1}", reactants, products);
    }
    /// <summary>
    /// Compact form: each item prints as count followed by name with no space. For example, (0, 2)
    /// with species [A;B] prints "2A".
    /// </summary>
    public static string reactionString(Network network, Reaction reaction)
    {
        return reactionStringMaker<Network>(new ReactionItemFormatter(network), network, reaction);
    }
    /// <summary>
    /// Expanded form: each item prints the species name repeated count times, passed to
    /// Helper.buildString with " + " as separator; for example, a count of 2 for A gives the name A
    /// twice.
    /// </summary>
    public static string reactionStringExpanded(Network network, Reaction reaction)
    {
        return reactionStringMaker<Network>(new RepeatedSpeciesFormatter(network), network, reaction);
    }

    /// <summary>
    /// Adds the names of every reactant and product to species. The rate is not used.
    /// </summary>
    public static FSharpSet<string> speciesFromReaction<a>(FSharpSet<string> species, FSharpList<Tuple<string, long>> reactants, FSharpList<Tuple<string, long>> products, a rate)
    {
        return species + SetModule.OfList<string>(getNames.Invoke(reactants)) + SetModule.OfList<string>(getNames.Invoke(products));
    }

    /// <summary>
    /// Orders two reactions by their reactant counts, then their product counts, then their rate:
    /// the fields besides the id that Equals and GetHashCode cover.
    /// </summary>
    public static int compareReactionBodyWith(IComparer comp, Reaction x, Reaction y, Unit _)
    {
        // F# lists compare element by element through comp. The first differing count decides, and
        // a list that is a prefix of the other sorts first.
        int num = x.reactantCounts.CompareTo(y.reactantCounts, comp);
        if(num != 0)
        {
            return num;
        }
        num = x.productCounts.CompareTo(y.productCounts, comp);
        if(num != 0)
        {
            return num;
        }
        // The rate pair is compared structurally: first component, then second.
        return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Tuple<long, long>>(comp, x.rateConstant, y.rateConstant);
    }

    /// <summary>
    /// Same ordering as compareReactionBodyWith, using F#'s default generic comparer.
    /// </summary>
    public static int compareReactionBody(Reaction x, Reaction y, Unit _)
    {
        return compareReactionBodyWith(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, x, y, _);
    }

    /// <summary>
    /// Returns the position of the first name equal to name under ordinal string equality; the
    /// result is the index used in the reaction and initial count vectors. List.findIndex throws
    /// when no name matches, so callers need a name that exists.
    /// </summary>
    public static int idxByName(Reactions.Network network, string name)
    {
        return Microsoft.FSharp.Collections.ListModule.FindIndex<string>(new NameMatcher(name), network.names);
    }


    /// <summary>
    /// Immutable record for one reaction: an id plus reactant and product count vectors aligned
    /// with a network's species list, and a pair of longs as rate. Ordering puts the id first and
    /// then the body. Equality and hashing use all four fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Reaction : IEquatable<Reaction>, IStructuralEquatable, IComparable<Reaction>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int reactionId;

        /// <summary>
        /// Position k holds how many of species k the reaction consumes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<long> reactantCounts;

        /// <summary>
        /// Position k holds how many of species k the reaction produces.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<long> productCounts;

        /// <summary>
        /// Pair of longs; equality compares both components, and hashing mixes both.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Tuple<long, long> rateConstant;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int id => reactionId;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<long> reactants => reactantCounts;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<long> products => productCounts;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Tuple<long, long> rate => rateConstant;

        public Reaction(int id, FSharpList<long> reactants, FSharpList<long> products, Tuple<long, long> rate)
        {
            this.reactionId = id;
            this.reactantCounts = reactants;
            this.productCounts = products;
            this.rateConstant = rate;
        }
        public override string ToString()
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Reaction, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Reaction, string>,Unit,string,string,Reaction>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Orders by id first, so two reactions with different ids never reach the body comparison.
        /// A null argument sorts below this instance and yields 1.
        /// </summary>
        public int CompareTo(Reaction obj)
        {
            if((obj != null))
            {
                int thisId = reactionId;
                int otherId = obj.reactionId;
                // (a > b) - (a < b) gives -1, 0 or 1 without subtracting the ids, which could
                // overflow for ids of opposite sign.
                int num = (thisId > otherId ? 1 : 0) - (thisId < otherId ? 1 : 0);
                if(num < 0)
                {
                    return num;
                }
                if(num > 0)
                {
                    return num;
                }
                // Ids tie, so reactant counts, product counts and rate decide.
                return compareReactionBody(this, obj, null);
            }
            return 1;
        }
        /// <summary>
        /// Non-generic entry point. A non-Reaction argument makes the cast throw
        /// InvalidCastException, and null falls through to the null case.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((Reaction)obj);
        }
        /// <summary>
        /// Structural variant that threads comp into the list and rate comparisons; otherwise the
        /// same as CompareTo(Reaction).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast happens before the null test, so an object that is not a Reaction throws
            // rather than returning 1.
            Reaction other = (Reaction)obj;
            if((obj != null))
            {
                int thisId = reactionId;
                int otherId = other.reactionId;
                int num = (thisId > otherId ? 1 : 0) - (thisId < otherId ? 1 : 0);
                if(num < 0)
                {
                    return num;
                }
                if(num > 0)
                {
                    return num;
                }
                return compareReactionBodyWith(comp, this, other, null);
            }
            return 1;
        }
        /// <summary>
        /// Combines the four fields in the order rate, products, reactants, id. At each step the
        /// running value is shifted left by 6 and right by 2, those shifts are added to the field
        /// hash, and the fixed constant is added. Every field that Equals checks feeds the hash, so
        /// equal reactions hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            long numerator = rateConstant.Item1;
            long denominator = rateConstant.Item2;
            // Folds the 64-bit first rate component to 32 bits by XOR-ing its low and high halves;
            // the second component is folded the same way on the next line.
            int num3 = (int)numerator ^ (int)(numerator >> 32);
            // The first folded value is multiplied by 33 (shift by 5 plus itself) and XOR-ed with
            // the second. Because num is still 0, the mixing term adds nothing here. Example: rate
            // (3, 1) gives 99 XOR 1 = 98 before the constant is added.
            num = -1640531527 + ((((num3 << 5) + num3) ^ ((int)denominator ^ (int)(denominator >> 32))) + ((num << 6) + (num >> 2)));
            int fieldHash = productCounts.GetHashCode(comp);
            num = -1640531527 + (fieldHash + ((num << 6) + (num >> 2)));
            fieldHash = reactantCounts.GetHashCode(comp);
            num = -1640531527 + (fieldHash + ((num << 6) + (num >> 2)));
            fieldHash = reactionId;
            return -1640531527 + (fieldHash + ((num << 6) + (num >> 2)));
        }
        /// <summary>
        /// Uses F#'s default equality comparer so the result matches GetHashCode(IEqualityComparer)
        /// under generic equality.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Field-by-field equality that passes comp into the list comparisons. A non-Reaction
        /// argument is simply unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if(this != null)
            {
                Reaction reaction = obj as Reaction;
                if(reaction != null)
                {
                    if(reactionId == reaction.reactionId)
                    {
                        if(reactantCounts.Equals(reaction.reactantCounts, comp))
                        {
                            if(productCounts.Equals(reaction.productCounts, comp))
                            {
                                // The rate components are compared directly with ==, without going
                                // through comp.
                                if(rateConstant.Item1 == reaction.rateConstant.Item1)
                                {
                                    return rateConstant.Item2 == reaction.rateConstant.Item2;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Typed equality: same id, and reactant lists, product lists and rate equal under F#
        /// structural equality; null compares unequal.
        /// </summary>
        public bool Equals(Reaction obj)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    if(reactionId == obj.reactionId)
                    {
                        if(Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<long>>(reactantCounts, obj.reactantCounts))
                        {
                            if(Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<long>>(productCounts, obj.productCounts))
                            {
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Tuple<long, long>>(rateConstant, obj.rateConstant);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Any argument that is not a Reaction, null included, is unequal; otherwise this defers to
        /// the typed overload.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Reaction reaction = obj as Reaction;
            if(reaction != null)
            {
                return Equals(reaction);
            }
            return false;
        }
    }

    /// <summary>
    /// Immutable record for a whole network: the reactions, the species names whose order defines
    /// every vector index, and the initial amount per species. Comparison, equality and hashing
    /// cover all three fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Network : IEquatable<Network>, IStructuralEquatable, IComparable<Network>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpSet<Reaction> reactionSet;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<string> speciesNames;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpList<long> initialCounts;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpSet<Reaction> reactions => reactionSet;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<string> names => speciesNames;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<long> inits => initialCounts;
        public Network(FSharpSet<Reaction> reactions, FSharpList<string> names, FSharpList<long> inits)
        {
            this.reactionSet = reactions;
            this.speciesNames = names;
            this.initialCounts = inits;
        }
        public override string ToString()
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Network, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Network, string>,Unit,string,string,Network>("%+A")).Invoke(this);
        }
        /// <summary>
        /// Lexicographic: reaction sets first, then names, then initial counts, with F#'s default
        /// comparer; null compares as smaller.
        /// </summary>
        public int CompareTo(Network obj)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    // The two nested tests on num just return it when non-zero and go on to the
                    // names when it is zero.
                    int num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpSet<Reaction>>(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, reactionSet, obj.reactionSet);
                    if(num >= 0)
                    {
                        if(num <= 0)
                        {
                            int num2 = speciesNames.CompareTo(obj.speciesNames, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                            if(num2 >= 0)
                            {
                                if(num2 <= 0)
                                {
                                    return initialCounts.CompareTo(obj.initialCounts, Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer);
                                }
                                return num2;
                            }
                            return num2;
                        }
                        return num;
                    }
                    return num;
                }
                return 1;
            }
            return (obj == null).CompareTo(true);
        }
        public int CompareTo(object obj)
        {
            return CompareTo((Network)obj);
        }
        /// <summary>
        /// Same ordering as CompareTo(Network) with comp in place of the default comparer. A
        /// non-Network argument makes the cast throw.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            Network obj2 = (Network)obj;
            if(this != null)
            {
                if(obj2 != null)
                {
                    int num = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpSet<Reaction>>(comp, reactionSet, obj2.reactionSet);
                    if(num >= 0)
                    {
                        if(num <= 0)
                        {
                            int num2 = speciesNames.CompareTo(obj2.speciesNames, comp);
                            if(num2 >= 0)
                            {
                                if(num2 <= 0)
                                {
                                    return initialCounts.CompareTo(obj2.initialCounts, comp);
                                }
                                return num2;
                            }
                            return num2;
                        }
                        return num;
                    }
                    return num;
                }
                return 1;
            }
            return (obj2 == null).CompareTo(true);
        }
        /// <summary>
        /// Mixes initial counts, names, then the reaction set, with the same shift-and-add step and
        /// constant as Reaction's hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            int fieldHash = initialCounts.GetHashCode(comp);
            num = -1640531527 + (fieldHash + ((num << 6) + (num >> 2)));
            fieldHash = speciesNames.GetHashCode(comp);
            num = -1640531527 + (fieldHash + ((num << 6) + (num >> 2)));
            fieldHash = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpSet<Reaction>>(comp, reactionSet);
            return -1640531527 + (fieldHash + ((num << 6) + (num >> 2)));
        }
        public sealed override int GetHashCode()
        {
            return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Equal when reaction sets, name lists and initial counts all match under comp; any
        /// non-Network argument is unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if(this != null)
            {
                Network network = obj as Network;
                if(network != null)
                {
                    if(Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpSet<Reaction>>(comp, reactionSet, network.reactionSet))
                    {
                        if(speciesNames.Equals(network.speciesNames, comp))
                        {
                            return initialCounts.Equals(network.initialCounts, comp);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Typed equality over the three fields using F# structural equality; null is unequal.
        /// </summary>
        public bool Equals(Network obj)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    if(Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpSet<Reaction>>(reactionSet, obj.reactionSet))
                    {
                        if(Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(speciesNames, obj.speciesNames))
                        {
                            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<long>>(initialCounts, obj.initialCounts);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }
        /// <summary>
        /// Anything that is not a Network, including null, is unequal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Network network = obj as Network;
            if(network != null)
            {
                return Equals(network);
            }
            return false;
        }
    }

    /// <summary>
    /// Function object that returns the first item of a (name, count) pair and ignores the count.
    /// </summary>
    [Serializable]
    internal sealed class SpeciesNameSelector : FSharpFunc<Tuple<string, long>, string>
    {
        [DebuggerNonUserCode]
        internal SpeciesNameSelector()
        {
        }
        public override string Invoke(Tuple<string, long> tupledArg)
        {
            return tupledArg.Item1;
        }
        internal static readonly SpeciesNameSelector Instance = new SpeciesNameSelector();
    }

    /// <summary>
    /// Function object that maps a list through the captured mapping function, keeping order and
    /// length.
    /// </summary>
    [Serializable]
    internal sealed class SpeciesNameMapper : FSharpFunc<FSharpList<Tuple<string, long>>, FSharpList<string>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Tuple<string, long>, string> mapping;

        [DebuggerNonUserCode]
        internal SpeciesNameMapper(FSharpFunc<Tuple<string, long>, string> mapping)
        {
            this.mapping = mapping;
        }
        public override FSharpList<string> Invoke(FSharpList<Tuple<string, long>> list)
        {
            return ListModule.Map<Tuple<string, long>, string>(mapping, list);
        }
    }

    /// <summary>
    /// Fold step for speciesFromNetwork: unpacks one reaction tuple and adds its reactant and
    /// product names to the running set.
    /// </summary>
    [Serializable]
    internal sealed class SpeciesFromReactionFolder<a> : OptimizedClosures.FSharpFunc<FSharpSet<string>, Tuple<FSharpList<Tuple<string, long>>, FSharpList<Tuple<string, long>>, a>, FSharpSet<string>>
    {
        [DebuggerNonUserCode]
        internal SpeciesFromReactionFolder()
        {
        }
        public override FSharpSet<string> Invoke(FSharpSet<string> species, Tuple<FSharpList<Tuple<string, long>>, FSharpList<Tuple<string, long>>, a> tupledArg)
        {
            return Reactions.speciesFromReaction<a>(species, tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
        }
        internal static readonly SpeciesFromReactionFolder<a> Instance = new SpeciesFromReactionFolder<a>();
    }

    /// <summary>
    /// Fold step that adds an initial count's name to the set and ignores its value; adding a name
    /// twice leaves the set unchanged.
    /// </summary>
    [Serializable]
    internal sealed class InitialSpeciesNameAdder<b> : OptimizedClosures.FSharpFunc<FSharpSet<string>, Tuple<string, b>, FSharpSet<string>>
    {
        [DebuggerNonUserCode]
        internal InitialSpeciesNameAdder()
        {
        }
        public override FSharpSet<string> Invoke(FSharpSet<string> names, Tuple<string, b> tupledArg)
        {
            return names.Add(tupledArg.Item1);
        }
        internal static readonly InitialSpeciesNameAdder<b> Instance = new InitialSpeciesNameAdder<b>();
    }

    /// <summary>
    /// Captures one reaction's reactant list so ListModule.Map can ask for each species' total
    /// reactant count.
    /// </summary>
    [Serializable]
    internal sealed class ReactantCounter : FSharpFunc<string, long>
    {
        public FSharpList<Tuple<string, long>> reactantsList;

        [DebuggerNonUserCode]
        internal ReactantCounter(FSharpList<Tuple<string, long>> reactantsList)
        {
            this.reactantsList = reactantsList;
        }
        public override long Invoke(string species)
        {
            return Reactions.speciesCount<string>(reactantsList, species);
        }
    }

    [Serializable]
    internal sealed partial class ProductCounter : FSharpFunc<string, long>
    {
        /// <summary>
        /// The product list of one reaction; each call sums the product counts for the requested
        /// species, 0 if absent.
        /// </summary>
        public FSharpList<Tuple<string, long>> productsList;

        [DebuggerNonUserCode]
        internal ProductCounter(FSharpList<Tuple<string, long>> productsList)
        {
            this.productsList = productsList;
        }
        public override long Invoke(string species)
        {
            return Reactions.speciesCount<string>(productsList, species);
        }
    }

    /// <summary>
    /// Fold step for sumByName: adds a pair's count to the accumulator only when its name equals
    /// the captured name.
    /// </summary>
    [Serializable]
    internal sealed class NamedCountSummer<a> : OptimizedClosures.FSharpFunc<long, Tuple<a, long>, long>
    {
        public a name;

        [DebuggerNonUserCode]
        internal NamedCountSummer(a name)
        {
            this.name = name;
        }
        public override long Invoke(long acc, Tuple<a, long> tupledArg)
        {
            a item = tupledArg.Item1;
            long item2 = tupledArg.Item2;
            return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<a>(item, name) ? (acc + item2) : acc;
        }
    }

    [Serializable]
    internal sealed partial class InitialCountLookup<a> : FSharpFunc<a, long>
    {
        /// <summary>
        /// Initial (name, count) pairs; each call sums those whose name equals the species passed
        /// in.
        /// </summary>
        public FSharpList<Tuple<a, long>> initialCounts;

        [DebuggerNonUserCode]
        internal InitialCountLookup(FSharpList<Tuple<a, long>> initialCounts)
        {
            this.initialCounts = initialCounts;
        }
        public override long Invoke(a species)
        {
            return Reactions.sumByName<a>(species, initialCounts);
        }
    }

    /// <summary>
    /// Indexed map step for fromNetworkList. It receives the reaction's position i and its tuple,
    /// and builds a Reaction over the captured species list with i as id.
    /// </summary>
    [Serializable]
    internal sealed class ReactionFactory : OptimizedClosures.FSharpFunc<int, Tuple<FSharpList<Tuple<string, long>>, FSharpList<Tuple<string, long>>, Tuple<long, long>>, Reactions.Reaction>
    {
        public FSharpList<string> speciesList;

        [DebuggerNonUserCode]
        internal ReactionFactory(FSharpList<string> speciesList)
        {
            this.speciesList = speciesList;
        }
        public override Reactions.Reaction Invoke(int i, Tuple<FSharpList<Tuple<string, long>>, FSharpList<Tuple<string, long>>, Tuple<long, long>> tupledArg)
        {
            return Reactions.fromReactionList(speciesList, i, tupledArg.Item1, tupledArg.Item2, tupledArg.Item3);
        }
    }

    /// <summary>
    /// Fold step that inserts each Reaction into a set ordered by Reaction comparison.
    /// </summary>
    [Serializable]
    internal sealed class ReactionSetAdder : OptimizedClosures.FSharpFunc<FSharpSet<Reactions.Reaction>, Reactions.Reaction, FSharpSet<Reactions.Reaction>>
    {
        [DebuggerNonUserCode]
        internal ReactionSetAdder()
        {
        }
        public override FSharpSet<Reactions.Reaction> Invoke(FSharpSet<Reactions.Reaction> state, Reactions.Reaction x)
        {
            return state.Add(x);
        }
        internal static readonly ReactionSetAdder Instance = new ReactionSetAdder();
    }

    /// <summary>
    /// Formats one count as plain decimal text for speciesToString.
    /// </summary>
    [Serializable]
    internal sealed class LongToStringFormatter : FSharpFunc<long, string>
    {
        [DebuggerNonUserCode]
        internal LongToStringFormatter()
        {
        }
        public override string Invoke(long x)
        {
            return String.Format("{0}", x);
        }
        internal static readonly LongToStringFormatter Instance = new LongToStringFormatter();
    }

    /// <summary>
    /// Keeps an (index, count) pair only when the count is above zero, so zero entries do not print
    /// on the reactant side.
    /// </summary>
    [Serializable]
    internal sealed class PositiveReactantFilter : FSharpFunc<Tuple<int, long>, bool>
    {
        [DebuggerNonUserCode]
        internal PositiveReactantFilter()
        {
        }
        public override bool Invoke(Tuple<int, long> tupledArg)
        {
            long item2 = tupledArg.Item2;
            return item2 > 0L;
        }
        internal static readonly PositiveReactantFilter Instance = new PositiveReactantFilter();
    }

    /// <summary>
    /// Same positive-count test as PositiveReactantFilter, applied to the product side.
    /// </summary>
    [Serializable]
    internal sealed class PositiveProductFilter : FSharpFunc<Tuple<int, long>, bool>
    {
        [DebuggerNonUserCode]
        internal PositiveProductFilter()
        {
        }
        public override bool Invoke(Tuple<int, long> tupledArg)
        {
            long item2 = tupledArg.Item2;
            return item2 > 0L;
        }
        internal static readonly PositiveProductFilter Instance = new PositiveProductFilter();
    }

    /// <summary>
    /// Formats an (index, count) item as the count followed directly by the species name at that
    /// index. Example: (1, 3) with names [A;B] gives "3B". The index must be within the network's
    /// names list.
    /// </summary>
    [Serializable]
    internal sealed class ReactionItemFormatter : FSharpFunc<Tuple<int, long>, string>
    {
        public Reactions.Network network;

        [DebuggerNonUserCode]
        internal ReactionItemFormatter(Reactions.Network network)
        {
            this.network = network;
        }
        public override string Invoke(Tuple<int, long> tupledArg)
        {
            int item = tupledArg.Item1;
            long item2 = tupledArg.Item2;
            return String.Format("{0}{1}", item2, this.network.speciesNames[item]);
        }
    }

    /// <summary>
    /// Ignores its argument and always returns the name at the captured index;
    /// RepeatedSpeciesFormatter uses it to turn each element of a range into the same name.
    /// </summary>
    [Serializable]
    internal sealed class SpeciesNameByIndex : FSharpFunc<int, string>
    {
        public Reactions.Network network;

        public int speciesIndex;

        [DebuggerNonUserCode]
        internal SpeciesNameByIndex(Reactions.Network network, int speciesIndex)
        {
            this.network = network;
            this.speciesIndex = speciesIndex;
        }
        public override string Invoke(int _)
        {
            return this.network.speciesNames[this.speciesIndex];
        }
    }

    [Serializable]
    internal sealed class RepeatedSpeciesFormatter : FSharpFunc<Tuple<int, long>, string>
    {
        public Reactions.Network network;

        [DebuggerNonUserCode]
        internal RepeatedSpeciesFormatter(Reactions.Network network)
        {
            this.network = network;
        }
        /// <summary>
        /// Builds the range 1..count, after narrowing the count to int, and maps every element to
        /// the species name. Count 3 for species A gives three copies of A, passed to
        /// Helper.buildString with " + ". The positive filter in reactionStringMaker ensures the
        /// range is never empty.
        /// </summary>
        public override string Invoke(Tuple<int, long> tupledArg)
        {
            int i = tupledArg.Item1;
            long item = tupledArg.Item2;
            return Helper.buildString<int>(Microsoft.FSharp.Collections.SeqModule.ToList<int>(Microsoft.FSharp.Core.Operators.CreateSequence<int>(Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(1, 1, (int)item))), " + ", new SpeciesNameByIndex(network, i));
        }
    }

    /// <summary>
    /// Predicate for idxByName: ordinal equality between the captured name and each candidate; the
    /// static string.Equals also accepts null on either side.
    /// </summary>
    [Serializable]
    internal sealed class NameMatcher : FSharpFunc<string, bool>
    {
        public string name;

        [DebuggerNonUserCode]
        internal NameMatcher(string name)
        {
            this.name = name;
        }
        public override bool Invoke(string y)
        {
            return string.Equals(this.name, y);
        }
    }
}
