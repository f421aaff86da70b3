/*
 * Loads a league's seasons, the matchday calendar of one season and the fixtures of one matchday
 * from an HTTP API, and keeps the selection highlight in step with what the user picks. The
 * constructor starts LoadCalendar. On its first run it builds the season list and sets _StatEpoca,
 * then fills the calendar, marks the current matchday and calls LoadGames. ChangeSelected switches
 * season and reruns LoadCalendar, while changestatus switches matchday and reruns LoadGames. Each
 * selection is kept in a current/old pair so the previous item can be recoloured, and _GamesCall
 * lets LoadGames drop results that a newer call has overtaken.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using TornMentEdition.Entities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Net.NetworkInformation;
using System.Linq;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
    public partial class JornadasViewModel: ObservableObject
    {
        /// <summary>
        /// Season buttons, built only on the first successful LoadCalendar and kept across later
        /// reloads.
        /// </summary>
        public ObservableCollection<cEntityEpocas> ListaEpocas { get; set; } = new ObservableCollection<cEntityEpocas>();
        /// <summary>
        /// Matchdays of the season in _StatEpoca, cleared and refilled by each LoadCalendar.
        /// </summary>
        public ObservableCollection<cEntityLeagueCalendar> _Calendar { get; set; } = new ObservableCollection<cEntityLeagueCalendar>();
        /// <summary>
        /// Fixtures of one matchday, cleared by both LoadCalendar and LoadGames before they fetch.
        /// </summary>
        public ObservableCollection<cEntityGames.Fixture> _ListaJogos { get; set; } = new ObservableCollection<cEntityGames.Fixture>();
       
        /// <summary>
        /// Season sent to the API: 0 before the first load, then the first listed season or the one
        /// picked in ChangeSelected.
        /// </summary>
        private int _StatEpoca = 0;
        private int _StatJornada = 1;
        /// <summary>
        /// Stays true until a load gets as far as building the season list, so a failed first load
        /// rebuilds it next time.
        /// </summary>
        private bool _Firstrun = true;
        /// <summary>
        /// Each LoadGames call takes the next number; a call whose number is no longer the latest
        /// after its request returns is stale.
        /// </summary>
        private int _GamesCall = 0;

        /// <summary>
        /// LoadCalendar is async void, so the constructor returns before any data has arrived.
        /// </summary>
        public JornadasViewModel()
		{
            Ishistoryvisible = false;
            LoadCalendar();
        }

        /// <summary>
        /// Olddayselected holds the previously highlighted matchday, so its colours can be reset
        /// when Dayselected changes.
        /// </summary>
        [ObservableProperty]
        cEntityLeagueCalendar dayselected;

        [ObservableProperty]
        cEntityLeagueCalendar olddayselected;

        [ObservableProperty]
        cEntityEpocas epocaselected;
       

        [ObservableProperty]
        bool isbusy;

        /// <summary>
        /// Olddayselected must already be set, which LoadCalendar does when it marks the current
        /// matchday.
        /// </summary>
        [RelayCommand]
        public void changestatus()
        {
            if (Dayselected != null)
            {
                if (Dayselected != Olddayselected)
                {
                    Dayselected.bgcolor = Color.FromArgb("#FFFFFF");
                    Dayselected.Corlinha = App._ColorLineTwo;

                    Olddayselected.bgcolor = Color.FromArgb("#f5f5f5");
                    Olddayselected.Corlinha = Color.FromArgb("#f5f5f5");
                    
                    // The pair has to be updated after recolouring, so the next switch resets this
                    // day rather than an older one.
                    Olddayselected = Dayselected;

                    string _Liga = App._AppLiga;

                    LoadGames(Dayselected.games_day, _Liga, _StatEpoca);
                }
            }
        }

        [ObservableProperty]
        public cEntityEpocas selectedItem;

        [ObservableProperty]
        public cEntityEpocas oldselectedItem;

        /// <summary>
        /// changeseason toggles this, and null is not equal to false, so a null value becomes false
        /// on the first toggle.
        /// </summary>
        [ObservableProperty]
        public bool? ishistoryvisible;      

        [RelayCommand]
        public void changeseason()
        {
            if (Ishistoryvisible == false)
            {
                Ishistoryvisible = true;
            }
            else
            {
                Ishistoryvisible = false;
            }
        }

        /// <summary>
        /// LoadCalendar is not awaited, so the command completes before the new season's calendar
        /// arrives.
        /// </summary>
        [RelayCommand]
        public async Task ChangeSelected()
        {
            if (SelectedItem != OldselectedItem)
            {
                OldselectedItem.ImageSource = "quadrado.png";
                OldselectedItem.corbutao = Color.FromArgb("#00FFFFFF");

                SelectedItem.ImageSource = "escolhido.png";
                SelectedItem.corbutao = App._ColorLineTwo;

                // Epoca was produced by season.ToString() in LoadCalendar, so it parses back to
                // the season number.
                _StatEpoca = int.Parse(SelectedItem.Epoca);
                OldselectedItem = SelectedItem;

                Ishistoryvisible = false;

                LoadCalendar();
            }           
        }

        /// <summary>
        /// Expects the CollectionView itself as the parameter with a matchday selected; otherwise
        /// the cast or the dereference throws.
        /// </summary>
        [RelayCommand]
        private async Task onselchange(object view)
        {
            var collectionView = view as CollectionView;
            var item = (cEntityLeagueCalendar)collectionView.SelectedItem;
            int _Day = item.games_day;           

            _StatJornada = _Day;

            // Shifts the scroll target two rows back, so matchday 10 scrolls to index 8. Day 1
            // maps to index 0, while day 2 and days 33 and above are used unchanged.
            if (_Day > 2 && _Day < 33)
            {
                _Day = _Day - 2;
            }

            if(_Day == 1)
            {
                _Day = 0;
            }

            await Task.Delay(1000);
            collectionView.ScrollTo(_Day, -1, ScrollToPosition.MakeVisible, true);

            await Task.Delay(1000);
            collectionView.ScrollTo(_Day, -1, ScrollToPosition.MakeVisible, true);
        }


        /// <summary>
        /// Reloads the list of seasons (first run only) and the matchdays of the season in
        /// _StatEpoca, marks the day given by seasonday as current, then loads its fixtures. As
        /// async void, any failure is caught here and shown in an alert, never reaching the caller.
        /// </summary>
        private async void LoadCalendar()
        {
            try
            {
                // Clearing first means the previous season's fixtures vanish while the new
                // calendar loads.
                _ListaJogos.Clear();

                await Task.Delay(1000);

                // The finally block resets this even on failure, and it can go false before the
                // unawaited LoadGames sets it again.
                Isbusy = true;

                string _Liga = App._AppLiga;                        

                using (var client = new HttpClient())
                {
                    string url = UtilsAPI.apilocal + "/api/Content/GetLeagueCalendar?_League=" + _Liga + "&_Epoca=" + _StatEpoca.ToString() + "&_Credencials=YOUR_CREDENTIALS";
                    var content = await client.GetStringAsync(url);
                    // With NullValueHandling.Ignore, null JSON values leave the properties at
                    // their defaults.
                    List<cEntityLeagueCalendar> _CalendarList = JsonConvert.DeserializeObject<List<cEntityLeagueCalendar>>(content, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                    if (_Firstrun)
                    {
                        ListaEpocas.Clear();

                        // Seasons are read only from the first calendar entry, so an empty
                        // response throws here, shows an alert and leaves the screen with no calendar.
                        int _Numepocas = _CalendarList[0].seasons.Count();                  

                        // Each season has its own try, so one entry that fails is skipped and the
                        // rest are still listed.
                        for (int i = 0; i < _Numepocas; i++)
                        {
                            try
                            {
                                cEntityEpocas item = new cEntityEpocas();
                                item.Epoca = _CalendarList[0].seasons[i].season.ToString();
                                item.ImageSource = "quadrado.png";
                                item.corbutao = Color.FromArgb("#00FFFFFF");

                                if (i == 0)
                                {
                                    item.ImageSource = "escolhido.png";
                                    item.corbutao = App._ColorLineTwo;

                                    OldselectedItem = item;
                                    SelectedItem = item;

                                }

                                ListaEpocas.Add(item);

                            }
                            catch (Exception)
                            {

                            }

                        }

                        // Later requests use the first listed season; the calendar shown now is
                        // the one returned for the initial request.
                        _StatEpoca = int.Parse(_CalendarList[0].seasons[0].season.ToString());

                        _Firstrun = false;
                    }

                    // The current matchday is taken from the first entry's seasonday. If several
                    // entries match, the last one stays selected. If none match, Dayselected keeps
                    // its previous value, which on the first run is null, so the LoadGames call
                    // throws into the alert.
                    int _LastDay = _CalendarList[0].seasonday;

                    _Calendar.Clear();

                    foreach (var item in _CalendarList)
                    {
                        cEntityLeagueCalendar cEntityLeague = item;

                        if (cEntityLeague.games_day == _LastDay)
                        {
                            cEntityLeague.bgcolor = Colors.White;
                            cEntityLeague.Corlinha = App._ColorLineTwo;

                            Olddayselected = cEntityLeague;
                            Dayselected = cEntityLeague;
                        }
                        else
                        {
                            cEntityLeague.bgcolor = Colors.WhiteSmoke;
                            cEntityLeague.Corlinha = Colors.WhiteSmoke;
                        }
                    }

                    // Items are added only after every one has been coloured, so the view never
                    // shows an entry with unset colours.
                    foreach (var item in _CalendarList)
                    {
                        _Calendar.Add(item);
                    }

                    // LoadGames is not awaited and reports its own errors.
                    LoadGames(Dayselected.games_day, _Liga, _StatEpoca);

                    return;
                }

            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
            finally
            {
               Isbusy = false;
            }



        }

    
        /// <summary>
        /// Fetches the fixtures of one matchday and formats them for display. The one-second delay
        /// comes before clearing the list. When a later call has started meanwhile, this one adds
        /// nothing, so only the last matchday asked for fills the list.
        /// </summary>
        private async void LoadGames(int _Day, string _Liga, int _Epoca)
        {
            // If day 5 is asked for and then day 6, the calls get 1 and 2. When day 5's response
            // arrives, 1 differs from 2, so it returns without adding anything.
            int _Call = ++_GamesCall;

            try
            {
                await Task.Delay(1000);

                _ListaJogos.Clear();
                Isbusy = true;
               
                string _utcStr2 = App._utctime.ToString();                              

                using (var client = new HttpClient())
                {
                    string url = UtilsAPI.apilocal + "/api/Bet/GetMyGamesLeague?day="+_Day.ToString()+ "&liga="+_Liga+ "&epoca="+_Epoca.ToString()+ "&_Utc="+_utcStr2+"";
                    var content = await client.GetStringAsync(url);
                    // The check comes after the network wait, the point where a newer call is most
                    // likely to have started.
                    if (_Call != _GamesCall)
                    {
                        return;
                    }
                    cEntityGames.cjogosdia _GamesList = JsonConvert.DeserializeObject<cEntityGames.cjogosdia>(content);


                    int i = 0;

                    for (i = 0; i < _GamesList.fixtures.Count(); i++)
                    {
                        // Every ".00" becomes "%", so "45.00" shows as "45%".
                        _GamesList.fixtures[i].games_percentprev = _GamesList.fixtures[i].games_percentprev.Replace(".00", "%");

                        // Keeps the first five characters, so a value like "20:45:00" becomes
                        // "20:45"; a shorter string throws and ends the loop.
                        _GamesList.fixtures[i]._date = _GamesList.fixtures[i]._date.Substring(0, 5);
                        _GamesList.fixtures[i]._time = _GamesList.fixtures[i]._time.Substring(0, 5);

                        // A home value of "0" is blanked, so "0" and "2" give a gameResult of "2",
                        // while "1" and "2" give "12".
                        if (_GamesList.fixtures[i].prevgolosh == "0")
                        {
                            _GamesList.fixtures[i].prevgolosh = "";
                        }

                        _GamesList.fixtures[i].gameResult = _GamesList.fixtures[i].prevgolosh + _GamesList.fixtures[i].prevgolosa;
                        _GamesList.fixtures[i].textresult = "(" + _GamesList.fixtures[i].casagolossofridoshalf.ToString() + ")";

                        // A missing or empty link is normalised to "", and the video thumbnail is
                        // set only when a link exists.
                        if (_GamesList.fixtures[i].Linkvideo == null || _GamesList.fixtures[i].Linkvideo == "")
                        {
                            _GamesList.fixtures[i].Linkvideo = "";
                            _GamesList.fixtures[i].Linkfotovideo = "";
                        }
                        else
                        {
                            _GamesList.fixtures[i].Linkfotovideo = "imagem_youtube.png";
                        }

                        // Rows alternate by index: odd rows get a WhiteSmoke background and even
                        // rows a White one, with the button colour the opposite.
                        if (i % 2 != 0)
                        {
                            _GamesList.fixtures[i].cBgColor = Colors.WhiteSmoke;
                            _GamesList.fixtures[i].cFrColor = Colors.Black;
                            _GamesList.fixtures[i].cBgBtnColor = Colors.White;
                        }
                        else
                        {
                            _GamesList.fixtures[i].cBgColor = Colors.White;
                            _GamesList.fixtures[i].cFrColor = Colors.White;
                            _GamesList.fixtures[i].cBgBtnColor = Colors.WhiteSmoke;
                        }


                        _ListaJogos.Add(_GamesList.fixtures[i]);
                    }

                    // Reading the first fixture throws when the day has no games: an alert, and the
                    // empty list is left as is.
                    _StatJornada = _GamesList.fixtures[0].matchday;

                    return;
                }
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Error", ex.Message, "OK");
            }
            finally
            {
                Isbusy = false;
            }
        }
    }
}
