/*
 * Drives the standings screen through a Phone: each test starts a Phone and reaches a
 * Classification page, either by a tap or by pushing one built with a league code and two team
 * ids. It then waits until the ClassificationViewModel has its rows and has stopped refreshing,
 * and reads them on the UI thread. The checks cover row order and positions, how the last-five
 * form markers map to points and colours, the zone colours, the highlight of a game's two teams,
 * an empty table for an unknown league, and the squad page a row opens, where more appends a
 * second page.
 */
using Microsoft.Maui.Graphics;
using TornMentEdition.Forms;
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Tests;

public class ClassificationTests
{
    /// <summary>
    /// Builds the page on the UI thread, pushes it and returns its view model. The push is not
    /// awaited, so Settle runs after the Invoke and before the view model is returned. team1 and
    /// team2 default to 0, and the last constructor argument is an empty string.
    /// </summary>
    static ClassificationViewModel Open(Phone phone, string liga, int team1 = 0, int team2 = 0)
    {
        var vm = phone.Ui.Invoke(() =>
        {
            var page = new Classification(liga, team1, team2, "");
            phone.Window.Page.Navigation.PushAsync(page);
            return (ClassificationViewModel)page.BindingContext;
        });
        phone.Settle();
        return vm;
    }

    [Fact]
    public void Standings_shows_the_table_in_points_order_with_its_form_markers()
    {
        using var phone = Phone.Start();
        phone.Step("tap:Standings");
        var vm = Assert.IsType<ClassificationViewModel>(phone.Ui.Invoke(() => phone.CurrentPage.BindingContext));
        // The rows are read only once all six are present and IsRefreshing is false.
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count == 6 && !vm.IsRefreshing));
        // Copies the list on the UI thread, so the later checks work on a snapshot.
        var rows = phone.Ui.Invoke(() => vm.ListViewPlayer.ToList());
        // Rows must be ordered by points descending, with ties broken by goal difference
        // descending.
        Assert.Equal(rows.OrderByDescending(r => r.points).ThenByDescending(r => r.goalDifference), rows);
        Assert.Equal(Enumerable.Range(1, 6), rows.Select(r => r.position));
        var top = rows[0];
        var marks = new[] { top.last_1, top.last_2, top.last_3, top.last_4, top.last_5 };
        // Rebuilds the points from the five markers: W is worth 3, D is worth 1 and any other mark
        // 0. For example, W W D L W gives 3+3+1+0+3 = 10, which must equal the row's points.
        Assert.Equal(top.points, marks.Sum(m => m == "W" ? 3 : m == "D" ? 1 : 0));
        // Each marker's background colour follows its mark: W green, D orange, any other mark red.
        Assert.Equal(new[] { top.cBgColorGame1, top.cBgColorGame2, top.cBgColorGame3, top.cBgColorGame4, top.cBgColorGame5 },
            marks.Select(m => m == "W" ? Colors.Green : m == "D" ? Colors.Orange : Colors.Red));
        // Five games played: no sixth marker; the zones: promotion, play-offs, none, relegation.
        Assert.Equal(5, top.playedGames);
        Assert.Equal("", top.last_6);
        // Distinct keeps the first appearance of each colour, so the four zone colours must appear
        // in this order going down the table, and no other colour may occur.
        Assert.Equal(new[] { "#2E7D32", "#1565C0", "transparent", "#C62828" }, rows.Select(r => r.backcolor).Distinct());
        // The rendered text must hold the leader's row as position 1, team name and then 5,
        // separated by " | ".
        Assert.Contains("1 | " + top.team.name + " | 5 | ", phone.Render());
        // Back returns to the start page, where the Teams tile must also open a Classification
        // page.
        phone.Step("back");
        phone.Step("tap:Teams");
        Assert.IsType<Classification>(phone.CurrentPage);
    }

    [Fact]
    public void The_two_teams_of_a_game_are_highlighted()
    {
        using var phone = Phone.Start();
        // League ELC with team ids 103 and 105 must mark exactly those two rows yellow.
        var vm = Open(phone, "ELC", 103, 105);
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count == 6 && !vm.IsRefreshing));
        var yellow = phone.Ui.Invoke(() => vm.ListViewPlayer.Where(r => r.cBgColor == Colors.Yellow).Select(r => r.team.id).ToList());
        // Order sorts the ids, so the check does not depend on where the two teams stand in the
        // table.
        Assert.Equal(new[] { 103, 105 }, yellow.Order());
    }

    [Fact]
    public void An_unknown_league_gives_an_empty_table()
    {
        using var phone = Phone.Start();
        var vm = Open(phone, "XYZ");
        // Only IsRefreshing is awaited, because the row count stays zero for an unknown league.
        Assert.True(phone.WaitUntil(() => !vm.IsRefreshing));
        Assert.Empty(phone.Ui.Invoke(() => vm.ListViewPlayer.ToList()));
    }

    [Fact]
    public void A_row_opens_the_team_squad_and_more_appends_its_second_page()
    {
        using var phone = Phone.Start();
        phone.Step("tap:Standings");
        // Selecting the row by club name navigates to that club's squad page.
        phone.Step("select:Kingsport City");
        var vm = Assert.IsType<TeamPlayersViewModel>(phone.Ui.Invoke(() => phone.CurrentPage.BindingContext));
        // The first squad page holds 15 players; more must bring the total to 18.
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count == 15));
        Assert.False(phone.Ui.Invoke(() => vm._Isbusy1));
        Assert.Equal(103, vm._Club);
        Assert.Equal("team103.png", phone.Ui.Invoke(() => vm._Emblema));
        Assert.Contains("Kingsport City", phone.Render());
        phone.Step("more");
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count == 18));
        var players = phone.Ui.Invoke(() => vm.ListViewPlayer.ToList());
        Assert.All(players, p => Assert.Equal("Kingsport City", p.clube));
        // Eighteen distinct player ids show that the second page added new players rather than
        // repeating the first.
        Assert.Equal(18, players.Select(p => p.playerid).Distinct().Count());
        // After the short second page, _IsLastRecord must be true.
        Assert.True(vm._IsLastRecord);
        Assert.StartsWith("Age ", players[0].idade);
    }
}
