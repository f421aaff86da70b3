/*
 * Loads a league's top scorers page by page from a web API into an observable list that the view
 * can bind to. Setting _Isbusy1 to true is the trigger: RaisePropertyChanged sees the change and
 * starts LoadTopScorers. LoadTopScorers fetches one page, appends it, and at the end clears
 * _Isbusy1, _LoadNext and _IsRunning. LoadCommand restarts from the first page, while NextLoad
 * asks for the next page until a short page marks the end. _IsRunning stops a second fetch from
 * starting while one is still in flight.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;
using TornMentEdition.Entities;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{
    [CommunityToolkit.Mvvm.ComponentModel.ObservableObject]
    partial class TopScorersViewModel 
    {
        /// <summary>
        /// Setting this to true starts a fetch through RaisePropertyChanged, but only when a
        /// PropertyChanged handler is attached.
        /// </summary>
        private bool _isbusy1 = false;
        public bool _Isbusy1
        {
            get { return _isbusy1; }
            set
            {
                _isbusy1 = value;
                RaisePropertyChanged("_Isbusy1");
            }
        }
        private bool _isloading = false;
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
     
        private bool _isrunning = false;
        public bool _IsRunning
        {
            get { return _isrunning; }
            set
            {
                _isrunning = value;
                OnPropertyChanged("_IsRunning");
            }
        }
        /// <summary>
        /// Page index sent to the API; it goes up after each fetch and returns to 0 once the last
        /// page has been seen.
        /// </summary>
        public int _LastGameId;
        /// <summary>
        /// When true, the next fetch adds to the list instead of clearing it first.
        /// </summary>
        public bool _LoadNext;
        public bool _IsLastRecord;
        public string _LastValId = "0";
        public ObservableCollection<cEntityPlayer> ListViewPlayer { get; set; } = new ObservableCollection<cEntityPlayer>();
        public TopScorersViewModel()
        {
            _Liga = App._AppLiga;
            LoadCommand = new Command(StartAll);
            // Raising busy here asks for the first page through the same path the command uses.
            _Isbusy1 = true;
        }
        public ICommand LoadCommand { get; private set; }

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Only a change to true triggers loading, so the reset to false in the finally
                // block raises the event without loading again.
                if (propertyName == "_Isbusy1" && _Isbusy1)
                {
                    LoadTopScorers();
                }
            }
        }

        private void StartAll()
        {
            // Ignored while a load is pending, so a restart cannot cut into one.
            if (_Isbusy1) { return; }
            _LastGameId = 0;
            _LastValId = "0";
            _LoadNext = false;
            _IsLastRecord = false;
            _Isbusy1 = true;
        }

        [CommunityToolkit.Mvvm.Input.RelayCommand]

        public void NextLoad()
        {

            // Once a short page has arrived there are no more pages to fetch.
            if (_IsLastRecord) { return; }
            _LoadNext = true;
            _Isbusy1 = true;
        }
        private async void LoadTopScorers()
        {
            if (_IsRunning)
            {
                return;
            }
            // A fresh load empties the list and starts again at page 0.
            if (!_LoadNext)
            {
                ListViewPlayer.Clear();
                _LastGameId = 0;
                _IsLastRecord = false;
            }
            _IsRunning = true;

            try
            {
                using (var client = new HttpClient())
                {

                    string url = UtilsAPI.apilocal + "/api/Content/ListLigueTopScores?_Entidade="
                        + _Liga + "&_Credencials=YOUR_CREDENTIALS&_Version=1&_Page="
                        + _LastGameId.ToString();

                    var json = await client.GetStringAsync(url);
                    var posts = JsonConvert.DeserializeObject<List<cEntityPlayer>>(json);

                    // Colours alternate by position within this page: index 0 gets a White
                    // background, index 1 WhiteSmoke, and so on. Each page starts again at index
                    // 0.
                    for (int i = 0; i < posts.Count(); i++)
                    {
                        if (i % 2 != 0)
                        {
                            posts[i].cBgColor = Colors.WhiteSmoke;
                            posts[i].cFrColor = Colors.White;
                        }
                        else
                        {
                            posts[i].cBgColor = Colors.White;
                            posts[i].cFrColor = Colors.WhiteSmoke;
                        }
                    }

                    if (posts.Count() == 0)
                    {
                        await Application.Current.MainPage.DisplayAlert("Error", "No Data", "Next !");

                    }
                    else
                    {
                        foreach (var post in posts)
                        {
                            ListViewPlayer.Add(post);
                        }
                    }
                    // For example, after pages 0 and 1 return 10 items each, this is 2. If page 2
                    // then returns 4 items, the list is marked complete and the index goes back to
                    // 0.
                    _LastGameId++;

                    if (posts.Count() < 10)
                    {
                        _IsLastRecord = true;
                        _LastGameId = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is shown to the user.
                string msg = ex.ToString();
                await Application.Current.MainPage.DisplayAlert("Error", msg, "Next !");
            }
            finally
            {
                // Runs after both success and failure, so later requests are not blocked.
                _Isbusy1 = false;
                _LoadNext = false;
                _IsRunning = false;
            }

        }
    }

}
