// Reads the CRN file named on the command line and prints its species, their initial amounts and
// its reactions with their rates.
using System;
using System.IO;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- FILE.crn");
    return 2;
}
Reactions.Network network;
try
{
    network = CrnParse.parse(File.ReadAllText(args[0]));
}
catch (Exception e)
{
    Console.Error.WriteLine("{0}: {1}", args[0], e.Message);
    return 1;
}
Console.WriteLine("species: {0}", string.Join(", ", network.names));
Console.WriteLine("initial amounts: {0}", Reactions.speciesToString(network.inits));
foreach (Reactions.Reaction reaction in network.reactions)
{
    Console.WriteLine("{0}  rate {1}/{2}", Reactions.reactionString(network, reaction), reaction.rate.Item1, reaction.rate.Item2);
}
return 0;
