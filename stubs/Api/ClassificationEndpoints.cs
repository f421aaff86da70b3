// Part of the API stand-in: answers the league tables (GetMyLeague, GetMyLeagueMLS) and a club's squad (ListPlayers).
namespace TornMentEdition.Api;

public static class ClassificationEndpoints
{
    /// <summary>
    /// GetMyLeague and GetMyLeagueMLS: the table of league (its newest season) from the finished
    /// games; ListPlayers: the squad of the club _Entidade, 15 a page by _LastRecord (the page index),
    /// or the players database when _Entidade is 0.
    /// </summary>
    public static void MapClassification(this WebApplication app, ApiData data)
    {
        foreach (var path in new[] { "/api/Bet/GetMyLeague", "/api/Bet/GetMyLeagueMLS" })
            app.MapGet(path, (HttpRequest req) => Results.Json(Table(data, req.Query["league"])));
        app.MapGet("/api/Content/ListPlayers", (HttpRequest req) =>
        {
            int club = int.TryParse(req.Query["_Entidade"], out var c) ? c : 0;
            if (club == 0) return PlayersDatabaseEndpoints.PlayersDatabase(req, data);
            int page = int.TryParse(req.Query["_LastRecord"], out var n) ? n : 0;
            return Results.Json(data.Players.Where(p => p.team == club).OrderBy(p => p.number)
                .Skip(page * 15).Take(15).Select(data.PlayerRow).ToList());
        });
    }

    /// <summary>
    /// The cClassificacao payload: rows by points, goal difference, goals scored; last_1 is the
    /// newest result. Places 1-2 promote, 3-4 go to the play-offs, the last one goes down.
    /// </summary>
    static object Table(ApiData data, string id)
    {
        var league = data.Leagues.FirstOrDefault(l => l.id == id);
        if (league == null)
            return new { HasError = true, ErrorDescription = "League not found", standings = new { table = new List<object>() } };
        int season = league.seasons.Max();
        var games = data.Games.Where(g => g.league == league.id && g.season == season).ToList();
        var played = games.Where(data.Finished).OrderByDescending(data.KickOff).ToList();
        var rows = games.SelectMany(g => new[] { g.home, g.away }).Distinct().Select(team =>
        {
            var results = played.Where(g => g.home == team || g.away == team).Select(g =>
            {
                var (scored, conceded) = ApiData.Goals(g, team);
                return (scored, conceded, mark: scored > conceded ? "W" : scored == conceded ? "D" : "L");
            }).ToList();
            return (team, results, points: results.Sum(r => r.mark == "W" ? 3 : r.mark == "D" ? 1 : 0),
                diff: results.Sum(r => r.scored - r.conceded), scored: results.Sum(r => r.scored));
        }).OrderByDescending(r => r.points).ThenByDescending(r => r.diff).ThenByDescending(r => r.scored)
          .ThenBy(r => data.Team(r.team).name).ToList();
        var table = rows.Select((r, i) =>
        {
            var team = data.Team(r.team);
            var last = r.results.Select(x => x.mark).Concat(Enumerable.Repeat("", 6)).ToList();
            return new
            {
                position = i + 1,
                team = new { team.id, team.name, crestUrl = team.logo },
                playedGames = r.results.Count,
                goalDifference = r.diff,
                r.points,
                backcolor = i < 2 ? "#2E7D32" : i < 4 ? "#1565C0" : i == rows.Count - 1 ? "#C62828" : "transparent",
                last_1 = last[0], last_2 = last[1], last_3 = last[2], last_4 = last[3], last_5 = last[4], last_6 = last[5],
            };
        }).ToList();
        return new
        {
            DateTable = played.Count > 0 ? data.KickOff(played[0]).ToString("yyyy-MM-dd") : "",
            HasError = false,
            competition = new { href = "/competitions/" + league.id },
            season = new { id = season },
            standings = new { table },
        };
    }
}
