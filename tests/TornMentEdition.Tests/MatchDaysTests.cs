/*
 * Exercises ConsultasAPI.Jornadas.GetPjCompGames against two servers, the local API server and a
 * one-shot HttpListener, pointing it at each through the static UtilsAPI.apilocal. The first test
 * compares the returned stadium groups with the games a week from today in the data. The second
 * answers with an empty JSON object and expects null.
 */
using System.Net;
using System.Text;
using TornMentEdition.Api;
using TornMentEdition.Helpers;

namespace TornMentEdition.Tests;

public class MatchDaysTests
{
    [Fact]
    public async Task The_nearest_match_day_from_today_is_grouped_by_stadium()
    {
        var api = await ApiServer.StartAsync(ApiServer.DefaultDataDir);
        try
        {
            // apilocal is static and shared, so it must be set before the query runs.
            UtilsAPI.apilocal = ApiServer.Address(api);
            var groups = await new ConsultasAPI.Jornadas().GetPjCompGames();
            // The stand-in's games are a week apart; today's start before now, so next week's come.
            var data = new ApiData(ApiServer.DefaultDataDir);
            // ApiData reads the same directory the server answers from, so the expected games come
            // from the same data.
            var next = data.Games.Where(g => data.KickOff(g).Date == DateTime.Today.AddDays(7)).ToList();
            // Both stadium lists are sorted, so only their contents and count are compared.
            Assert.Equal(next.Select(g => data.Team(g.home).stadium).OrderBy(s => s), groups.Select(g => g.Stadium).OrderBy(s => s));
            var first = groups.First(g => g.Stadium == data.Team(next[0].home).stadium);
            Assert.Equal(data.Team(next[0].home).city, first.City);
            Assert.Single(first.Games);
        }
        finally
        {
            await api.StopAsync();
        }
    }

    [Fact]
    public async Task An_answer_without_match_days_gives_null()
    {
        using var listener = new HttpListener();
        // Next's upper bound is exclusive, so the port falls in 20000 to 59999.
        var port = new Random().Next(20000, 60000);
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // Serves a single request with the body {} and then closes the response; no later request
        // is answered.
        _ = Task.Run(async () =>
        {
            var context = await listener.GetContextAsync();
            var body = Encoding.UTF8.GetBytes("{}");
            await context.Response.OutputStream.WriteAsync(body);
            context.Response.Close();
        });
        UtilsAPI.apilocal = $"http://127.0.0.1:{port}";
        Assert.Null(await new ConsultasAPI.Jornadas().GetPjCompGames());
    }
}
