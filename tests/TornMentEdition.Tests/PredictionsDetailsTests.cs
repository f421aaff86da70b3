/*
 * Tests the predictions details page for a game, reached either from the Predictions list by Open
 * or by pushing a PredictionsDetails built from a hand-made Fixture. Wait blocks until the
 * ViewStatAViewModel's IsVisible turns false, which these tests treat as the load being done, and
 * then settles. The checks cover the header, odds, team values and form, the Matchs tab with its
 * home, away and head-to-head lists, the Odds and Statistics tabs, links to the standings and
 * squads, listed games with and without halves, reloading without duplicates, and clubs with no
 * points or outside the league.
 */
using Microsoft.Maui.Graphics;
using TornMentEdition.Entities;
using TornMentEdition.Forms;
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Tests;

public class PredictionsDetailsTests
{
    static ViewStatAViewModel Wait(Phone phone, ViewStatAViewModel vm)
    {
        Assert.True(phone.WaitUntil(() => !vm.IsVisible));
        phone.Settle();
        return vm;
    }

    // Today's predicted game Millfield United (104) - Kingsport City (103), opened from its box in
    // the Predictions list.
    static (ViewStatAViewModel, Fixture) Open(Phone phone)
    {
        phone.Step("tap:Predictions");
        phone.Step("select:Millfield United");
        // Reads the game back from the list by its home id 104, to get its date and odds.
        var game = phone.Ui.Invoke(() => ((PredictionsViewModel)phone.CurrentPage.BindingContext)._ListNewsShow.Single(g => g.casa == "104"));
        phone.Step("tap:More Predictions");
        var page = Assert.IsType<PredictionsDetails>(phone.CurrentPage);
        return (Wait(phone, phone.Ui.Invoke(() => (ViewStatAViewModel)page.BindingContext)), game);
    }

    static bool Shown(Phone phone, string name) =>
        phone.Ui.Invoke(() => phone.CurrentPage.FindByName<VisualElement>(name).IsVisible);

    [Fact]
    public void The_details_show_the_game_its_odds_the_statistics_and_each_tab()
    {
        using var phone = Phone.Start();
        var (vm, game) = Open(phone);
        var text = phone.Render();
        // Expects the competition, date, both clubs and four odds boxes, each written as [ label -
        // odd].
        foreach (var shown in new[] { "England - Championship", game._date, "Millfield United", "Kingsport City", "[ 1 - " + game.Odd1 + "]", "[ X - " + game.Oddx + "]", "[ X2 - " + game.Oddx2 + "]", "[ 12 - " + game.Odd12 + "]" })
            Assert.Contains(shown, text);
        // Values in €; Millfield's last four home games: W D D D, 6 of 12 points.
        Assert.Contains("96,000,000€  Team Value  210,000,000€", text);
        Assert.Contains("50%  Form  83%", text);
        Assert.Matches(@"\d\d%  Ball Possession Average  \d\d%", text);
        // The first home result box must show 1-0 on green, and the second home box must be dark
        // orange.
        Assert.Equal(("1-0", Colors.Green, Colors.DarkOrange), phone.Ui.Invoke(() => (vm.HomeL1, vm.BoxHomeL1BackgroundColor, vm.BoxHomeL2BackgroundColor)));

        phone.Step("tap:Matchs");
        // The Matchs tab hides the statistics panel EcrUm.
        Assert.False(Shown(phone, "EcrUm"));
        var (home, away, head) = phone.Ui.Invoke(() => (vm.ListViewGames.ToList(), vm.ListViewGamesAway.ToList(), vm.ListViewGamesHead.ToList()));
        // Home rows must have 104 at home and away rows 103 away; head-to-head rows must pair 103
        // and 104 in either order.
        Assert.All(home, g => Assert.Equal(104, g.idcasa));
        Assert.All(away, g => Assert.Equal(103, g.idfora));
        Assert.All(head, g => Assert.Equal(new[] { 103, 104 }, new[] { g.idcasa, g.idfora }.Order()));
        Assert.Contains("Northbridge Rovers | 1-1", phone.Render());
        // Millfield's away games: its goals first, the opponent in awayTeamName.
        phone.Step("tap:AwayGamesBtn");
        home = phone.Ui.Invoke(() => vm.ListViewGames.ToList());
        Assert.NotEmpty(home);
        // idfora must be 104 and homeTeamName must equal awayTeamName, so the opponent's name
        // fills both fields.
        Assert.All(home, g => Assert.Equal((104, g.homeTeamName), (g.idfora, g.awayTeamName)));
        Assert.Contains("Northbridge Rovers | 0-2", phone.Render());

        phone.Step("tap:Odds");
        // The Odds tab shows panel EcrQuatro, including a +2.5 line at 3.38.
        Assert.True(Shown(phone, "EcrQuatro"));
        Assert.Contains("[ +2.5 - 3.38]", phone.Render());
        phone.Step("tap:Statistics");
        // The Statistics tab must bring EcrUm back and hide EcrQuatro again.
        Assert.True(Shown(phone, "EcrUm"));
        Assert.False(Shown(phone, "EcrQuatro"));
    }

