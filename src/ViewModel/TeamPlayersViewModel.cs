/*
 * Loads a club's players from a web API into an observable collection for a list view, one page at
 * a time. LoadCommand runs LoadPlayers, which builds the request from the club, the app's league
 * and language, and a page counter. NextLoad only sets flags, so that the next LoadPlayers call
 * appends to the list instead of clearing it. The paging state in _LoadNext, _IsLastRecord and
 * _LastGameId is shared by both methods, and a page of fewer than 15 players marks the end.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using TornMentEdition.Entities;
using Newtonsoft.Json;
using System.Net.Http;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
    [ObservableObject]
    internal partial class TeamPlayersViewModel
    {

        /// <summary>
        /// Set to true for the whole of each LoadPlayers run, and cleared in its finally block.
        /// </summary>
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


        private bool isrefreshing;
        public bool IsRefreshing
        {
            get { return isrefreshing; }
            set
            {
                isrefreshing = value;
                RaisePropertyChanged("IsRefreshing");
            }
        }

        private int _club;
        public int _Club
        {
            get { return _club; }
            set
            {
                _club = value;
                RaisePropertyChanged("_Club");
            }
        }

        private string _adsId;
        public string _AdsId
        {
            get { return _adsId; }
            set
            {
                _adsId = value;
                RaisePropertyChanged("_AdsId");
            }
        }

        private string _emblema;
        public string _Emblema
        {
            get { return _emblema; }
            set
            {
                _emblema = value;
                RaisePropertyChanged("_Emblema");
            }
        }

        /// <summary>
        /// Raises the PropertyChanged event that the ObservableObject attribute supplies. Names are
        /// passed as plain strings, so renaming a property means updating its string too.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public ICommand LoadCommand { get; private set; }
        public ObservableCollection<cEntityPlayer> ListViewPlayer { get; set; } = new ObservableCollection<cEntityPlayer>();

        /// <summary>
        /// Despite its name, this counts pages and is sent as _LastRecord. It starts at 0, goes up
        /// by one after each load, and returns to 0 at the last page.
        /// </summary>
        public int _LastGameId = 0;
        public bool _LoadNext = false;
        public bool _IsLastRecord = false;

        /// <summary>
        /// Does not fetch anything itself. Once the last page is reached it does nothing until a
        /// fresh load resets _IsLastRecord.
        /// </summary>
        [RelayCommand]
        public void NextLoad()
        {
            if (_IsLastRecord == true)
            {
                return;
            }
            _LoadNext = true;
            IsRefreshing = true;
        }

        public TeamPlayersViewModel()
        {

            _Club = 0;


            LoadCommand = new Command(LoadPlayers);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. Every exception is therefore caught
        /// here rather than passed on.
        /// </summary>
        private async void LoadPlayers()
        {

            _Isbusy1 = true;

            var liga = App._AppLiga;
            var language = App._AppLang;

            // A fresh load, not requested through NextLoad, empties the list and restarts paging
            // from page 0.
            if (_LoadNext == false)
            {
                ListViewPlayer.Clear();
                _IsLastRecord = false;
                _LastGameId = 0;
            }


            try
            {
                using (HttpClient client = new HttpClient())
                {
                    string url = UtilsAPI.apilocal + "/api/Content/ListPlayers?_Entidade=" + _Club.ToString() + "&_Credencials=YOUR_CREDENTIALS&_Ligue=" + liga + "&_Language=" + language + "&_LastRecord=" + _LastGameId.ToString() + "&_Version=1";

                    string json = await client.GetStringAsync(url);
                    List<cEntityPlayer>? players = JsonConvert.DeserializeObject<List<cEntityPlayer>>(json, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                    foreach (var player in players)
                    {
                        // Replaces every occurrence of "small" in the image path, not only the
                        // first one.
                        player.imagem = player.imagem.Replace("small", "big");

                        // Prefixes the age with a word for EN, PT or ES. Any other language leaves
                        // the age unchanged.
                        if (App._AppLang == "EN")
                        {
                            player.idade = "Age " + player.idade;
                        }
                        if (App._AppLang == "PT")
                        {
                            player.idade = "Idade " + player.idade;

                        }
                        if (App._AppLang == "ES")
                        {
                            player.idade = "Edad " + player.idade;

                        }

                        ListViewPlayer.Add(player);


                    }




                    IsRefreshing = false;
                    // An empty page keeps the emblem from the previous load.
                    if (players.Count > 0)
                    {
                        _Emblema = players[0].imagemclube;
                    }

                    // Example: a full page of 15 moves the counter from 0 to 1, and the next load
                    // asks for page 1. A page of 9 sets _IsLastRecord and resets the counter to 0.
                    _LastGameId++;
                    if (players.Count() < 15)
                    {
                        _IsLastRecord = true;
                        _LastGameId = 0;
                    }



                    return;

                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text to the user, then ends the load without changing
                // the list.
                await App.Current.MainPage.DisplayAlert("Grande Merda !", ex.ToString(), "Next !");
                return;

            }
            finally
            {
                // This runs after the returns in both try and catch, so every load clears the
                // busy flag and _LoadNext, and the next load starts fresh unless NextLoad is called
                // again.
                _Isbusy1 = false;
                IsRefreshing = false;
                _LoadNext = false;
            }

        }
    }
}
