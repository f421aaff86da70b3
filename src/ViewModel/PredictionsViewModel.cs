/*
 * Loads a day's football fixtures with tip predictions into a bindable list. The fixtures either
 * come as pages from a web API or are filtered by tip type from the games already shown. Setting
 * the date or the tip resets paging state and raises IsRefreshing. LoadCommand runs goRun, which
 * sets _Isbusy1, and RaisePropertyChanged turns that change into a call to LoadGames. LoadGames
 * builds the request from _SelDate, _TipParam and the paging fields, decorates each fixture with
 * flags, colours, score text and a prediction percentage and odd, then appends it to
 * _ListNewsShow. _IsRunning guards against overlapping loads and is cleared with the busy and
 * refresh flags at the end of a load and in its outer catch.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using TornMentEdition.Entities;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
    [ObservableObject]
    partial class PredictionsViewModel
    {
        /// <summary>
        /// Page cursor sent to the API as _LastRecord, where 0 asks for the first page. Each load
        /// adds one, and it returns to 0 when a page comes back short or when the date or tip
        /// changes. For example, two full pages leave it at 2, so the third request carries
        /// _LastRecord=2.
        /// </summary>
        public int _LastGameId = 0;
        public string _LastValId = "0";
        /// <summary>
        /// Sent as the _LastHour query value. The _SelDate setter sets it to "00:00:00", and the
        /// constructor assigns _SelDate, so after construction it holds that value instead of the
        /// empty string.
        /// </summary>
        public string _LastHour = "";
        public string _LastDate = "";
        /// <summary>
        /// Set by NextLoad before it raises a refresh, and cleared by a date change.
        /// </summary>
        public bool _LoadNext = false;
        /// <summary>
        /// True once a page holds fewer than ten fixtures; while it is set, NextLoad only resets
        /// the cursor instead of asking for another page.
        /// </summary>
        public bool _IsLastRecord = false;

        bool _isbusy1;
        /// <summary>
        /// Setting this to true is what starts a load: RaisePropertyChanged calls LoadGames after
        /// notifying for this name. Setting it to false at the end of a load only notifies.
        /// </summary>
        public bool _Isbusy1
        {
            get => _isbusy1;
            set
            {
                _isbusy1 = value;
                RaisePropertyChanged("_Isbusy1");
            }
        }

        private bool isrefreshing;
        /// <summary>
        /// Only raises a change notification; within this class it does not start a load by itself.
        /// LoadGames sets it to false when it finishes or fails.
        /// </summary>
        public bool IsRefreshing
        {
            get => isrefreshing;
            set
            {
                isrefreshing = value;

                RaisePropertyChanged("IsRefreshing");
            }
        }


        private bool isfromcombo;
        /// <summary>
        /// While true, goRun does nothing, so LoadCommand starts no load. Every load that reaches
        /// its end or its outer catch sets it back to false.
        /// </summary>
        public bool IsFromCombo
        {
            get => isfromcombo;
            set
            {
                isfromcombo = value;

                RaisePropertyChanged("IsFromCombo");
            }
        }

       
        bool _isrunning;
        /// <summary>
        /// Re-entry guard for LoadGames. It is set at the start of a load and cleared at its end,
        /// in its catch, and by changedate. While it is true, goRun will not set _Isbusy1 and a tip
        /// change does not raise IsRefreshing.
        /// </summary>
        public bool _IsRunning
        {
            get => _isrunning;
            set
            {
                _isrunning = value;
                RaisePropertyChanged("_IsRunning");
            }
        }
        string _datagame;
        public string _DataGame
        {
            get => _datagame;
            set
            {
                _datagame = value;
                RaisePropertyChanged("_DataGame");
            }
        }
        string _tips;
        public string _Tips
        {
            get => _tips;
            set
            {
                _tips = value;
                RaisePropertyChanged("_Tips");
            }
        }
        string _league;
        public string _League
        {
            get => _league;
            set
            {
                _league = value;
                RaisePropertyChanged("_League");
            }
        }
        string _oddformat;
        public string _OddFormat
        {
            get => _oddformat;
            set
            {
                _oddformat = value;
                RaisePropertyChanged("_OddFormat");
            }
        }

        string _tipparam;
        /// <summary>
        /// Tip label, such as "Home Win", that LoadGames maps to an API code or uses to filter
        /// locally. Assigning the same value is ignored. A new value resets the page cursor so the
        /// next download starts at the first page, and raises IsRefreshing unless a load is
        /// running.
        /// </summary>
        public string _TipParam
        {
            get => _tipparam;
            set
            {
                if (_tipparam == value) return;
                _tipparam = value;

                _LastGameId = 0;

                RaisePropertyChanged("_TipParam");
                if (_IsRunning == false)
                {
                    IsRefreshing = true;
                }


            }
        }

        string _textbtn;
        /// <summary>
        /// Caption that LoadGames sets from App._AppLang at each load.
        /// </summary>
        public string _TextBtn
        {
            get => _textbtn;
            set
            {
                _textbtn = value;
                RaisePropertyChanged("_TextBtn");
            }
        }

        

        int _loaddatafromdb;
        /// <summary>
        /// Chooses the source of a load: 1 downloads fixtures from the API, and any other value
        /// filters the games already held in the two lists. It starts at 1, and LoadGames forces it
        /// back to 1 whenever the tip is "All Tips".
        /// </summary>
        public int _LoadDataFromDb
        {
            get => _loaddatafromdb;
            set
            {
                _loaddatafromdb = value;
                RaisePropertyChanged("_LoadDataFromDb");
            }
        }

        /// <summary>
        /// Holds the fixtures on display in load order; downloads append to it, and a local filter
        /// replaces its content. _ListOld is a snapshot of the shown games taken by the first local
        /// filter and is used to refill the shown list on later filters. Both lists are emptied
        /// when a first page is downloaded.
        /// </summary>
        public ObservableCollection<Entities.Fixture> _ListNewsShow { get; set; } = new ObservableCollection<Entities.Fixture>();
        public ObservableCollection<Entities.Fixture> _ListOld { get; set; } = new ObservableCollection<Entities.Fixture>();

        DateTime _seldate;
        /// <summary>
        /// A new date restarts paging: the cursor, hour, last-record flag and next-page flag return
        /// to their starting values. IsRefreshing is then raised even if a load is running, unlike
        /// in the tip setter.
        /// </summary>
        public DateTime _SelDate
        {
            get => _seldate;
            set
            {
                if (_seldate == value) return;
                _seldate = value;
                _LastGameId = 0;
                _LoadNext = false;
                _LastValId = "0";
                _LastHour = "00:00:00";
                _LastDate = "";
                _IsLastRecord = false;



                RaisePropertyChanged("_SelDate");
                IsRefreshing = true;


            }
        }

        Entities.Fixture _isboxvisible;
        /// <summary>
        /// Fixture handed to changestatus to expand or collapse; it is set back to null after each
        /// toggle.
        /// </summary>
        public Entities.Fixture _IsBoxVisible
        {
            get => _isboxvisible;
            set
            {
                _isboxvisible = value;
                RaisePropertyChanged("_IsBoxVisible");

            }
        }

        

        /// <summary>
        /// Assigning _SelDate runs its setter and initialises the paging fields. No load starts
        /// here, because RaisePropertyChanged only acts when PropertyChanged has subscribers, and
        /// nothing can have subscribed before construction ends.
        /// </summary>
        public PredictionsViewModel()
        {
            _SelDate = DateTime.Now;
            _LoadDataFromDb = 1;
            IsFromCombo = false;
            LoadCommand = new Command(goRun);
        }

        /// <summary>
        /// Handler behind LoadCommand. Unless the load is flagged as coming from the combo or a
        /// load is already running, it sets _Isbusy1 to true, which RaisePropertyChanged turns into
        /// a LoadGames call.
        /// </summary>
        public void goRun()
        {
            if (!IsFromCombo)
            {
                if (_IsRunning == false)
                {
                    _Isbusy1 = true;

                }
            }

           
            
        }

        /// <summary>
        /// Asks for the next page. After the last page it only resets the cursor to 0 and stops;
        /// otherwise it flags a next load and raises IsRefreshing. The page position comes from
        /// _LastGameId, which LoadGames advanced on the previous load.
        /// </summary>
        [RelayCommand]
        public void NextLoad()
        {
            if (_IsLastRecord)
            {
                _LastGameId = 0;
                return;
            }
            _LoadNext = true;
            IsRefreshing = true;
        }

        /// <summary>
        /// Toggles the details box of the fixture in _IsBoxVisible and swaps its arrow image to
        /// match: "setacima" when opened, "setabaixo" when closed. It then clears the selection,
        /// and with no fixture selected it does nothing.
        /// </summary>
        [RelayCommand]
        public void changestatus()
        {
            if(_IsBoxVisible != null)
            {
                if(!_isboxvisible.BoxisVisible)
                {
                    _isboxvisible.BoxisVisible = true;
                    _isboxvisible.Imagebutao = "setacima";
                }
                else
                {
                    _isboxvisible.BoxisVisible = false;
                    _isboxvisible.Imagebutao = "setabaixo";
                }
                _IsBoxVisible = null;
            }
        }


        /// <summary>
        /// Clears the re-entry guard so that a following goRun or LoadGames call is not turned
        /// away.
        /// </summary>
        [RelayCommand]
        public void changedate()
        {
            _IsRunning = false;
            
        }

        /// <summary>
        /// Command created in the constructor that runs goRun; its setter is private, so it keeps
        /// that handler.
        /// </summary>
        public ICommand LoadCommand { private set; get; }

        

        

       


        /// <summary>
        /// Raises PropertyChanged for the given name and, when "_Isbusy1" is now true, starts
        /// LoadGames right after the notification. With no subscriber nothing happens at all,
        /// including the load. Names are passed as strings, so renaming a property means changing
        /// its string too, or the notification and the load trigger stop matching.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if(propertyName == "_Isbusy1")
                {
                    if (_Isbusy1 == true)
                    {
                        LoadGames();
                    }
                }

            }
        }
        
        /// <summary>
        /// Declared async void so a property-change path can start it. Its first await hands
        /// control back to that caller, and errors inside its try block become an alert instead of
        /// reaching the caller. The whole pipeline runs here: pick the source, fetch or filter,
        /// decorate each fixture, append it, update paging and clear the flags.
        /// </summary>
        private async void LoadGames()
        {
            // Second guard beside goRun's. _IsRunning is set before the first await, so a call
            // that arrives during the one-second wait or the download returns here.
            if (_IsRunning) return;
            _IsRunning = true;

            string _status;
            // "All Tips" means no filter, so it always goes to the server, even if a local filter
            // was in use before.
            if (_TipParam == "All Tips") _LoadDataFromDb = 1;

            await Task.Delay(1000);

            // A zero cursor on a download means a first page, so both the shown list and the saved
            // copy start empty; a later page keeps what is already shown and appends to it. A local
            // filter keeps both, as it filters the games they hold.
            if(_LastGameId == 0 && _LoadDataFromDb == 1)
            {
                _ListNewsShow.Clear();
                _ListOld.Clear();
            }

            // Caption for the more-predictions button in the app language; a language code other
            // than PT, EN, ES or IT leaves the previous caption.
            if(App._AppLang == "PT")
            {
                _TextBtn = "Mais Prognosticos e Odds >";
            }
            if (App._AppLang == "EN")
            {
                _TextBtn = "More Predictions and Odds >";
            }
            if (App._AppLang == "ES")
            {
                _TextBtn = "Más predicciones y probabilidades >";
            }
            if (App._AppLang == "IT")
            {
                _TextBtn = "Più Pronostici e Quote >";
            }
            

            try
            {
                
                using (var client = new HttpClient())
                {
                    // Holds the fixtures this load will decorate, either deserialized from the
                    // server or set to the rows a local filter keeps.
                    cjogosdia objcj = new cjogosdia();
                    
                    // Collects the rows kept by a local filter, and serves as the empty list used
                    // when a download fails.
                    List<Fixture> predictions = new List<Fixture>();


                    // The request date is the selected day as two-digit day, month and four-digit
                    // year separated by dashes, ten characters; the Substring and Replace leave
                    // that form unchanged.
                    DateTime seldate = _SelDate;
                    string date = seldate.ToString("dd-MM-yyyy");
                    date = date.Substring(0, 10);
                    date = date.Replace("/", "-");

                    // Starts as the tip label and is rewritten to an API code below. A null tip
                    // becomes "ALL", and a label not in the list is sent unchanged.
                    _status = _TipParam;
                    string _URL = "";

                    if (_LoadDataFromDb == 1)
                    {
                        if (_status == null) _status = "ALL";
                        if (_status == "All Tips") _status = "ALL";
                        // The comparisons are case-sensitive, so labels must match exactly: "Home
                        // or Draw" becomes "1X", while "Away Or Draw" and "Home Or Away" become
                        // "X2" and "12".
                        if (_status == "Home Win") _status = "1";
                        if (_status == "Draw") _status = "X";
                        if (_status == "Away Win") _status = "2";
                        if (_status == "Home or Draw") _status = "1X";
                        if (_status == "Away Or Draw") _status = "X2";
                        if (_status == "Home Or Away") _status = "12";

                        // The query carries the date, tip code, App._utctime, a fixed version of
                        // 1, the page cursor as _LastRecord and _LastHour. For example, a first
                        // page of all tips sends _Tip=ALL, _LastRecord=0 and _LastHour=00:00:00.
                        _URL = UtilsAPI.apilocal + "/api/Content/GetMyGamesByDateV2?_GameDate=" + date + "&_Tip=" + _status + "&_Utc=" + App._utctime.ToString() + "&_Version=1&_LastRecord=" + _LastGameId.ToString() + "&_LastHour=" + _LastHour;
                        try
                        {
                            // A download or parse error is shown and leaves an empty page.
                            var jsonFromUrl = await client.GetStringAsync(_URL);
                            // Null JSON values are ignored, so properties the server leaves null
                            // keep the defaults of the fixture type instead of being overwritten.
                            objcj = JsonConvert.DeserializeObject<cjogosdia>(jsonFromUrl, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                        }
                        catch (Exception ex)
                        {
                            await Application.Current.MainPage.DisplayAlert("Error", ex.ToString(), "Next !");
                            objcj.fixtures = predictions;
                        }
                    }
                    else
                    {
                        // The first filter after a download saves the shown games to _ListOld.
                        // Later filters first add the saved games back to the shown list, so rows
                        // hidden by an earlier filter are considered again.
                        if (_ListOld.Count == 0)
                        {
                            foreach (Entities.Fixture row in _ListNewsShow)
                            {
                                _ListOld.Add(row);
                            }
                        }
                        else
                        {
                            foreach (Entities.Fixture row in _ListOld)
                            {
                                _ListNewsShow.Add(row);
                            }
                        }

                        // Each tip keeps rows whose two prediction parts match it. "Home Win"
                        // needs "1" and "", "Draw" "X" and "", "Away Win" "" and "2", "Home or
                        // Draw" "1" and "X", "Away Or Draw" "X" and "2", and "Home Or Away" "1"
                        // and "2". Kept rows are the same objects as the shown ones, so they pass
                        // through decoration again.
                        switch (_status)
                        {
                            case "All Tips":
                                return;
                            case "Home Win":
                                foreach (Entities.Fixture row in _ListNewsShow)
                                {
                                    if (row.prevgolosh == "1" && row.prevgolosa == "")
                                    {
                                        predictions.Add(row);
                                    }
                                    objcj.fixtures = predictions;
                                }
                                break;
                            case "Away Win":
                                foreach (Entities.Fixture row in _ListNewsShow)
                                {
                                    if (row.prevgolosh == "" && row.prevgolosa == "2")
                                    {
                                        predictions.Add(row);
                                    }
                                    objcj.fixtures = predictions;
                                }
                                break;
                            case "Home or Draw":
                                foreach (Entities.Fixture row in _ListNewsShow)
                                {
                                    if (row.prevgolosh == "1" && row.prevgolosa == "X")
                                    {
                                        predictions.Add(row);
                                    }
                                    objcj.fixtures = predictions;
                                }
                                break;
                            case "Home Or Away":
                                foreach (Entities.Fixture row in _ListNewsShow)
                                {
                                    if (row.prevgolosh == "1" && row.prevgolosa == "2")
                                    {
                                        predictions.Add(row);
                                    }
                                    objcj.fixtures = predictions;
                                }
                                break;
                            case "Away Or Draw":
                                foreach (Entities.Fixture row in _ListNewsShow)
                                {
                                    if (row.prevgolosh == "X" && row.prevgolosa == "2")
                                    {
                                        predictions.Add(row);
                                    }
                                    objcj.fixtures = predictions;
                                }
                                break;
                            case "Draw":
                                foreach (Entities.Fixture row in _ListNewsShow)
                                {
                                    if (row.prevgolosh == "X" && row.prevgolosa == "")
                                    {
                                        predictions.Add(row);
                                    }
                                    objcj.fixtures = predictions;
                                }
                                break;
                        }
                        // The filtered games are appended below in place of the shown ones.
                        _ListNewsShow.Clear();

                    }



                    decimal odd_val = 0;
                    decimal perc_val = 0;
                    decimal temp = 0;

                    // An empty batch skips decoration but still reaches the paging step, which
                    // marks it as the last page.
                    if (objcj.fixtures.Count() > 0)
                    {
                        for (int m = 0; m < (objcj.fixtures.Count()); m++)
                        {
                            // Per-row view state is reset on each pass, so a reloaded or
                            // refiltered row comes back collapsed, not a favourite, with a
                            // transparent button and the down arrow.
                            objcj.fixtures[m].isfavorite = 0;
                            objcj.fixtures[m].corbutao = "Transparent";
                            objcj.fixtures[m].Imagebutao = "setabaixo";
                            objcj.fixtures[m].BoxisVisible = false;
                            


                            // Maps the league code to a flag image and display name, and imagem
                            // repeats the flag. A code not listed keeps the flag and name values
                            // it already had.
                            if (objcj.fixtures[m].liga == "PPL")
                            {
                                objcj.fixtures[m].contry_img = "portugalflag.png";
                                objcj.fixtures[m].leagueName = "Portugal - Liga BWIN";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "ARG")
                            {
                                objcj.fixtures[m].contry_img = "argentina.png";
                                objcj.fixtures[m].leagueName = "Argentina - Liga Profesional";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "PSL")
                            {
                                objcj.fixtures[m].contry_img = "portugalflag.png";
                                objcj.fixtures[m].leagueName = "Portugal - Segunda Liga";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "PL")
                            {
                                objcj.fixtures[m].contry_img = "englandflag.png";
                                objcj.fixtures[m].leagueName = "England - Premier League";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "ELC")
                            {
                                objcj.fixtures[m].contry_img = "englandflag.png";
                                objcj.fixtures[m].leagueName = "England - Championship";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "EFL1")
                            {
                                objcj.fixtures[m].contry_img = "englandflag.png";
                                objcj.fixtures[m].leagueName = "England - League One";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "PD")
                            {
                                objcj.fixtures[m].contry_img = "spainflag.png";
                                objcj.fixtures[m].leagueName = "Spain - La Liga";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "PD2")
                            {
                                objcj.fixtures[m].contry_img = "spainflag.png";
                                objcj.fixtures[m].leagueName = "Spain - La Liga 2";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "SA")
                            {
                                objcj.fixtures[m].contry_img = "italyflag.png";
                                objcj.fixtures[m].leagueName = "Italy - Serie A";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "SA2")
                            {
                                objcj.fixtures[m].contry_img = "italyflag.png";
                                objcj.fixtures[m].leagueName = "Italy - Serie B";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "BL1")
                            {
                                objcj.fixtures[m].contry_img = "germanyflag.png";
                                objcj.fixtures[m].leagueName = "Germany - Bundesliga ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "BL2")
                            {
                                objcj.fixtures[m].contry_img = "germanyflag.png";
                                objcj.fixtures[m].leagueName = "Germany - 2 Bundesliga ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "BSA")
                            {
                                objcj.fixtures[m].contry_img = "brazilflag.png";
                                objcj.fixtures[m].leagueName = "Brazil - Série A";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "TUR")
                            {
                                objcj.fixtures[m].contry_img = "turquiaflag.png";
                                objcj.fixtures[m].leagueName = "Turkey Süper Lig";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "BSB")
                            {
                                objcj.fixtures[m].contry_img = "brazilflag.png";
                                objcj.fixtures[m].leagueName = "Brazil - Série B";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "DED")
                            {
                                objcj.fixtures[m].contry_img = "hollandflag.png";
                                objcj.fixtures[m].leagueName = "Holland - Eredivisie";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "FL1")
                            {
                                objcj.fixtures[m].contry_img = "franceflag.png";
                                objcj.fixtures[m].leagueName = "France - Ligue 1 ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "FL2")
                            {
                                objcj.fixtures[m].contry_img = "franceflag.png";
                                objcj.fixtures[m].leagueName = "France - Ligue 2 ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "MLS")
                            {
                                objcj.fixtures[m].contry_img = "usaflag.png";
                                objcj.fixtures[m].leagueName = "United States - MLS ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "CHI")
                            {
                                objcj.fixtures[m].contry_img = "chinaflag.png";
                                objcj.fixtures[m].leagueName = "China - Super League ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "MX1")
                            {
                                objcj.fixtures[m].contry_img = "mexicoflag.png";
                                objcj.fixtures[m].leagueName = "Mexico ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "SAP")
                            {
                                objcj.fixtures[m].contry_img = "arabiaflag.png";
                                objcj.fixtures[m].leagueName = "Saudi Arabia ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "JP1")
                            {
                                objcj.fixtures[m].contry_img = "japanflag.png";
                                objcj.fixtures[m].leagueName = "J League ";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "SCO")
                            {
                                objcj.fixtures[m].contry_img = "scotlandflag.png";
                                objcj.fixtures[m].leagueName = "Scottish Premiership";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }
                            if (objcj.fixtures[m].liga == "BEL")
                            {
                                objcj.fixtures[m].contry_img = "belgicaflag.png";
                                objcj.fixtures[m].leagueName = "Belgian Pro League";
                                objcj.fixtures[m].imagem = objcj.fixtures[m].contry_img;
                            }

                            // Drops a ".00" tail so the win, draw and loss percentages parse as
                            // whole numbers later; for example, "45.00%" becomes "45%". Any other
                            // decimal part, such as ".50", remains and makes int.Parse throw in
                            // the tip branches, which ends the load in the outer catch.
                            objcj.fixtures[m].vitoriascasa = objcj.fixtures[m].vitoriascasa.Replace(".00", "");
                            objcj.fixtures[m].empatescasa = objcj.fixtures[m].empatescasa.Replace(".00", "");
                            objcj.fixtures[m].derrotascasa = objcj.fixtures[m].derrotascasa.Replace(".00", "");

                            // A video thumbnail name is set only when a video link exists; an
                            // empty or null link clears it.
                            if (objcj.fixtures[m].Linkvideo == "" || objcj.fixtures[m].Linkvideo == null)
                            {
                                objcj.fixtures[m].Linkfotovideo = "";
                            }
                            else
                            {
                                objcj.fixtures[m].Linkfotovideo = "imagem_youtube.png";
                            }
                            

                            // Zebra striping by position in this batch: rows 1, 3, 5 and so on get
                            // a light grey background and odd-button backgrounds and a white frame
                            // colour. Even rows keep whatever colours they already have.
                            if (m % 2  != 0)
                            {
                                objcj.fixtures[m].cBgColor = Color.FromArgb("#f5f5f5");
                                objcj.fixtures[m].cFrColor = Microsoft.Maui.Graphics.Color.FromArgb("#ffffff");
                                objcj.fixtures[m].BgOdd1 = Microsoft.Maui.Graphics.Color.FromArgb("#f5f5f5");
                                objcj.fixtures[m].BgOdd1X = Microsoft.Maui.Graphics.Color.FromArgb("#f5f5f5");
                                objcj.fixtures[m].BgOdd12 = Microsoft.Maui.Graphics.Color.FromArgb("#f5f5f5");
                                objcj.fixtures[m].BgOdd2 = Microsoft.Maui.Graphics.Color.FromArgb("#f5f5f5");
                                objcj.fixtures[m].BgOddX = Microsoft.Maui.Graphics.Color.FromArgb("#f5f5f5");
                                objcj.fixtures[m].BgOddX2 = Microsoft.Maui.Graphics.Color.FromArgb("#f5f5f5");

                            }
                            // Status 2 shows as scheduled with a dash for each score, 3 as in play
                            // with the current goal values, and any other value as finished with
                            // the goal values. Only status 1 gets the hit-or-miss colouring below.
                            if (objcj.fixtures[m].status == 2)
                            {
                                
                                objcj.fixtures[m].gameStatus = "SCHEDULE";
                                objcj.fixtures[m].casagolosmarcadosAlfa = "-";
                                objcj.fixtures[m].casagolossofridosAlfa = "-";
                            }
                            else if (objcj.fixtures[m].status == 3)
                            {
                                
                                 objcj.fixtures[m].gameStatus = "INPLAY";

                               
                                objcj.fixtures[m].casagolosmarcadosAlfa = objcj.fixtures[m].finalgolosmarcados.ToString();
                                objcj.fixtures[m].casagolossofridosAlfa = objcj.fixtures[m].finalgolossofridos.ToString();
                            }
                            else
                            {
                               
                                 objcj.fixtures[m].gameStatus = "FINISH";

                               
                                objcj.fixtures[m].casagolosmarcadosAlfa = objcj.fixtures[m].finalgolosmarcados.ToString();
                                objcj.fixtures[m].casagolossofridosAlfa = objcj.fixtures[m].finalgolossofridos.ToString();
                            }
                            // _status is reused for the row status; the tip code it held is not
                            // read after the request or filter.
                            _status = objcj.fixtures[m].status.ToString();
                            // Keeps hours and minutes, so "20:45:00" becomes "20:45", and a row
                            // already cut to five characters stays the same. A value shorter than
                            // five characters throws and ends the load in the outer catch.
                            objcj.fixtures[m]._time = objcj.fixtures[m]._time.Substring(0, 5);
                            // Joins the two final goal values with a dash; for example, 2 and 1
                            // give "2-1".
                            objcj.fixtures[m].gameResult = objcj.fixtures[m].finalgolosmarcados.ToString() + "-" + objcj.fixtures[m].finalgolossofridos.ToString();
                            odd_val = 0;
                            // Odd text colours start black and the prediction text takes
                            // App._ColorLineOne; for a finished game, the matching tip branch
                            // below recolours them.
                            objcj.fixtures[m].FgOdd1 = "Black";
                            objcj.fixtures[m].FgOdd1X = "Black";
                            objcj.fixtures[m].FgOdd12 = "Black";
                            objcj.fixtures[m].FgOdd2 = "Black";
                            objcj.fixtures[m].FgOddX = "Black";
                            objcj.fixtures[m].FgOddX2 = "Black";
                            objcj.fixtures[m].FgPrevisao = App._ColorLineOne;
                            objcj.fixtures[m].games_percentprev = objcj.fixtures[m].games_percentprev.Replace(".00", "");
                            
                            // Joins the two prediction parts and the percentage; for example, "1",
                            // "X" and "65.00" give "1X (65%)" once the ".00" tail is removed.
                            objcj.fixtures[m].previsaoAlfa = objcj.fixtures[m].prevgolosh.ToString() + objcj.fixtures[m].prevgolosa.ToString() + " (" + objcj.fixtures[m].games_percentprev.ToString() + "%)";

                            // Home win: the percentage is the home-win share alone, so "45%" gives
                            // 45, and the odd is Odd1; only this branch hides the video. A
                            // finished game turns green when the first goal value exceeds the
                            // second, and red otherwise.
                            if (objcj.fixtures[m].prevgolosh == "1" && objcj.fixtures[m].prevgolosa == "")
                            {
                                
                                objcj.fixtures[m].vitoriascasa = objcj.fixtures[m].vitoriascasa.Replace("%", "");
                                perc_val = int.Parse(objcj.fixtures[m].vitoriascasa);
                                odd_val = objcj.fixtures[m].Odd1;
                                objcj.fixtures[m].textresult = "1";
                                objcj.fixtures[m].textperc = perc_val.ToString();
                                objcj.fixtures[m].textodd = odd_val.ToString();
                                objcj.fixtures[m].showVideo = false;
                                if (objcj.fixtures[m].status == 1)
                                {
                                    if (objcj.fixtures[m].finalgolosmarcados > objcj.fixtures[m].finalgolossofridos)
                                    {
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#228B22");  //GREEN
                                    }
                                    else
                                    {
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#FF0000"); // RED
                                    }
                                }

                            }
                            // Home or draw: the percentage adds the home-win and draw shares, for
                            // example 45 + 25 = 70, and the odd is Odd1x. A finished game is green
                            // when the first goal value is at least the second, so a draw counts
                            // as a hit; on a miss the 1X odd text turns white.
                            if (objcj.fixtures[m].prevgolosh == "1" && objcj.fixtures[m].prevgolosa == "X")
                            {
                                objcj.fixtures[m].vitoriascasa = objcj.fixtures[m].vitoriascasa.Replace("%", "");
                                objcj.fixtures[m].empatescasa = objcj.fixtures[m].empatescasa.Replace("%", "");
                                perc_val = int.Parse(objcj.fixtures[m].vitoriascasa) + int.Parse(objcj.fixtures[m].empatescasa);
                                odd_val = objcj.fixtures[m].Odd1x;
                                objcj.fixtures[m].textresult = "1X";
                                objcj.fixtures[m].textperc = perc_val.ToString();
                                objcj.fixtures[m].textodd = odd_val.ToString();
                                if (objcj.fixtures[m].status == 1)
                                {
                                    if (objcj.fixtures[m].finalgolosmarcados >= objcj.fixtures[m].finalgolossofridos)
                                    {
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#228B22");  //GREEN
                                    }
                                    else
                                    {
                                        objcj.fixtures[m].FgOdd1X = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#FF0000"); // RED
                                    }
                                }

                            }

                            // Away win, sent with either an empty or a "0" first part. The first
                            // part is blanked and a leading zero is trimmed from the label, so "02
                            // (60%)" becomes "2 (60%)" and the local "Away Win" filter later
                            // matches the row. The percentage is the home-loss share with odd
                            // Odd2; a finished game is green when the second goal value is larger,
                            // and its odd text turns white either way.
                            if ((objcj.fixtures[m].prevgolosh == "" && objcj.fixtures[m].prevgolosa == "2") || (objcj.fixtures[m].prevgolosh == "0" && objcj.fixtures[m].prevgolosa == "2"))
                            {
                                objcj.fixtures[m].FgOdd2 = "Black";
                                objcj.fixtures[m].prevgolosh = "";
                                objcj.fixtures[m].previsaoAlfa = objcj.fixtures[m].previsaoAlfa.TrimStart('0');
                                objcj.fixtures[m].derrotascasa = objcj.fixtures[m].derrotascasa.Replace("%", "");
                                perc_val = int.Parse(objcj.fixtures[m].derrotascasa);
                                odd_val = objcj.fixtures[m].Odd2;
                                objcj.fixtures[m].textresult = "2";
                                objcj.fixtures[m].textperc = perc_val.ToString();
                                objcj.fixtures[m].textodd = odd_val.ToString();
                                if (objcj.fixtures[m].status == 1)
                                {
                                    if (objcj.fixtures[m].finalgolosmarcados < objcj.fixtures[m].finalgolossofridos)
                                    {
                                        objcj.fixtures[m].FgOdd2 = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#228B22"); //GREEN
                                    }
                                    else
                                    {
                                        objcj.fixtures[m].FgOdd2 = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#FF0000");
                                    }
                                }
                            }

                            // Draw or away: home-loss plus draw shares, for example 30 + 25 = 55,
                            // with odd Oddx2. A finished game is green when the first goal value
                            // is at most the second.
                            if (objcj.fixtures[m].prevgolosh == "X" && objcj.fixtures[m].prevgolosa == "2")
                            {
                                objcj.fixtures[m].FgOddX2 = "Black";
                                objcj.fixtures[m].derrotascasa = objcj.fixtures[m].derrotascasa.Replace("%", "");
                                objcj.fixtures[m].empatescasa = objcj.fixtures[m].empatescasa.Replace("%", "");
                                perc_val = int.Parse(objcj.fixtures[m].derrotascasa) + int.Parse(objcj.fixtures[m].empatescasa);
                                odd_val = objcj.fixtures[m].Oddx2;
                                objcj.fixtures[m].textresult = "X2";
                                objcj.fixtures[m].textperc = perc_val.ToString();
                                objcj.fixtures[m].textodd = odd_val.ToString();
                                if (objcj.fixtures[m].status == 1)
                                {
                                    if (objcj.fixtures[m].finalgolosmarcados <= objcj.fixtures[m].finalgolossofridos)
                                    {
                                        objcj.fixtures[m].FgOddX2 = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#228B22"); //GREEN
                                    }
                                    else
                                    {
                                        objcj.fixtures[m].FgOddX2 = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#FF0000");
                                    }
                                }

                            }

                            // Home or away: home-win plus home-loss shares, for example 45 + 30 =
                            // 75, with odd Odd12. A finished game is green when the goal values
                            // differ, so only a draw is red.
                            if (objcj.fixtures[m].prevgolosh == "1" && objcj.fixtures[m].prevgolosa == "2")
                            {
                                objcj.fixtures[m].FgOdd12 = "Black";
                                objcj.fixtures[m].derrotascasa = objcj.fixtures[m].derrotascasa.Replace("%", "");
                                objcj.fixtures[m].vitoriascasa = objcj.fixtures[m].vitoriascasa.Replace("%", "");
                                perc_val = int.Parse(objcj.fixtures[m].vitoriascasa) + int.Parse(objcj.fixtures[m].derrotascasa);
                                odd_val = objcj.fixtures[m].Odd12;
                                objcj.fixtures[m].textresult = "12";
                                objcj.fixtures[m].textperc = perc_val.ToString();
                                objcj.fixtures[m].textodd = odd_val.ToString();
                                if (objcj.fixtures[m].status == 1)
                                {
                                    if (objcj.fixtures[m].finalgolosmarcados != objcj.fixtures[m].finalgolossofridos)
                                    {
                                        objcj.fixtures[m].FgOdd12 = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#228B22"); //GREEN
                                    }
                                    else
                                    {
                                        objcj.fixtures[m].FgOdd12 = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#FF0000");
                                    }
                                }
                            }
                            // Draw: the draw share alone with odd Oddx. A finished game is green
                            // only when the two goal values are equal.
                            if (objcj.fixtures[m].prevgolosh == "X" && objcj.fixtures[m].prevgolosa == "")
                            {
                                objcj.fixtures[m].empatescasa = objcj.fixtures[m].empatescasa.Replace("%", "");
                                perc_val = int.Parse(objcj.fixtures[m].empatescasa);
                                odd_val = objcj.fixtures[m].Oddx;
                                objcj.fixtures[m].textresult = "X";
                                objcj.fixtures[m].textperc = perc_val.ToString();
                                objcj.fixtures[m].textodd = odd_val.ToString();

                                objcj.fixtures[m].FgOddX = "Black";

                                if (objcj.fixtures[m].status == 1)
                                {
                                    if (objcj.fixtures[m].finalgolosmarcados == objcj.fixtures[m].finalgolossofridos)
                                    {
                                        objcj.fixtures[m].FgOddX = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#228B22"); //GREEN
                                    }
                                    else
                                    {
                                        objcj.fixtures[m].FgOddX = "White";
                                        objcj.fixtures[m].FgPrevisao = Microsoft.Maui.Graphics.Color.FromArgb("#FF0000");
                                    }
                                }
                            }

                            objcj.fixtures[m].gameBet = temp.ToString("0");

                            // The percent sign removed for parsing is put back for display, once
                            // also on the fields that never had it stripped.
                            objcj.fixtures[m].vitoriascasa = objcj.fixtures[m].vitoriascasa.Replace("%", "") + "%";
                            objcj.fixtures[m].empatescasa = objcj.fixtures[m].empatescasa.Replace("%", "") + "%";
                            objcj.fixtures[m].derrotascasa = objcj.fixtures[m].derrotascasa.Replace("%", "") + "%";

                            // Appended after the rows already shown, in the order of the fetched
                            // or filtered list.
                            _ListNewsShow.Add(objcj.fixtures[m]);
                        }
                    }
                    // Paging runs after downloads and local filters alike. A batch of ten or more
                    // leaves the incremented cursor for the next request, while fewer than ten
                    // marks the last page and returns the cursor to 0. For example, cursor 0 with
                    // 10 rows gives cursor 1, and cursor 1 with 4 rows gives the last page and
                    // cursor 0.
                    _LastGameId = _LastGameId + 1;
                    if (objcj.fixtures.Count() < 10)
                    {
                        _IsLastRecord = true;
                        _LastGameId = 0;
                    }
                    else
                    {
                        _IsLastRecord = false;
                    }


                    
                   

                    // Clearing these flags ends the load: the refresh indicator stops and goRun
                    // may start another load. Setting _Isbusy1 to false only notifies, since
                    // RaisePropertyChanged loads only when it is true.
                    IsRefreshing = false;

                    _IsRunning = false;
                    IsFromCombo = false;
                    _Isbusy1 = false;
                }
            }
            catch(Exception ex)
            {
                // Any failure while decorating or parsing ends the load with an error alert; the
                // flags are still cleared so a later refresh can run.
                await Application.Current.MainPage.DisplayAlert("Error", ex.ToString(), "Next !");
                IsRefreshing = false;
                _IsRunning = false;
                IsFromCombo = false;
                _Isbusy1 = false;
            }
        }
    }
}
