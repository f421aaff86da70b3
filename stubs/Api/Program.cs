// Stand-in for the app's web API and the news feed: serves them on 127.0.0.1 from the JSON files
// in its data folder. Usage: dotnet run --project stubs/Api -- [--data DIR] [--port N]
using TornMentEdition.Api;

string dataDir = ApiServer.DefaultDataDir;
int port = 5080;
for (int i = 0; i + 1 < args.Length; i++)
{
    if (args[i] == "--data") dataDir = args[i + 1];
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
}
var app = await ApiServer.StartAsync(dataDir, port);
Console.WriteLine("API stand-in on " + ApiServer.Address(app));
await app.WaitForShutdownAsync();
