/*
 * Tests the matchday schedule. OpenSchedule starts a Phone, taps Schedule and waits until the
 * JornadasViewModel holds three games and is not busy. SelectMatchday picks a day from the
 * calendar by its date text and waits until all three games belong to that day. The tests cover
 * the opening day, switching days, a video link, two overlapping day requests where only the last
 * may win, a season change that reloads the calendar, and the team-of-the-matchday page for a
 * played and an unplayed day. OpenSchedule returns the Phone undisposed, so each caller disposes
 * it.
 */
using TornMentEdition.Forms;
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Tests;

public class JornadasTests
{
    static (Phone phone, JornadasViewModel vm) OpenSchedule()
    {
        var phone = Phone.Start();
        phone.Step("tap:Schedule");
        var vm = phone.Ui.Invoke(() => (JornadasViewModel)Assert.IsType<Jornadas>(phone.CurrentPage).BindingContext);
        // Three games together with Isbusy false mark the first load as done.
        Assert.True(phone.WaitUntil(() => vm._ListaJogos.Count == 3 && !vm.Isbusy));
        return (phone, vm);
    }

    static void SelectMatchday(Phone phone, JornadasViewModel vm, int day)
    {
        // Finds the calendar entry by its games_day number and selects it by its games_date text.
        phone.Step("select:" + phone.Ui.Invoke(() => vm._Calendar.First(c => c.games_day == day).games_date));
        // Every day holds three games, so the wait also checks matchday on each row to avoid
        // reading the previous day's list.
        Assert.True(phone.WaitUntil(() => vm._ListaJogos.Count == 3 && vm._ListaJogos.All(g => g.matchday == day)));
    }

    [Fact]
    public void The_schedule_opens_on_the_current_matchday_with_its_games()
    {
        var (phone, vm) = OpenSchedule();
        // A discard using variable disposes the Phone when the test ends.
        using var _ = phone;
        Assert.Equal(10, phone.Ui.Invoke(() => vm._Calendar.Count));
        // The schedule must open on matchday 6 of the ten calendar entries.
        Assert.Equal(6, phone.Ui.Invoke(() => vm.Dayselected.games_day));
        var text = phone.Render();
        Assert.Contains("Jornadas", text);
        // Expects today's date formatted dd/MM, the 15:00 kick-off and both clubs.
        Assert.Contains($"- {DateTime.Today:dd/MM} | 15:00 | Westvale Wanderers | Northbridge Rovers", text);
    }

    [Fact]
    public void Another_matchday_shows_its_games_and_a_video_opens_in_the_browser()
    {
        var (phone, vm) = OpenSchedule();
        using var _ = phone;
        SelectMatchday(phone, vm, 5);
        // Matchday 5 has been played, so its row shows both clubs and the score 4 and 1.
        Assert.Contains("Kingsport City | Westvale Wanderers | 4 | 1", phone.Render());
        var link = phone.Ui.Invoke(() =>
        {
            // No row is realized for this game, so the test builds one from the item template,
            // binds it to a game with a video link and clicks its only ImageButton, which runs the
            // same handler a tap would.
            var game = vm._ListaJogos.First(g => g.Linkvideo != "");
            var row = (View)((CollectionView)phone.CurrentPage.FindByName("GamesView")).ItemTemplate.CreateContent();
            row.BindingContext = game;
            ((IButtonController)row.GetVisualTreeDescendants().OfType<ImageButton>().Single()).SendClicked();
            return game.Linkvideo;
        });
        // The browser line can appear after the click returns, so the test waits for it.
        Assert.True(phone.WaitUntil(() => Phone.Printed.Contains("browser: " + link)));
    }

    [Fact]
    public void Two_matchdays_tapped_at_once_show_only_the_last_ones_games()
    {
        var (phone, vm) = OpenSchedule();
        using var _ = phone;
        phone.Ui.Invoke(() =>
        {
            foreach (var day in new[] { 5, 4 })
            {
                // Sets and loads days 5 and then 4 back to back, inside one UI call.
                vm.Dayselected = vm._Calendar.First(c => c.games_day == day);
                vm.changestatus();
            }
            // Both waits end while the screen is busy, so both requests are out at once.
            Thread.Sleep(1500);
        });
        phone.Settle();
        // All three rows must belong to day 4; rows of day 5, or a mix, would mean the earlier
        // answer landed last.
        Assert.Equal(new[] { 4, 4, 4 }, phone.Ui.Invoke(() => vm._ListaJogos.Select(g => g.matchday).ToArray()));
    }

    [Fact]
    public void Another_season_reloads_its_matchdays_and_games()
    {
        var (phone, vm) = OpenSchedule();
        using var _ = phone;
        // Tapping the season 2026 opens the season choice, and 2025 selects the earlier season.
        phone.Step("tap:2026");
        phone.Step("select:2025");
        // The new season must have ten calendar entries, all of season 2025, and must open on
        // matchday 10.
        Assert.True(phone.WaitUntil(() => vm._Calendar.Count == 10 && vm._Calendar.All(c => c.games_season == "2025")
            && vm._ListaJogos.Count == 3 && vm._ListaJogos.All(g => g.matchday == 10)));
        // The season picker must close after the choice.
        Assert.False(phone.Ui.Invoke(() => vm.Ishistoryvisible));
        Assert.Contains("[2025]", phone.Render());
    }

    [Fact]
    public void The_team_of_a_played_matchday_fills_its_eleven_cards()
    {
        var (phone, vm) = OpenSchedule();
        using var _ = phone;
        SelectMatchday(phone, vm, 5);
        phone.Step("tap:Jugadores Partido");
        var page = Assert.IsType<TeamOfWeek>(phone.CurrentPage);
        // Lists the eleven positions of the formation; each card's name is read from the label
        // named after its slot plus Name.
        var slots = new[] { "Keeper", "DefLeft", "DefCenter", "DefRight", "MedLeft", "MedCenter", "MedCenterC", "MedRight", "AvcLeft", "AvcCenter", "AvcRight" };
        var cards = phone.Ui.Invoke(() => slots.Select(s => ((Label)page.FindByName(s + "Name")).Text).ToList());
        // All eleven labels must hold distinct, non-empty names.
        Assert.Equal(11, cards.Where(n => !string.IsNullOrEmpty(n)).Distinct().Count());
        Assert.Contains("Matchday 5 Team", phone.Render());
    }

    [Fact]
    public void The_team_of_an_unplayed_matchday_alerts_and_closes()
    {
        // The schedule opens on matchday 6, which has not been played, so the team page must alert
        // and return to Jornadas.
        var (phone, _) = OpenSchedule();
        using var __ = phone;
        phone.Step("tap:Jugadores Partido");
        Assert.True(phone.WaitUntil(() => phone.CurrentPage is Jornadas));
        Assert.Contains("alert: Error | No Data For Now", Phone.Printed);
    }
}
