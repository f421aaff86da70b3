/*
 * Loads a paged, filtered list of players from a web API into a MAUI view model. Setting IsBusy to
 * true is the trigger: when a listener is attached and IsBusy becomes true, RaisePropertyChanged
 * calls LoadPlayers. So StartAll (a fresh search) and NextLoad (the next page) only adjust the
 * paging fields and then set IsBusy. LoadPlayers either replaces or extends ListViewPlayer,
 * depending on _LoadNext, and advances the page counters. On the first successful load it also
 * fills the country and position option lists from the first player returned, while _IsRunning
 * keeps a second load from starting during one in progress.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using TornMentEdition.Entities;
using Preferences = Microsoft.Maui.Storage.Preferences;
using System.Buffers.Text;
using Font = Microsoft.Maui.Font;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
    [ObservableObject]
    internal partial class PlayersDatabaseViewModel
    {
        /// <summary>
        /// The selected position filter, exposed through the generated Posicao property; a null
        /// selection sends an empty _Position.
        /// </summary>
        [ObservableProperty]
        cEntityOptions posicao;

        /// <summary>
        /// The selected country filter, exposed through the generated Pais property; a null
        /// selection sends an empty _Country.
        /// </summary>
        [ObservableProperty]
        cEntityOptions pais;

        private string _playername;

        private bool _isbusy1;
        private bool _isstaring;
        private bool _dorun;
        private bool isvisible;
        private bool _isBusy;
        private bool _isrunning;

        public string Title { get; set; }
        public ICommand LoadCommand { get; private set; }

        public string _PlayerName
        {
            get => _playername;
            set
            {
                _playername = value;
                RaisePropertyChanged("_PlayerName");
            }
        }
        public bool _Isbusy1
        {
            get => _isbusy1;
            set
            {
                _isbusy1 = value;
                RaisePropertyChanged("_Isbusy1");
            }
        }
        public bool _IsStaring
        {
            get => _isstaring;
            set
            {
                _isstaring = value;
                RaisePropertyChanged("_IsStaring");
            }
        }

        public bool _DoRun
        {
            get => _dorun;
            set
            {
                _dorun = value;
                RaisePropertyChanged("_DoRun");
            }
        }
        public bool IsVisible
        {
            get => isvisible;
            set
            {
                isvisible = value;
                RaisePropertyChanged("IsVisible");
            }
        }
        /// <summary>
        /// Setting this to true is what starts a load, through RaisePropertyChanged.
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }
        /// <summary>
        /// Guard for LoadPlayers; it goes through OnPropertyChanged rather than
        /// RaisePropertyChanged, so changing it never starts a load.
        /// </summary>
        public bool _IsRunning
        {
            get => _isrunning;
            set
            {
                _isrunning = value;
                OnPropertyChanged("_IsRunning");
            }
        }

        public ObservableCollection<cEntityPlayer> ListViewPlayer { get; set; } = new ObservableCollection<cEntityPlayer>();

        public ObservableCollection<cEntityOptions> ListPaises { get; set; } = new ObservableCollection<cEntityOptions>();

        public ObservableCollection<cEntityOptions> ListPosicao { get; set; } = new ObservableCollection<cEntityOptions>();

        /// <summary>
        /// No handler can be attached to PropertyChanged yet, so IsBusy = true here starts no load;
        /// IsBusy stays true, and StartAll returns early until something sets it false.
        /// </summary>
        public PlayersDatabaseViewModel()
        {
            _IsStaring = true;
            IsBusy = true;
            LoadCommand = new Command(StartAll);
        }
        /// <summary>
        /// Page counter sent as _LastRecord; it goes up by one per successful load.
        /// </summary>
        public int _LastGameId = 0;
        /// <summary>
        /// valorDecimal of the last player received, sent as _OldValue; only StartAll resets it.
        /// </summary>
        public string _LastValId = "0";
        /// <summary>
        /// True means the next load appends to the list instead of clearing it.
        /// </summary>
        public bool _LoadNext;
        /// <summary>
        /// Set when a page comes back with fewer than 15 players; NextLoad then does nothing until
        /// StartAll clears it.
        /// </summary>
        public bool _IsLastRecord;
        private void StartAll()
        {
            if (IsBusy) { return; }
            
            _LastGameId = 0;
            _LastValId = "0";
            
            _LoadNext = false;
            _IsLastRecord = false;
            IsBusy = true;

        }

        /// <summary>
        /// Raises the event, then calls LoadPlayers when the property is IsBusy and it is now true.
        /// With no subscriber nothing is raised and nothing loads, and setting IsBusy to false
        /// never loads.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

                if ((propertyName == "IsBusy") && IsBusy == true)
                {
                    LoadPlayers();
                }
            }
        }

        /// <summary>
        /// Asks for the next page: _LoadNext makes LoadPlayers append rather than clear, and
        /// setting IsBusy starts the load.
        /// </summary>
        [RelayCommand]
        public void NextLoad()
        {
            if (_IsLastRecord) { return; }
            _LoadNext = true;
            IsBusy = true;
        }

  
        public async void LoadPlayers()
        {
            //The "_IsRunning" property keeps this load
            //from running several times at once
            if (_IsRunning) { return; }

            _DoRun = false;
            _IsRunning = true;
            // The filters and name are read after this one-second wait, so they reflect the state
            // at that point.
            await Task.Delay(1000);
            
            string posicao = "";
            string pais = "";
            if (Posicao != null)
            {
                posicao = Posicao.cNome.ToString();
            }
            if (Pais != null)
            {  
                pais = Pais.cNome.ToString(); 
            }
            string pname = _PlayerName;
            string ppliga = App._AppLiga;
            string ppLanguage = App._AppLang;

            // A new search empties the list and restarts the page counter; _LastValId is not reset
            // here.
            if (_LoadNext == false)
            {
                ListViewPlayer.Clear();
                _LastGameId = 0;
            }

            List<cEntityPlayer> playr;
            try
            {
                using (var client = new HttpClient())
                {
                    // _LastRecord carries the page counter and _OldValue the last valorDecimal;
                    // the player name is passed through Uri.EscapeDataString.
                    string Url2 = UtilsAPI.apilocal + "/api/Content/ListPlayers?_Entidade=0" +
                     "&_Credencials=YOUR_CREDENTIALS&_Position=" + posicao + "&_Country=" + pais + "&_PlayerName=" + Uri.EscapeDataString(pname ?? "") + "" +
                        "&_Ligue=" + ppliga + "&_Language=" + ppLanguage + "&_LastRecord= " + _LastGameId.ToString() + "&_Version=1" +
                        "&_OldValue=" + _LastValId;

                    string str = await client.GetStringAsync(Url2);
                    playr = JsonConvert.DeserializeObject<List<cEntityPlayer>>(str, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                }
                if (playr.Count() > 0)
                {
                    for (int i = 0; i < playr.Count; i++)
                    {
                        // Prefixes the age with a label for EN, PT or ES; any other language
                        // leaves idade as sent.
                        if (App._AppLang == "EN") { playr[i].idade = "Age " + playr[i].idade; }
                        if (App._AppLang == "PT") { playr[i].idade = "Idade " + playr[i].idade; }
                        if (App._AppLang == "ES") { playr[i].idade = "Edad " + playr[i].idade; }

                        ListViewPlayer.Add(playr[i]);
                        // Stripes by index within this batch: even i gets WhiteSmoke and odd i
                        // White, so each page starts with WhiteSmoke.
                        if (i % 2 != 0)
                        {
                            playr[i].cBgColor = Colors.White;
                        }
                        else
                        {
                            playr[i].cBgColor = Colors.WhiteSmoke;
                        }
                    }
                }
                var lsnewrec = playr.LastOrDefault();

                // After a first load of 15 players this becomes 1, and the next request sends 1.
                _LastGameId = _LastGameId + 1;
                if (lsnewrec != null)
                {
                    _LastValId = lsnewrec.valorDecimal;
                }

                // A short page marks the end: 7 results, for example, set _IsLastRecord so
                // NextLoad stops, and the counter returns to 0.
                if ((playr.Count()) < 15) 
                { 
                    _IsLastRecord = true;
                    _LastGameId = 0;
                }

                // Only on the first successful load are the option lists filled, from the first
                // player's listapaises and listaposicao; if that load returns no players they stay
                // empty, yet _IsStaring is still cleared.
                if (_IsStaring)
                {
                    if (playr.Count() > 0)
                    {
                        for (int yl = 0; yl < playr[0].listapaises.Count; yl++)
                        {
                            cEntityOptions cnew = new cEntityOptions();
                            cnew.cNome = playr[0].listapaises[yl];
                            ListPaises.Add(cnew);
                        }
                        for (int hl = 0; hl < playr[0].listaposicao.Count; hl++)
                        {
                            cEntityOptions cnew = new cEntityOptions();
                            cnew.cNome = playr[0].listaposicao[hl];
                            ListPosicao.Add(cnew);
                        }
                    }
                    _IsStaring = false;

                }
                IsBusy = false;
                _DoRun = false;
                _IsRunning = false;
            }
            catch (Exception ex)
            {

                // A failed request or bad JSON is shown in an alert. The list keeps what it had,
                // and _LastGameId stays as it was.
                IsBusy = false;
                await Application.Current.MainPage.DisplayAlert("Error", ex.ToString(), "Next !");
            }
            finally
            {
                // Runs after success or failure, so a later IsBusy = true can start a load, and
                // that load replaces the list unless NextLoad sets _LoadNext again.
                _IsRunning = false;
                IsBusy = false;
                _LoadNext = false;

            }



        }

    }
}
