using System.Text.Json.Nodes;
using TornMentEdition.Api;

namespace TornMentEdition.Tests;

static class TestData
{
    /// <summary>
    /// A copy of the API stand-in's data folder whose games the test has changed.
    /// </summary>
    public static string WithGames(Action<JsonArray> change)
    {
        var dir = Directory.CreateTempSubdirectory("data").FullName;
        foreach (var file in Directory.GetFiles(ApiServer.DefaultDataDir))
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        var games = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "games.json"))).AsArray();
        change(games);
        File.WriteAllText(Path.Combine(dir, "games.json"), games.ToJsonString());
        return dir;
    }
}
