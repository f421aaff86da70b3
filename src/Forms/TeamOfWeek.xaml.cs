/*
 * Shows a modal page that fetches the weekly team for one season, day and league from a report
 * endpoint and places the players into a fixed formation of slots. The constructor sets a
 * localized title from App._AppLang and then starts the fetch without awaiting it. GetTeamOfWeek
 * hides the player stack behind a spinner, waits one second, then downloads and deserializes a
 * JSON list. It maps list positions 10 down to 0 onto the attack, midfield, defence and keeper
 * slots. An empty list shows an alert and closes the page; any exception shows the same alert but
 * leaves the page open.
 */
using Newtonsoft.Json;
using TornMentEdition.Entities;
using TornMentEdition.Helpers;

namespace TornMentEdition.Forms;

public partial class TeamOfWeek : ContentPage
{
    /// <summary>
    /// Holds the photo URL of list entry 10, the same image shown in AvcLeft. It is set only once
    /// that entry has been read during a fetch.
    /// </summary>
    public string imagefromurl { get; set; }

    /// <summary>
    /// The season and day go into the query string, while the league is read from App._AppLiga when
    /// the page is built.
    /// </summary>
    public TeamOfWeek(int _Season, int _Day)
	{
		InitializeComponent();
        string _League = App._AppLiga;

        // If the language code matches none of these six cases, the title keeps whatever text the
        // XAML gave it.
        switch (App._AppLang)
        {
            case "EN":
                _TextForm.Text = "Matchday " + _Day + " Team";
                break;

            case "PT":
                _TextForm.Text = "Equipa Jornada " + _Day;
                break;

            case "BR":
                _TextForm.Text = "Jogadores Rodada " + _Day;
                break;

            case "ES":
                _TextForm.Text = "Equipo Jornada " + _Day;
                break;

            case "IT":
                _TextForm.Text = "Squadra Giornata " + _Day;
                break;

            case "DE":
                _TextForm.Text = "Spieltagsmannschaft " + _Day;
                break;
        }

        // A constructor cannot await, so this async void call runs only until its first await and
        // the page appears before any data arrives.
        GetTeamOfWeek(_Season, _Day, _League);
	}

