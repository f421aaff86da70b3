/*
 * These tests drive the app through a Phone host. Each one starts it, opens the Predictions tile,
 * and then taps, selects, changes dates or pages. After each step it checks the bound game list,
 * the colours and the rendered text. Every check on the view model waits until the list is loaded
 * and _IsRunning is false, because each step starts a new load. Each test disposes its phone
 * through a using declaration.
 */
using TornMentEdition.Entities;
using TornMentEdition.Forms;
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Tests;

public class PredictionsTests
{
    /// <summary>
    /// dataDir is passed straight to Phone.Start, so a test can run against a modified data folder.
    /// The method returns only after the first load has produced rows and finished, so every test
    /// starts from a settled list.
    /// </summary>
    static (Phone, PredictionsViewModel) Open(string dataDir = null)
    {
        var phone = Phone.Start(dataDir);
        phone.Step("tap:Predictions");
        // The view model is read on the UI thread. Assert.IsType also fails the test if the page
        // that opened is not Predictions.
        var vm = phone.Ui.Invoke(() => (PredictionsViewModel)Assert.IsType<Predictions>(phone.CurrentPage).BindingContext);
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count > 0 && !vm._IsRunning));
        return (phone, vm);
    }

    /// <summary>
    /// This copies the list on the UI thread, so a later load cannot change what the assertions
    /// inspect.
    /// </summary>
    static List<Fixture> Games(Phone phone, PredictionsViewModel vm) => phone.Ui.Invoke(() => vm._ListNewsShow.ToList());

    [Fact]
    public void The_tile_lists_todays_predicted_games_by_time_with_tip_and_odds()
    {
        var (phone, vm) = Open();
        using var _ = phone;
        var games = Games(phone, vm);
        Assert.Equal(3, games.Count);
        // Comparing the list with its own times in ascending order checks that games are shown
        // earliest first.
        Assert.Equal(games.Select(g => g._time).Order(), games.Select(g => g._time));
        var text = phone.Render();
        Assert.Contains("England - Championship | 15:00 | SCHEDULE | " + games[0].homeTeamName, text);
        Assert.Contains(games[0].previsaoAlfa + " | 1: " + games[0].Odd1, text);
    }

    [Fact]
    public void A_tip_filter_lists_only_games_with_that_tip()
    {
        var (phone, vm) = Open();
        using var _ = phone;
        phone.Step("select:Away Win");
        // Selecting a tip starts a fresh load, so the test waits for the filtered count. The data
        // holds two Away Win games.
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count == 2 && !vm._IsRunning));
        Assert.All(Games(phone, vm), g => Assert.Equal("2", g.textresult));
    }

    [Fact]
    public void Another_date_lists_its_games_with_draw_tips_and_right_or_wrong_colours()
    {
        var (phone, vm) = Open();
        using var _ = phone;
        // The date is set on the page's only DatePicker, one week back. That date holds three
        // finished games.
        phone.Ui.Invoke(() => phone.CurrentPage.GetVisualTreeDescendants().OfType<DatePicker>().Single().Date = DateTime.Today.AddDays(-7));
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count == 3 && vm._ListNewsShow.All(g => g.gameStatus == "FINISH") && !vm._IsRunning));
        var games = Games(phone, vm);
        Assert.Contains(games, g => g.textresult == "X" && g.previsaoAlfa.StartsWith("X ("));
        foreach (var g in games)
        {
            // The expected tip comes from the goal difference. For example, 2-1 gives d = 1, so
            // "1"; 1-1 gives "X"; 0-2 gives "2". The first colour marks a right tip and the second
            // a wrong one.
            int d = g.finalgolosmarcados - g.finalgolossofridos;
            bool right = g.textresult == (d > 0 ? "1" : d == 0 ? "X" : "2");
            Assert.Equal(Color.FromArgb(right ? "#228B22" : "#FF0000"), g.FgPrevisao);
        }
    }

    [Fact]
    public void After_the_change_date_command_another_date_still_loads()
    {
        var (phone, vm) = Open();
        using var _ = phone;
        // Running the change-date command first checks that a date chosen afterwards still
        // triggers a load.
        phone.Ui.Invoke(() => vm.changedateCommand.Execute(null));
        phone.Step("date:" + DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd"));
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count == 3 && vm._ListNewsShow.All(g => g.gameStatus == "FINISH") && !vm._IsRunning));
    }

    [Fact]
    public void A_local_tip_filter_lists_the_held_games_with_that_tip()
    {
        var (phone, vm) = Open();
        using var _ = phone;
        var all = Games(phone, vm);
        // With _LoadDataFromDb at 0, the filters are expected to work on the games already held.
        // Home Win must give exactly the Home Win games from the first snapshot, in the same
        // order.
        phone.Ui.Invoke(() => vm._LoadDataFromDb = 0);
        phone.Step("select:Away Win");
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count == 2 && !vm._IsRunning));
        Assert.All(Games(phone, vm), g => Assert.Equal("2", g.textresult));
        phone.Step("select:Home Win");
        Assert.True(phone.WaitUntil(() => !vm._IsRunning));
        Assert.Equal(all.Where(g => g.textresult == "1"), Games(phone, vm));
    }

    [Fact]
    public void More_appends_the_next_page_and_a_short_page_ends_paging()
    {
        // Every later game of the data moved to today: 15 games, two pages.
        var dir = TestData.WithGames(games =>
        {
            foreach (var g in games.Where(g => (int)g["day"] > 0))
                g["day"] = 0;
        });
        var (phone, vm) = Open(dir);
        using var _ = phone;
        // The first page holds 10 games. "more" appends the remaining 5, and that short page sets
        // _IsLastRecord.
        Assert.Equal(10, Games(phone, vm).Count);
        phone.Step("more");
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count == 15 && !vm._IsRunning));
        Assert.True(phone.Ui.Invoke(() => vm._IsLastRecord));
        // Distinct ids show that the appended page repeated none of the first page's games.
        Assert.Equal(15, Games(phone, vm).Select(g => g.idgame).Distinct().Count());
    }

    [Fact]
    public void Selecting_a_card_opens_its_box_with_the_chances_and_again_closes_it()
    {
        var (phone, vm) = Open();
        using var _ = phone;
        // Selecting by home team name toggles that card's box, and the same selection closes it
        // again.
        var game = Games(phone, vm)[1];
        phone.Step("select:" + game.homeTeamName);
        Assert.True(phone.Ui.Invoke(() => game.BoxisVisible));
        Assert.Contains("1: 37% | X: 35% | 2: 28%", phone.Render());
        phone.Step("select:" + game.homeTeamName);
        Assert.False(phone.Ui.Invoke(() => game.BoxisVisible));
    }

    [Fact]
    public void Double_chance_tips_show_their_own_odd_and_chance()
    {
        var (phone, vm) = Open();
        using var _ = phone;
        phone.Step("select:Away Or Draw");
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count == 2 && !vm._IsRunning));
        // For double-chance tips, each card's text fields must be the tip code, games_percentprev
        // and that tip's own odd as text.
        Assert.All(Games(phone, vm), g => Assert.Equal(("X2", g.games_percentprev, g.Oddx2.ToString()), (g.textresult, g.textperc, g.textodd)));
        phone.Step("select:Home Or Away");
        Assert.True(phone.WaitUntil(() => vm._ListNewsShow.Count == 3 && !vm._IsRunning));
        Assert.All(Games(phone, vm), g => Assert.Equal(("12", g.games_percentprev, g.Odd12.ToString()), (g.textresult, g.textperc, g.textodd)));
    }
}
