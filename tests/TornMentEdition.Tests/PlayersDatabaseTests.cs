/*
 * Tests the players database screen, opened through TopPlayersTests.Open. The local Open also
 * waits for the first 15 rows and hands back the view model through its out parameter. The tests
 * cover paging by value, a search by position and country, and a name search that ignores case and
 * can empty the list.
 */
using TornMentEdition.Host;
using TornMentEdition.ViewModel;

namespace TornMentEdition.Tests;

public class PlayersDatabaseTests
{
    static Phone Open(out PlayersDatabaseViewModel vm)
    {
        var phone = TopPlayersTests.Open("Players Database", out vm);
        // The list reference is taken once, and the wait watches that collection as it fills.
        var list = vm.ListViewPlayer;
        Assert.True(phone.WaitUntil(() => list.Count == 15));
        return phone;
    }

    [Fact]
    public void The_first_page_loads_on_opening_and_more_appends_the_next_by_value()
    {
        using var phone = Open(out var vm);
        // Eight countries and four positions fill the pickers.
        Assert.Equal(8, phone.Ui.Invoke(() => vm.ListPaises.Count));
        Assert.Equal(4, phone.Ui.Invoke(() => vm.ListPosicao.Count));
        phone.Step("more");
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count == 30));
        var rows = phone.Ui.Invoke(() => vm.ListViewPlayer.ToList());
        // valorDecimal is parsed with the invariant culture, so the dot is the decimal point on
        // any machine.
        var values = rows.Select(r => decimal.Parse(r.valorDecimal, System.Globalization.CultureInfo.InvariantCulture)).ToList();
        // Values must keep falling from the first row through the appended page.
        Assert.Equal(values.OrderDescending(), values);
        Assert.Equal(30, rows.Select(r => r.playerid).Distinct().Count());
        Assert.StartsWith("Age ", rows[0].idade);
    }

    [Fact]
    public void A_search_by_position_and_country_keeps_only_those_players()
    {
        using var phone = Open(out var vm);
        phone.Step("select:Forward");
        phone.Step("select:France");
        phone.Step("tap:Buscar");
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count > 0 && vm.ListViewPlayer.All(p => p.posicao == "Forward" && p.pais == "France")));
        // After the filtered search, _IsLastRecord must be true.
        Assert.True(phone.Ui.Invoke(() => vm._IsLastRecord));
    }

    [Fact]
    public void A_name_search_finds_part_of_a_name_in_any_case_and_no_match_empties_the_list()
    {
        using var phone = Open(out var vm);
        // mAsOn must match Mason, showing that the search ignores case and matches part of a name.
        phone.Step("enter:Name=mAsOn");
        phone.Step("tap:Buscar");
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count is > 0 and < 15 && vm.ListViewPlayer.All(p => p.nome.Contains("Mason"))));
        phone.Step("enter:Name=Zz");
        phone.Step("tap:Buscar");
        // No match must give an empty list, and IsBusy false shows that the search has ended.
        Assert.True(phone.WaitUntil(() => vm.ListViewPlayer.Count == 0 && !vm.IsBusy));
    }
}
