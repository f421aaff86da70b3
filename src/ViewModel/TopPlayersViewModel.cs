/*
 * Loads a league's seasons and then the best players of a chosen season, league and position from
 * a web API, filling bound collections for a page. Property setters report changes through
 * RaisePropertyChanged, which also starts a player load when _Epoca becomes nonzero or _DoLoad
 * becomes true, so assigning those two properties is what drives fetching. LoadEpocas runs from
 * the constructor and selects the first season, which in turn triggers LoadTopPlayersGames. A
 * counter lets only the most recent player load fill ListViewPlayer, and the _Isbusy1 flag gates
 * whether a load may start at all.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;
using TornMentEdition.Entities;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Data.SqlTypes;
using System.ComponentModel;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
    [ObservableObject]
    internal partial class TopPlayersViewModel
    {
        private bool _isbusy1;
        public bool _Isbusy1
        {
            get { return _isbusy1; }
            set
            {
                _isbusy1 = value;
                RaisePropertyChanged("_Isbusy1");
            }
        }
        private bool _isloading;
        public bool _IsLoading
        {
            get { return _isloading; }
            set
            {
                _isloading = value;
                RaisePropertyChanged("_IsLoading");
            }
        }
        private string _liga;
        public string _Liga
        {
            get { return _liga; }
            set
            {
                _liga = value;
                RaisePropertyChanged("_Liga");
            }
        }
        private string _position;
        public string _Position
        {
            get { return _position; }
            set
            {
                _position = value;
                RaisePropertyChanged("_Position");
            }
        }
        public ObservableCollection<cEntityTopPlayers> ListViewPlayer { get; set; } = new();
        public ObservableCollection<cEntityOptions> Listbanner { get; set; } = new();
        public ObservableCollection<cEntityAvalilableSeasons> Epocas { get; set; } = new();
        private int _epoca;
        public int _Epoca
        {
            get { return _epoca; }
            set
            {
                _epoca = value;
                RaisePropertyChanged("_Epoca");
            }
        }
        private bool isbusy;
        public bool IsBusy
        {
            get
            {
                return isbusy;
            }
            set
            {
                isbusy = value;
                RaisePropertyChanged(nameof(IsBusy));
            }
        }
        private bool _doload;
        public bool _DoLoad
        {
            get { return _doload; }
            set
            {
                _doload = value;
                RaisePropertyChanged("_DoLoad");
            }
        }
        public System.Windows.Input.ICommand LoadCommand { get; private set; }
        // Counts the loads started; only the newest one fills the list.
        private int _loads;
        /// <summary>
        /// Raises PropertyChanged and then, for two properties, starts a player load as a side
        /// effect. Nothing runs, including the load, while no handler is attached, which is why the
        /// constructor's assignments of _Epoca and _DoLoad start nothing.
        /// </summary>
        protected void RaisePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {

                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName == nameof(_Epoca))
                {
                    if (_Epoca != 0)
                    {
                        // LoadTopPlayersGames is async void, so the setter returns before the
                        // fetch completes, and errors are shown as alerts inside it rather than
                        // reaching the caller.
                        LoadTopPlayersGames();
                    }
                }
                if (propertyName == nameof(_DoLoad))
                {
                    if (_DoLoad)
                    {
                        LoadTopPlayersGames();
                    }
                }
            }
        }
        public TopPlayersViewModel()
        {
            _Liga = App._AppLiga;
            _Epoca = 0;
            _DoLoad = false;
            LoadCommand = new Command(LoadTopPlayersGames);           
            // The seasons load as the page opens; the first one, set as _Epoca once the page
            // listens, loads its players.
            _Isbusy1 = true;
            LoadEpocas();
        }
        /// <summary>
        /// Setting _DoLoad to true goes through RaisePropertyChanged, which starts
        /// LoadTopPlayersGames.
        /// </summary>
        private void DoLoad()
        {
            _DoLoad = true;
        }
        /// <summary>
        /// Fetches the best players for the current _Epoca, _Liga and _Position and fills
        /// ListViewPlayer. It only starts while a season is selected and _Isbusy1 is true; its
        /// finally block clears _Isbusy1, IsBusy and _DoLoad, so a further load needs _Isbusy1 set
        /// to true again first.
        /// </summary>
        private async void LoadTopPlayersGames()
        {
            if (_Epoca == 0 || _Isbusy1 == false)
            {
                return;
            }
            // Each call takes the next number; a later call raises _loads, so this one can tell
            // after the request whether it has been overtaken.
            int load = ++_loads;
            ListViewPlayer.Clear();
            // Resetting to false raises PropertyChanged but starts no load, since only a true
            // value does.
            _DoLoad = false;
            await Task.Delay(1000);
            try
            {
                
                using (var client = new HttpClient())
                {
                    // A null _Position interpolates as an empty string, so the query is then sent
                    // with an empty _Position value.
                    var urlName =
        UtilsAPI.apilocal + $"/api/Report/GetSeasonBestPlayers?_Season=" +
        $"{_Epoca}" + "&_League=" + $"{_Liga}" + "&_Position=" + $"{_Position}";
                    string jsonString = await client.GetStringAsync(urlName);
                    // A load overtaken by a later one (another season or position) drops its answer.
                    if (load != _loads)
                    {
                        return;
                    }
                    List<cEntityTopPlayers> _produtos
                        = JsonConvert.DeserializeObject<List<cEntityTopPlayers>>(jsonString);
                    for (int i = 0; i < _produtos.Count(); i++)
                    {
                        if (_produtos[i].photo_url != null)
                        {
                            // Replace changes every occurrence of "small" in the URL to "big", not
                            // just the first.
                            _produtos[i].photo_url = _produtos[i].photo_url.Replace("small", "big");
                        }                        
                        // Rows alternate by index: even rows (0, 2, ...) get a White background
                        // with WhiteSmoke foreground, odd rows (1, 3, ...) the reverse.
                        if (i % 2 != 0)
                        {
                            _produtos[i].cBgColor = Colors.WhiteSmoke;
                            _produtos[i].cFrColor = Colors.White;
                        }
                        else
                        {
                            _produtos[i].cBgColor = Colors.White;
                            _produtos[i].cFrColor = Colors.WhiteSmoke;
                        }
                        ListViewPlayer.Add(_produtos[i]);
                    }
                    if (_produtos.Count() == 0)
                    {                     
                        // An empty list still counts as success; only this alert tells the user
                        // nothing came back.
                        await Application.Current.MainPage.DisplayAlert("Atention !", "No Results", "Next !");
                    }
                }
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, is what the alert shows.
                string msg = e.ToString();
                await Application.Current.MainPage.DisplayAlert("Atention !", msg, "Next !");
            }
            finally
            {
                _Isbusy1 = false;
                IsBusy = false;
                _DoLoad = false;
            }          
        }

        /// <summary>
        /// Fetches the seasons of App._AppLiga, replaces the contents of Epocas with them and
        /// selects the first one. The league is read from App._AppLiga directly rather than from
        /// _Liga, so changing _Liga does not change which seasons are listed.
        /// </summary>
        private async void LoadEpocas()
        {
            try
            {
                string lcLiga = App._AppLiga;
                using (var client = new HttpClient())
                {
                    var urlName =
                        UtilsAPI.apilocal + $"/api/Content/GetLeagueSeasons?_League=" +
                        $"{lcLiga}" + $"&_Credencials=YOUR_CREDENTIALS";

                    string jsonString = await client.GetStringAsync(urlName);
                    List<cEntityAvalilableSeasons> _produtos
                        = JsonConvert.DeserializeObject<List<cEntityAvalilableSeasons>>(jsonString);
                    Epocas.Clear();
                    for (int i = 0; i < _produtos.Count(); i++)
                    {
                        Epocas.Add(_produtos[i]);
                        
                    }
                    if (_produtos.Count() > 0)
                    {
                        // Assigning _Epoca here triggers the first player load through
                        // RaisePropertyChanged when the value is nonzero; int.Parse throws on a
                        // season that is not an integer, which lands in the catch below and shows
                        // an alert.
                        _Epoca = int.Parse(_produtos[0].season.ToString());
                    }
                    if (_produtos.Count() == 0)
                    {
                        // With no seasons _Epoca stays 0, so LoadTopPlayersGames returns at its
                        // guard and no player load runs.
                        await Application.Current.MainPage.DisplayAlert("Atention !", "No Seasons", "Next !");
                    }
                }
            }
            catch (Exception e)
            {
                string msg = e.ToString();
                await Application.Current.MainPage.DisplayAlert("Atention !", msg, "Next !");
            }
        }
    }
}