    [Fact]
    public void Table_and_the_team_buttons_open_the_standings_and_each_clubs_squad()
    {
        using var phone = Phone.Start();
        Open(phone);
        phone.Step("tap:Table");
        var table = Assert.IsType<ClassificationViewModel>(phone.Ui.Invoke(() => phone.CurrentPage.BindingContext));
        // Table must open the ELC standings with 104 and 103 as the two teams to highlight.
        Assert.Equal(("ELC", 104, 103), (table._Liga, table._Team1, table._Team2));
        phone.Step("back");
        // Tapping the home team value opens club 104's squad.
        phone.Step("tap:96,000,000€");
        var squad = Assert.IsType<TeamPlayersViewModel>(phone.Ui.Invoke(() => phone.CurrentPage.BindingContext));
        Assert.Equal(104, squad._Club);
        Assert.Contains("96,000,000€", phone.Render());
        phone.Step("back");
        phone.Step("tap:Matchs");
        // AllGamesBtn1 on the Matchs tab must open the squad of the away club 103 with its emblem.
        phone.Step("tap:AllGamesBtn1");
        squad = Assert.IsType<TeamPlayersViewModel>(phone.Ui.Invoke(() => phone.CurrentPage.BindingContext));
        Assert.Equal((103, "team103.png"), (squad._Club, squad._Emblema));
    }

    [Fact]
    public void A_listed_game_without_halves_alerts_and_one_with_halves_opens_its_statistics()
    {
        using var phone = Phone.Start();
        Open(phone);
        phone.Step("tap:Matchs");
        // The Northbridge Rovers game has no halves, so an alert shows and the details page stays
        // open.
        phone.Step("select:Northbridge Rovers");
        Assert.Contains("alert: ATENTION | No summary available for now", Phone.Printed);
        Assert.IsType<PredictionsDetails>(phone.CurrentPage);
        // The Ashcombe Town game has halves, so it opens GameStatistic.
        phone.Step("select:Ashcombe Town");
        Assert.IsType<GameStatistic>(phone.CurrentPage);
    }

    [Fact]
    public void Loading_again_lists_each_game_once()
    {
        using var phone = Phone.Start();
        var (vm, _) = Open(phone);
        // The counts after the first load are the baseline.
        var counts = phone.Ui.Invoke(() => (vm.ListViewGames.Count, vm.ListViewGamesAway.Count, vm.ListViewGamesHead.Count));
        // Starts two loads back to back in one UI call; the lists must not gain the same games
        // twice.
        phone.Ui.Invoke(() => { vm.LoadCommand.Execute(null); vm.LoadCommand.Execute(null); });
        Wait(phone, vm);
        phone.Step("tap:Matchs");
        // HomeGamesBtn brings the home list back before counting.
        phone.Step("tap:HomeGamesBtn");
        Assert.Equal(counts, phone.Ui.Invoke(() => (vm.ListViewGames.Count, vm.ListViewGamesAway.Count, vm.ListViewGamesHead.Count)));
    }

    [Fact]
    public void A_club_without_points_in_its_last_games_shows_a_zero_form()
    {
        // Every finished game a 1-0 home win: Millfield won all its home games, Kingsport lost all
        // its away games.
        var dir = TestData.WithGames(games =>
        {
            foreach (var g in games.Where(g => g["homeGoals"] != null))
                (g["homeGoals"], g["awayGoals"]) = (1, 0);
        });
        using var phone = Phone.Start(dir);
        // A hand-made fixture; casa and fora hold the club ids as strings.
        var game = new Fixture { idgame = 1, liga = "ELC", casa = "104", fora = "103" };
        Wait(phone, phone.Ui.Invoke(() =>
        {
            var page = new PredictionsDetails(game);
            phone.Window.Page.Navigation.PushAsync(page);
            return (ViewStatAViewModel)page.BindingContext;
        }));
        // Expects 100% form for the home side and 0% for the away side.
        Assert.Contains("100%  Form  0%", phone.Render());
    }

    [Fact]
    public void A_club_outside_the_league_leaves_the_statistics_empty()
    {
        using var phone = Phone.Start();
        // Home id 999 matches no club in the league.
        var game = new Fixture { idgame = 1, liga = "ELC", casa = "999", fora = "103", homeTeamName = "Nowhere", awayTeamName = "Kingsport City" };
        var vm = Wait(phone, phone.Ui.Invoke(() =>
        {
            var page = new PredictionsDetails(game);
            phone.Window.Page.Navigation.PushAsync(page);
            return (ViewStatAViewModel)page.BindingContext;
        }));
        // _HomeTeamValue must stay null and the home games list empty, yet the page must still
        // render its Team Value label.
        Assert.Null(phone.Ui.Invoke(() => vm._HomeTeamValue));
        Assert.Empty(phone.Ui.Invoke(() => vm.ListViewGames.ToList()));
        Assert.Contains("Team Value", phone.Render());
    }
}
