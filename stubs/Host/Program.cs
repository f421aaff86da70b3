// Stand-in for the phone: starts the app with the API stand-in, plays the steps given as
// arguments and prints the screen. Usage: dotnet run --project stubs/Host -- [--data DIR] [--home DIR] [steps]
using TornMentEdition.Host;

string data = null, home = null;
var steps = new List<string>();
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--data") data = args[++i];
    else if (args[i] == "--home") home = args[++i];
    else steps.Add(args[i]);
}
using var phone = Phone.Start(data, home);
foreach (var step in steps)
{
    try
    {
        phone.Step(step);
    }
    catch (ArgumentException e)
    {
        Console.Write(phone.Render());
        Console.Error.WriteLine("step " + step + ": " + e.Message);
        return 1;
    }
}
Console.Write(phone.Render());
return 0;
