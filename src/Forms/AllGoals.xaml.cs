/*
 * Shows a list of recent match highlights fetched from a web API, with a title in the app's
 * language and one row per game. The constructor sets the title from App._AppLang and starts
 * LoadGames without waiting for it. LoadGames downloads JSON, turns it into Fixture objects, fills
 * in each game's league name, flag image, date text and score text, and then binds the list to
 * _ListaJogos. ActivityIndicator2 is shown while loading and hidden when loading ends. Tapping a
 * row opens a GameStatistic page for that game's idgame, and a row's button opens its video link
 * in the external browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using static TornMentEdition.Entities.cEntityGames;
using TornMentEdition.Resources.Strings;
using TornMentEdition.Helpers;

namespace TornMentEdition.Forms;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AllGoals : ContentPage
{
    public AllGoals()
    {
        // This must run first, because the XAML elements used below, such as _TextForm,
        // _ListaJogos and ActivityIndicator2, are created here and are null before it.
        InitializeComponent();

        // Each language code is checked by its own if, so at most one branch matches; for any
        // other code _TextForm keeps the text set in the XAML.
        if (App._AppLang == "PT")
        {
            _TextForm.Text = "Mundo Golos";
        }
        if (App._AppLang == "BR")
        {
            _TextForm.Text = "Mundo Gols";
        }
        if (App._AppLang == "ES")
        {
            _TextForm.Text = "Mundo Goles";
        }
        if (App._AppLang == "DE")
        {
            _TextForm.Text = "Tabelle";
        }
        if (App._AppLang == "EN")
        {
            _TextForm.Text = "World Gols";
        }
        if (App._AppLang == "FR")
        {
            _TextForm.Text = "World Gols";
        }
        if (App._AppLang == "IT")
        {
            _TextForm.Text = "Calcio Tutti Gol";
        }

        // LoadGames is async void, so the constructor returns at its first await and the page
        // appears while the request is still running; errors are handled inside LoadGames, not
        // here.
        LoadGames();
    }
    /// <summary>
    /// Back button handler: removes this page from the navigation stack and returns to the previous
    /// page.
    /// </summary>
    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
       await Navigation.PopAsync();

    }
    private void localadsimage_Clicked(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Can be called again to reload, since it clears the list first; callers cannot await it, and
    /// two overlapping calls would each bind their own result when they finish.
    /// </summary>
    public async void LoadGames()
    {
        // Clearing the source first means an old list is never shown while the new one loads, and
        // the list stays empty if the request fails.
        _ListaJogos.ItemsSource = null;
        ActivityIndicator2.IsRunning = true;
        ActivityIndicator2.IsVisible = true;

        // Waits one second with the spinner already visible before sending the request.
        await Task.Delay(1000);
        try
        {
            // A new HttpClient is made for each load and disposed when the using block ends.
            using (HttpClient client = new HttpClient())
            {
                List<Fixture> _GetGames;
                int idleague = 0;
                string credenciais = "YOUR_CREDENTIALS";


                // The URL is joined by plain concatenation with no escaping, so with idleague at 0
                // the query ends in "&_League=0".
                string url = UtilsAPI.apilocal + "/api/Report/GetLatestHighLights?_Credencials=" + credenciais + "&_League=" + idleague.ToString();

                // GetStringAsync throws on a non-success HTTP status or a network failure, and the
                // catch below shows that error.
                var response = await client.GetStringAsync(url);
                // NullValueHandling.Ignore skips JSON nulls, so those properties keep their
                // default values. A body of "null" gives a null list, and the Count call below
                // then throws into the catch.
                _GetGames = JsonConvert.DeserializeObject<List<Fixture>>(response, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                // On an empty list the method returns at once; the finally block below still
                // turns the spinner off.
                if (_GetGames.Count() == 0)
                {
                    return;
                }
                else
                {
                   

                        if (_GetGames.Count() > 0)
                        {
                            // Maps each game's liga code to a flag image and a display league
                            // name. The codes are checked one by one, and a code that matches none
                            // leaves contry_img, leagueName and imagem as they came from the JSON.
                            // Both PPL and PSL map to Primeira Liga.
                            for (int b = 0; b < _GetGames.Count(); b++)
                            {
                                if (_GetGames[b].liga == "PPL" || _GetGames[b].liga == "PSL")
                                {
                                    _GetGames[b].contry_img = "portugalflag.png";
                                    _GetGames[b].leagueName = "Primeira Liga";
                                    // imagem gets the same file name as contry_img; every branch
                                    // below repeats this pair.
                                    _GetGames[b].imagem = _GetGames[b].contry_img;
                                }
                                if (_GetGames[b].liga == "PL")
                                {
                                    _GetGames[b].contry_img = "englandflag.png";
                                    _GetGames[b].leagueName = "Premier League";
                                    _GetGames[b].imagem = _GetGames[b].contry_img;
                                }
                                if (_GetGames[b].liga == "ARG")
                                {
                                    _GetGames[b].contry_img = "argentina.png";
                                    _GetGames[b].leagueName = "Liga Profesional";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "ELC")
                                {
                                    _GetGames[b].contry_img = "englandflag.png";
                                    _GetGames[b].leagueName = "Championship";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "EFL1")
                                {
                                    _GetGames[b].contry_img = "englandflag.png";
                                    _GetGames[b].leagueName = "League One";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "PD")
                                {
                                    _GetGames[b].contry_img = "spainflag.png";
                                    _GetGames[b].leagueName = "La Liga";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "PD2")
                                {
                                    _GetGames[b].contry_img = "spainflag.png";
                                    _GetGames[b].leagueName = "La Liga 2";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "SA")
                                {
                                    _GetGames[b].contry_img = "italyflag.png";
                                    _GetGames[b].leagueName = "Italy - Serie A";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "SA2")
                                {
                                    _GetGames[b].contry_img = "italyflag.png";
                                    _GetGames[b].leagueName = "Italy - Serie B";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "BL1")
                                {
                                    _GetGames[b].contry_img = "germanyflag.png";
                                    // Some names, such as this one, keep a trailing space, and
                                    // that space is part of the text shown.
                                    _GetGames[b].leagueName = "Bundesliga ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "BL2")
                                {
                                    _GetGames[b].contry_img = "germanyflag.png";
                                    _GetGames[b].leagueName = "2.Bundesliga ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "BSA")
                                {
                                    _GetGames[b].contry_img = "brasilflag.gif";
                                    _GetGames[b].leagueName = "Brazil - Série A";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "DED")
                                {
                                    _GetGames[b].contry_img = "hollandflag.png";
                                    _GetGames[b].leagueName = "Holland - Eredivisie";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "FL1")
                                {
                                    _GetGames[b].contry_img = "franceflag.png";
                                    _GetGames[b].leagueName = "Ligue 1 ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "FL2")
                                {
                                    _GetGames[b].contry_img = "franceflag.png";
                                    _GetGames[b].leagueName = "Ligue 2 ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "MLS")
                                {
                                    _GetGames[b].contry_img = "usaflag.png";
                                    _GetGames[b].leagueName = "MLS - EUA/CAN";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "MX1")
                                {
                                    _GetGames[b].contry_img = "mexicoflag.png";
                                    _GetGames[b].leagueName = "Mexico ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "CHI")
                                {
                                    _GetGames[b].contry_img = "china.gif";
                                    _GetGames[b].leagueName = "China ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "SAP")
                                {
                                    _GetGames[b].contry_img = "saudiflag.png";
                                    _GetGames[b].leagueName = "S.Arabia ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "JP1")
                                {
                                    _GetGames[b].contry_img = "japanflag.png";
                                    _GetGames[b].leagueName = "J League ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "TUR")
                                {
                                    _GetGames[b].contry_img = "turquiaflag.png";
                                    _GetGames[b].leagueName = "Turkey Süper Lig ";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }
                                if (_GetGames[b].liga == "SCO")
                                {
                                    _GetGames[b].contry_img = "scotlandflag.png";
                                    _GetGames[b].leagueName = "Scottish Premiership";
                                    _GetGames[b].imagem = _GetGames[b].contry_img;
                                }
                                if (_GetGames[b].liga == "BEL")
                                {
                                    _GetGames[b].contry_img = "belgicaflag.png";
                                    _GetGames[b].leagueName = "Belgian Pro League";
                                     _GetGames[b].imagem = _GetGames[b].contry_img;
                            }


                                // Keeps the first five characters of the time, so "20:45:00"
                                // becomes "20:45". Substring throws if _time is null or shorter
                                // than five characters, and the catch below then drops the whole
                                // list and shows the error.
                                _GetGames[b]._time = _GetGames[b]._time.Substring(0,5);
                               // Must run after the Substring above, so a date text followed by a
                               // time of "20:45:00" ends with " 20:45" and not with the seconds.
                               _GetGames[b]._date  = _GetGames[b]._date+ " "+ _GetGames[b]._time;
                            // Builds the score text from the two goal counts, so 2 and 1 give
                            // "2-1".
                            _GetGames[b].gameResult  = _GetGames[b].finalgolosmarcados.ToString() + "-"+ _GetGames[b].finalgolossofridos.ToString();
                        }
                        }

                        // Every item is changed before the list is bound, so the rows show the
                        // final values whether or not Fixture raises change notifications.
                        _ListaJogos.ItemsSource = _GetGames;
                        // The spinner is hidden here and again in finally; setting the same values
                        // twice has no effect.
                        ActivityIndicator2.IsRunning = false;
                        ActivityIndicator2.IsVisible = false;

                }

            }

        }
        catch (Exception ex)
        {
            // Shows the full exception text, including its stack trace, in an alert. The list
            // stays empty, because ItemsSource was cleared at the start.
            await DisplayAlert("Alert", ex.ToString(), "OK");
        }
        finally
        {
            // Runs on success, on the early return for an empty list, and after the error alert,
            // so the spinner never stays on after a load.
            ActivityIndicator2.IsRunning = false;
            ActivityIndicator2.IsVisible = false;
        }

    }
    /// <summary>
    /// Row tap handler. After the pushed page returns, the selection is cleared so that tapping the
    /// same row again fires this event again. That clearing also fires this handler with an empty
    /// selection, which the Count check ignores.
    /// </summary>
    private async void ListNewsGrid_SelectionChanged(System.Object sender, Microsoft.Maui.Controls.SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection.Count > 0)
        {
            // The cast holds because ItemsSource is only ever set to a List<Fixture> or to null.
            var objeto = (Fixture)e.CurrentSelection[0];

            int Idgame = objeto.idgame;


            // The statistics page gets only the game id and not the whole Fixture.
            await Navigation.PushAsync(new GameStatistic(Idgame));

            ((CollectionView)sender).SelectedItem = null;
        }
    }


    /// <summary>
    /// Handler for the video button inside a row. The button's BindingContext is the Fixture of its
    /// own row, taken from the item template.
    /// </summary>
    private async void ImageButton_Clicked_1(object sender, EventArgs e)
    {
        ImageButton btn = (ImageButton)sender;
        Fixture game = (Fixture)btn.BindingContext;

        // A null or empty link does nothing, so rows without a video can still show the button.
        if (!string.IsNullOrEmpty(game.Linkvideo))
        {
            // A relative or malformed link makes this constructor throw. The handler is async void
            // and has no catch, so that exception is not handled in this page.
            Uri uri = new Uri(game.Linkvideo);
            var options = new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.External,
                TitleMode = BrowserTitleMode.Default,
            };

            // Opens with the options built just above, in the external browser.
            await Browser.OpenAsync(uri, options);
        }

    }

}
