// Calls CallaTor's handler as the host program does and prints the result.
// Usage: dotnet run --project examples/CallaTorExample -- SETTINGS.json GetBills|GetBillDetails|GetSpecifiedBills [INPUT.json]
using System;
using System.IO;
using CallaTor;

if (args.Length < 2)
{
    Console.WriteLine("Usage: CallaTorExample SETTINGS.json GetBills|GetBillDetails|GetSpecifiedBills [INPUT.json]");
    return 1;
}
var handler = new ZaldavexBillServiceHandler(File.ReadAllText(args[0]));
string input = args.Length > 2 ? File.ReadAllText(args[2]) : "";
var result = args[1] switch
{
    "GetBills" => handler.GetBills(input),
    "GetBillDetails" => handler.GetBillDetails(input),
    "GetSpecifiedBills" => handler.GetSpecifiedBills(input),
    _ => throw new ArgumentException("Unknown call: " + args[1])
};
Console.WriteLine("Success: " + result.Success);
Console.WriteLine("ErrorMessage: " + result.ErrorMessage);
Console.WriteLine("RequestResult: " + result.RequestResult);
return result.Success ? 0 : 2;