    /// <summary>
    /// Removes the top modal page, which is this page when it was opened with PushModalAsync.
    /// </summary>
    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        await Navigation.PopModalAsync();
    }

    public async void GetTeamOfWeek(int _Season, int _Day, string _League)
    {
        ActivityIndicator2.Color = App._ColorLineTwo;
        ActivityIndicator2.IsVisible = true;
        ActivityIndicator2.IsRunning = true;
        StackPlayers.IsVisible = false;

        // A fixed one-second pause before the request, so the spinner is always visible for at
        // least that long.
        await Task.Delay(1000);

        try
        {
            // A new client is created for each fetch and disposed when the using block ends.
            using (HttpClient client = new HttpClient())
            {
                // For example, season 3, league L1 and day 5 give the path
                // /api/Report/GetWeekTeam?_Season=3&_League=L1&_Day=5 after the base address.
                var url = UtilsAPI.apilocal + "/api/Report/GetWeekTeam?_Season=" + _Season + "&_League=" + _League + "&_Day=" + _Day;                
                List<cEntityTopPlayers> ListOfPlayers;
                // Any failure in the request, the JSON or the indexing below lands in the catch,
                // which shows the same alert as an empty list. The finally block then shows the
                // player stack with whatever it already holds.
                var json = await client.GetStringAsync(url);
                ListOfPlayers = JsonConvert.DeserializeObject<List<cEntityTopPlayers>>(json);

                // In this branch the spinner is hidden before the alert, the page is closed after
                // it, and the return still runs the finally block.
                if (ListOfPlayers.Count == 0)
                {
                    ActivityIndicator2.IsVisible = false;
                    ActivityIndicator2.IsRunning = false;

                    await DisplayAlert("Error", "No Data For Now", "OK");
                    StackPlayers.IsVisible = true;
                    await Navigation.PopModalAsync();

                    return;
                }

                // Entries 10 to 8 fill the three attack slots, 7 to 4 the four midfield slots, 3
                // to 1 the three defence slots, and 0 the keeper. The list therefore needs at
                // least 11 entries. With 1 to 10 entries, reading index 10 throws before any slot
                // is filled.
                imagefromurl = ListOfPlayers[10].photo_url.ToString();
                AvcLeft.Source= ListOfPlayers[10].photo_url.ToString();
                AvcLeftName.Text=ListOfPlayers[10].player_name.ToString();
                AvcLefTeam.Text=ListOfPlayers[10].team_name.ToString();
                AvcLefPoints.Text=ListOfPlayers[10].player_stats.ToString();
                // Only the team and points labels take App._ColorLineOne; each name label keeps
                // its XAML colour.
                AvcLefPoints.TextColor = App._ColorLineOne;
                AvcLefTeam.TextColor = App._ColorLineOne;

                // If a field is null, its ToString throws partway through this run, and the slots
                // already filled stay filled.
                AvcCenter.Source = ListOfPlayers[9].photo_url.ToString();
                AvcCenterName.Text = ListOfPlayers[9].player_name.ToString();
                AvcCenterTeam.Text = ListOfPlayers[9].team_name.ToString();
                AvcCenterPoints.Text = ListOfPlayers[9].player_stats.ToString();
                AvcCenterPoints.TextColor = App._ColorLineOne;
                AvcCenterTeam.TextColor = App._ColorLineOne;

                AvcRight.Source= ListOfPlayers[8].photo_url.ToString();
                AvcRightName.Text=ListOfPlayers[8].player_name.ToString();
                AvcRightTeam.Text=ListOfPlayers[8].team_name.ToString();
                AvcRightPoints.Text=ListOfPlayers[8].player_stats.ToString();
                AvcRightPoints.TextColor = App._ColorLineOne;
                AvcRightTeam.TextColor = App._ColorLineOne;

                MedLeft.Source= ListOfPlayers[7].photo_url.ToString();
                MedLeftName.Text=ListOfPlayers[7].player_name.ToString();
                MedLefTeam.Text=ListOfPlayers[7].team_name.ToString();
                MedLefPoints.Text=ListOfPlayers[7].player_stats.ToString();
                MedLefPoints.TextColor = App._ColorLineOne;
                MedLefTeam.TextColor = App._ColorLineOne;

                MedCenter.Source = ListOfPlayers[6].photo_url.ToString();
                MedCenterName.Text = ListOfPlayers[6].player_name.ToString();
                MedCenterTeam.Text = ListOfPlayers[6].team_name.ToString();
                MedCenterPoints.Text = ListOfPlayers[6].player_stats.ToString();
                MedCenterPoints.TextColor = App._ColorLineOne;
                MedCenterTeam.TextColor = App._ColorLineOne;

                MedCenterC.Source = ListOfPlayers[5].photo_url.ToString();
                MedCenterCName.Text = ListOfPlayers[5].player_name.ToString();
                MedCenterCTeam.Text = ListOfPlayers[5].team_name.ToString();
                MedCenterCPoints.Text = ListOfPlayers[5].player_stats.ToString();
                MedCenterCPoints.TextColor = App._ColorLineOne;
                MedCenterCTeam.TextColor = App._ColorLineOne;

                MedRight.Source= ListOfPlayers[4].photo_url.ToString();
                MedRightName.Text=ListOfPlayers[4].player_name.ToString();
                MedRightTeam.Text=ListOfPlayers[4].team_name.ToString();
                MedRightPoints.Text=ListOfPlayers[4].player_stats.ToString();
                MedRightPoints.TextColor = App._ColorLineOne;
                MedRightTeam.TextColor = App._ColorLineOne;

                DefLeft.Source= ListOfPlayers[3].photo_url.ToString();
                DefLeftName.Text=ListOfPlayers[3].player_name.ToString();
                DefLeftTeam.Text=ListOfPlayers[3].team_name.ToString();
                DefLeftPoints.Text=ListOfPlayers[3].player_stats.ToString();
                DefLeftPoints.TextColor = App._ColorLineOne;
                DefLeftTeam.TextColor = App._ColorLineOne;

                DefCenter.Source = ListOfPlayers[2].photo_url.ToString();
                DefCenterName.Text = ListOfPlayers[2].player_name.ToString();
                DefCenterTeam.Text = ListOfPlayers[2].team_name.ToString();
                DefCenterPoints.Text = ListOfPlayers[2].player_stats.ToString();
                DefCenterPoints.TextColor = App._ColorLineOne;
                DefCenterTeam.TextColor = App._ColorLineOne;

                DefRight.Source= ListOfPlayers[1].photo_url.ToString();
                DefRightName.Text=ListOfPlayers[1].player_name.ToString();
                DefRightTeam.Text=ListOfPlayers[1].team_name.ToString();
                DefRightPoints.Text=ListOfPlayers[1].player_stats.ToString();
                DefRightPoints.TextColor = App._ColorLineOne;
                DefRightTeam.TextColor = App._ColorLineOne;

                // Entry 0 is the keeper and the last slot filled, so any earlier exception leaves
                // it blank.
                Keeper.Source= ListOfPlayers[0].photo_url.ToString();
                KeeperName.Text=ListOfPlayers[0].player_name.ToString();
                KeeperTeam.Text=ListOfPlayers[0].team_name.ToString();
                KeeperPoints.Text=ListOfPlayers[0].player_stats.ToString();
                KeeperPoints.TextColor = App._ColorLineOne;
                KeeperTeam.TextColor = App._ColorLineOne;

            };
        }
            catch (Exception)
        {
            // Unlike the empty-list branch, the page stays open after this alert is dismissed.
            await DisplayAlert("Error", "No Data For Now", "OK");
        }
        finally
        {
            // This block also runs after the empty-list return, so the spinner flags set there are
            // set again here.
            ActivityIndicator2.IsVisible = false;
            ActivityIndicator2.IsRunning = false;
            StackPlayers.IsVisible = true;
        }
    }
}
