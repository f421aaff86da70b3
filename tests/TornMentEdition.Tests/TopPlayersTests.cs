/*
 * These tests open the Best Players tile and check the player list for each season and position.
 * Open starts the app, taps a tile and casts the page's binding context to the requested view
 * model type. It does not wait for data. Rows does the waiting: it blocks until every row meets a
 * condition, then takes a snapshot and checks that rows are sorted by averageclassification,
 * highest first.
 */
using TornMentEdition.Entities;
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Tests;

public class TopPlayersTests
{
    /// <summary>
    /// Starts the app and opens a menu tile's page, giving its view model.
    /// </summary>
    internal static Phone Open<T>(string tile, out T vm)
    {
        var phone = Phone.Start();
        phone.Step("tap:" + tile);
        vm = phone.Ui.Invoke(() => (T)phone.CurrentPage.BindingContext);
        return phone;
    }

    static List<cEntityTopPlayers> Rows(Phone phone, TopPlayersViewModel vm, Func<cEntityTopPlayers, bool> all)
    {
        // The predicate tells apart which data has arrived. For example, the 2026 rows have 5
        // total games and the 2025 rows have 10.
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count > 0 && vm.ListViewPlayer.All(all)));
        var rows = phone.Ui.Invoke(() => vm.ListViewPlayer.ToList());
        var ratings = rows.Select(r => r.averageclassification).ToList();
        Assert.Equal(ratings.OrderDescending(), ratings);
        return rows;
    }

    [Fact]
    public void The_newest_season_loads_on_opening_and_an_older_one_when_picked()
    {
        using var phone = Open<TopPlayersViewModel>("Best Players", out var vm);
        var rows = Rows(phone, vm, r => r.totalgames == 5);
        Assert.Equal(new[] { "2026", "2025" }, phone.Ui.Invoke(() => vm.Epocas.Select(e => e.season).ToList()));
        Assert.Equal(2026, phone.Ui.Invoke(() => vm._Epoca));
        Assert.All(rows, r => Assert.Contains("/big/", r.photo_url));
        // The row at index 1 is expected to have a WhiteSmoke background.
        Assert.Equal(Colors.WhiteSmoke, rows[1].cBgColor);
        Assert.Contains(rows[0].player_name, phone.Render());

        phone.Step("select:2025");
        Assert.Equal(2025, phone.Ui.Invoke(() => vm._Epoca));
        Rows(phone, vm, r => r.totalgames == 10);
        // Phone.Printed must hold no "alert:" entry, so switching seasons raised no alert.
        Assert.DoesNotContain("alert:", string.Join("\n", Phone.Printed));
    }

    [Fact]
    public void A_position_keeps_only_its_players()
    {
        using var phone = Open<TopPlayersViewModel>("Best Players", out var vm);
        Rows(phone, vm, r => true);
        // The Defensa tab must reduce the list to rows whose POSITION is "Defender", still sorted.
        phone.Step("tap:Defensa");
        Rows(phone, vm, r => r.POSITION == "Defender");
    }
}
