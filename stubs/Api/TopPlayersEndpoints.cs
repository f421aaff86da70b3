using System.Globalization;

namespace TornMentEdition.Api;

public static class TopPlayersEndpoints
{
    /// <summary>
    /// GetLeagueSeasons: the seasons of _League, newest first. GetSeasonBestPlayers: the players
    /// of _League who played in _Season's finished games, filtered by _Position (empty: all),
    /// ordered by their average rating.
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
                    .Select(g => Rating(data, p, g)).ToList()))
                .Where(r => r.ratings.Count > 0)
                .Select(r => (r.player, r.ratings, average: Math.Round(r.ratings.Average(), 2)))
                .OrderByDescending(r => r.average).ThenBy(r => r.player.name).ThenBy(r => r.player.id)
                .Select((r, i) =>
                {
                    var team = data.Team(r.player.team);
                    return new
                    {
                        player_id = r.player.id,
                        TEAM_ID = team.id,
                        team_name = team.name,
                        team_logo = team.logo,
                        player_nr = r.player.number,
                        player_name = r.player.name,
                        player_value = r.player.value.ToString(CultureInfo.InvariantCulture) + "M",
                        POSITION = r.player.position,
                        photo_url = "https://img.example/players/small/" + r.player.photo,
                        nationality = r.player.country,
                        pos = i + 1,
                        totalgames = r.ratings.Count,
                        totalclassification = Math.Round(r.ratings.Sum(), 2),
                        averageclassification = r.average,
                    };
                }).ToList();
            return Results.Json(rows);
        });
    }

    /// <summary>
    /// A player's rating in one of his team's finished games: 6, plus the result (win +0.6, draw
    /// +0.2, loss -0.4), plus the team's goals weighted by his position and by his share of the
    /// squad's goals, plus his position's defence weight for a clean sheet, less it for each goal
    /// conceded beyond the first; between 3 and 10.
    /// </summary>
    static double Rating(ApiData data, Player p, Game g)
    {
        bool home = g.home == p.team;
        int scored = home ? g.homeGoals.Value : g.awayGoals.Value;
        int conceded = home ? g.awayGoals.Value : g.homeGoals.Value;
        int squadGoals = data.Players.Where(m => m.team == p.team).Sum(m => m.goals);
        double share = squadGoals == 0 ? 0 : (double)p.goals / squadGoals;
        var (attack, defence) = p.position switch
        {
            "Goalkeeper" => (0.0, 0.4),
            "Defender" => (0.1, 0.3),
            "Midfielder" => (0.2, 0.15),
            _ => (0.3, 0.0),
        };
        double result = scored > conceded ? 0.6 : scored == conceded ? 0.2 : -0.4;
        return Math.Clamp(6 + result + (attack + 2 * share) * scored - defence * (conceded - 1), 3, 10);
    }
}
