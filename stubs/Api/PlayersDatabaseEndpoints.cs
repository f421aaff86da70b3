// Part of the API stand-in: answers the players database search (ListPlayers with _Entidade=0).
namespace TornMentEdition.Api;

public static class PlayersDatabaseEndpoints
{
    /// <summary>
    /// ListPlayers with _Entidade=0: the players of _Ligue filtered by _Position, _Country and
    /// _PlayerName (part of the name, any case), most valuable first, 15 a page by _LastRecord
    /// (the page index). Each row carries the countries and positions of the league's players
    /// for the app's filters.
    /// </summary>
    public static IResult PlayersDatabase(HttpRequest req, ApiData data)
    {
        var teams = data.Games.Where(g => g.league == req.Query["_Ligue"]).SelectMany(g => new[] { g.home, g.away }).ToHashSet();
        var league = data.Players.Where(p => teams.Contains(p.team)).ToList();
        var countries = league.Select(p => p.country).Distinct().Order().ToList();
        var positions = league.Select(p => p.position).Distinct().ToList();
        string position = req.Query["_Position"].ToString().Trim();
        string country = req.Query["_Country"].ToString().Trim();
        string name = req.Query["_PlayerName"].ToString().Trim();
        int page = int.TryParse(req.Query["_LastRecord"], out var n) ? n : 0;
        var rows = league
            .Where(p => position == "" || string.Equals(p.position, position, StringComparison.OrdinalIgnoreCase))
            .Where(p => country == "" || string.Equals(p.country, country, StringComparison.OrdinalIgnoreCase))
            .Where(p => p.name.Contains(name, StringComparison.OrdinalIgnoreCase))
            .OrderByDescending(p => p.value).ThenBy(p => p.id)
            .Skip(page * 15).Take(15)
            .Select(p =>
            {
                var row = data.PlayerRow(p);
                row["listapaises"] = countries;
                row["listaposicao"] = positions;
                return row;
            }).ToList();
        return Results.Json(rows);
    }
}
