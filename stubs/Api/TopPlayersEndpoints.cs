// Part of the API stand-in: answers a league's seasons and their best players.
using System.Globalization;

namespace TornMentEdition.Api;

public static class TopPlayersEndpoints
{
    /// <summary>
    /// GetLeagueSeasons: the seasons of _League, newest first. GetSeasonBestPlayers: the players
    /// of _League who played in _Season's finished games, filtered by _Position (empty: all),
    /// ordered by their average rating (ApiData.Ratings in each game).
    /// </summary>
    public static void MapTopPlayers(this WebApplication app, ApiData data)
    {
        app.MapGet("/api/Content/GetLeagueSeasons", (HttpRequest req) =>
            Results.Json(data.Leagues.Where(l => l.id == req.Query["_League"])
                .SelectMany(l => l.seasons).OrderDescending()
                .Select(s => new { season = s.ToString() }).ToList()));

        app.MapGet("/api/Report/GetSeasonBestPlayers", (HttpRequest req) =>
        {
            int season = int.TryParse(req.Query["_Season"], out var s) ? s : 0;
            string position = req.Query["_Position"].ToString().Trim();
            var games = data.Games.Where(g => g.league == req.Query["_League"] && g.season == season && data.Finished(g)).ToList();
            var rows = data.Players
                .Where(p => position == "" || string.Equals(p.position, position, StringComparison.OrdinalIgnoreCase))
                .Select(p => (player: p, ratings: games.Where(g => g.home == p.team || g.away == p.team)
                    .Select(g => data.Ratings(g, p.team).First(x => x.player == p).rating).ToList()))
                .Where(r => r.ratings.Count > 0)
                .Select(r => (r.player, r.ratings, average: Math.Round(r.ratings.Average(), 2)))
                .OrderByDescending(r => r.average).ThenBy(r => r.player.name).ThenBy(r => r.player.id)
                .Select((r, i) => Row(data, r.player, i + 1, r.ratings)).ToList();
            return Results.Json(rows);
        });
    }

    /// <summary>
    /// A player with his ratings in the app's cEntityTopPlayers shape; pos is his place.
    /// </summary>
    public static Dictionary<string, object> Row(ApiData data, Player p, int pos, List<double> ratings)
    {
        var team = data.Team(p.team);
        return new Dictionary<string, object>
        {
            ["player_id"] = p.id,
            ["TEAM_ID"] = team.id,
            ["team_name"] = team.name,
            ["team_logo"] = team.logo,
            ["player_nr"] = p.number,
            ["player_name"] = p.name,
            ["player_value"] = p.value.ToString(CultureInfo.InvariantCulture) + "M",
            ["POSITION"] = p.position,
            ["photo_url"] = "https://img.example/players/small/" + p.photo,
            ["nationality"] = p.country,
            ["pos"] = pos,
            ["totalgames"] = ratings.Count,
            ["totalclassification"] = Math.Round(ratings.Sum(), 2),
            ["averageclassification"] = Math.Round(ratings.Average(), 2),
        };
    }
}
