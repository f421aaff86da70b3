/*
 * Backs a league standings list for a MAUI view: LoadCommand runs LoadClassification, which
 * empties ListViewPlayer, waits a second, fetches standings JSON over HTTP and adds each row after
 * setting its display colours. The endpoint depends on _Liga2, falling back to _Liga, and _Action
 * is passed through. Rows whose team id equals _Team1 or _Team2 are highlighted, so these
 * properties must be set before the command runs. Overlapping loads are settled through the _loads
 * counter, and a finally block clears the busy and refreshing flags whether a load filled the
 * list, was overtaken or failed. Property changes reach bindings through RaisePropertyChanged and
 * the PropertyChanged event that the ObservableObject attribute supplies.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using TornMentEdition.Entities;
using TornMentEdition.Helpers;
#nullable enable

namespace TornMentEdition.ViewModel
{

    [ObservableObject]
    internal partial class ClassificationViewModel
    {

        /// <summary>
        /// Within this class _Isbusy1, isStart and IsBusy are only ever set to false, in the
        /// constructor or when a load ends; IsRefreshing is the one flag raised while a load runs.
        /// </summary>
        private bool _isbusy1;
        /// <summary>
        /// Every property here stores the value and raises PropertyChanged on each assignment, even
        /// when the value is unchanged, so a binding refreshes on every set.
        /// </summary>
        public bool _Isbusy1 { get => _isbusy1; set { _isbusy1 = value; RaisePropertyChanged(nameof(_Isbusy1)); } }
        private bool isbusy;
        public bool IsBusy { get => isbusy; set { isbusy = value; RaisePropertyChanged(nameof(IsBusy)); } }
        private bool _isloading;
        public bool _IsLoading { get => _isloading; set { _isloading = value; RaisePropertyChanged(nameof(_IsLoading)); } }
        private bool _doload;
        public bool _DoLoad { get => _doload; set { _doload = value; RaisePropertyChanged(nameof(_DoLoad)); } }
        private bool isstart;
        public bool isStart { get => isstart; set { isstart = value; RaisePropertyChanged(nameof(isStart)); } }
        private bool isrefreshing;
        public bool IsRefreshing { get => isrefreshing; set { isrefreshing = value; RaisePropertyChanged(nameof(IsRefreshing)); } }
        /// <summary>
        /// When _Liga2 is null or empty the load queries GetMyLeague with _Liga; any other value
        /// switches to GetMyLeagueMLS with _Liga2, and _Liga is then not sent.
        /// </summary>
        private string _liga;
        public string _Liga { get => _liga; set { _liga = value; RaisePropertyChanged(nameof(_Liga)); } }
        private string _liga2;
        public string _Liga2 { get => _liga2; set { _liga2 = value; RaisePropertyChanged(nameof(_Liga2)); } }
        /// <summary>
        /// _Action is appended as the action query parameter for both endpoints.
        /// </summary>
        private string _action;
        public string _Action { get => _action; set { _action = value; RaisePropertyChanged(nameof(_Action)); } }
        /// <summary>
        /// Rows whose team id equals _Team1 or _Team2 are painted yellow; both start at 0, so until
        /// they are set only a row with team id 0 would match.
        /// </summary>
        private int _team1;
        public int _Team1 { get => _team1; set { _team1 = value; RaisePropertyChanged(nameof(_Team1)); } }
        private int _team2;
        public int _Team2 { get => _team2; set { _team2 = value; RaisePropertyChanged(nameof(_Team2)); } }
        private Microsoft.Maui.Graphics.Color _topclassifica;
        public Microsoft.Maui.Graphics.Color _TopClassifica { get => _topclassifica; set { _topclassifica = value; RaisePropertyChanged(nameof(_TopClassifica)); } }
        public ICommand LoadCommand { get; private set; }
        /// <summary>
        /// Filled row by row by LoadClassification and emptied at the start of each load; as an
        /// ObservableCollection it notifies the bound list on each Clear and Add.
        /// </summary>
        public ObservableCollection<Tables> ListViewPlayer { get; set; } = new ObservableCollection<Tables>();
        // Counts the loads started; only the newest one fills the list.
        private int _loads;


        public ClassificationViewModel()
        {
            // These assignments raise PropertyChanged before any binding has subscribed, which
            // RaisePropertyChanged tolerates through its null check.
            IsBusy = false;
            isStart = false;
            // The command is built once per instance and wraps the async void loader, so repeated
            // taps can start overlapping loads; a load overtaken by a later one drops its answer.
            LoadCommand = new Command(LoadClassification);
        }
        /// <summary>
        /// Only sets _DoLoad to true, which notifies bindings; it does not start a load itself.
        /// </summary>
        private void doLoad()
        {
            _DoLoad = true;
        }


        protected void RaisePropertyChanged(string propertyName)
        {
            // The event is null until something subscribes, so the check keeps a set made before
            // binding from throwing a NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Runs as async void from LoadCommand, so callers cannot await it; a failure is shown in
        /// an alert. The list is cleared before the delay and fetch, so the view stays empty for at
        /// least one second and remains empty if the request fails.
        /// </summary>
        private async void LoadClassification()
        {
            // Pre-increment gives each load its own ticket: two quick taps get 1 and 2, and when
            // the first fetch returns _loads is already 2, so that load stops before touching the
            // list.
            int load = ++_loads;
            // Clearing happens before the delay, so the view empties at once even though the data
            // arrives later.
            ListViewPlayer.Clear();
            IsRefreshing = true;
            await Task.Delay(1000);

            try
            {
                // A new HttpClient is created per load and disposed when the using block ends,
                // after the rows are built.
                using (HttpClient client = new HttpClient())
                {
                    string url = string.Empty;
                    if (_Liga2 == null || _Liga2 == "")
                    {
                        url = UtilsAPI.apilocal + "/api/Bet/GetMyLeague?league=" + _Liga + "&action=" + _Action;
                    }
                    else
                    {
                        url = UtilsAPI.apilocal + "/api/Bet/GetMyLeagueMLS?league=" + _Liga2 + "&action=" + _Action;
                    }

                    // GetStringAsync throws for a failed request or a non-success status code,
                    // which sends control to the catch block with the list still empty.
                    string Response = await client.GetStringAsync(url);
                    // The check sits after the await because that is where another load can have
                    // started; returning here skips parsing and leaves the list to the newer load.
                    if (load != _loads)
                    {
                        return;
                    }

                    // The JSON must hold standings.table with one entry per row; a missing part or
                    // a null result throws when the loop reads it, and the catch block reports
                    // that.
                    cClassificacao obj = JsonConvert.DeserializeObject<cClassificacao>(Response);
                    // Each row gets all its colours before it is added, so the list never shows a
                    // row with only some colours set.
                    for (int i = 0; i < obj.standings.table.Count(); i++)
                    {
                        //Cor da Classificação
                        if (obj.standings.table[i].backcolor == "transparent")
                        {
                            obj.standings.table[i].cColorClassification = Microsoft.Maui.Graphics.Color.FromArgb("#F9F9F9");
                            obj.standings.table[i].cColorClassificationText = Microsoft.Maui.Graphics.Color.FromArgb("#000000");
                        }
                        else
                        {
                            obj.standings.table[i].cColorClassification = Microsoft.Maui.Graphics.Color.FromArgb(obj.standings.table[i].backcolor);
                            obj.standings.table[i].cColorClassificationText = Microsoft.Maui.Graphics.Color.FromArgb("#FFFFFF");
                        }
                        //Cor da Tabela
                        if (i % 2 != 0)
                        {
                            obj.standings.table[i].cBgColor = Microsoft.Maui.Graphics.Colors.WhiteSmoke;
                            obj.standings.table[i].cFrColor = Microsoft.Maui.Graphics.Colors.Black;
                        }
                        else
                        {
                            obj.standings.table[i].cBgColor = Microsoft.Maui.Graphics.Colors.White;
                            obj.standings.table[i].cFrColor = Microsoft.Maui.Graphics.Colors.White;
                        }

                        //TOP CLASSIFICAÇÃO
                        if (obj.standings.table[i].team.id == _Team1 || obj.standings.table[i].team.id == _Team2)
                        {
                            obj.standings.table[i].cBgColor = Microsoft.Maui.Graphics.Colors.Yellow;
                            obj.standings.table[i].cFrColor = Microsoft.Maui.Graphics.Colors.Black;
                        }
                        //COR ÚLTIMOS RESULTADOS
                        if (obj.standings.table[i].last_1 == "W")
                        {
                            obj.standings.table[i].cBgColorGame1 = Microsoft.Maui.Graphics.Colors.Green;
                        }
                        if (obj.standings.table[i].last_1 == "L")
                        {
                            obj.standings.table[i].cBgColorGame1 = Microsoft.Maui.Graphics.Colors.Red;
                        }
                        if (obj.standings.table[i].last_1 == "D")
                        {
                            obj.standings.table[i].cBgColorGame1 = Microsoft.Maui.Graphics.Colors.Orange;
                        }
                        //COR ÚLTIMOS RESULTADOS
                        if (obj.standings.table[i].last_2 == "W")
                        {
                            obj.standings.table[i].cBgColorGame2 = Microsoft.Maui.Graphics.Colors.Green;
                        }
                        if (obj.standings.table[i].last_2 == "L")
                        {
                            obj.standings.table[i].cBgColorGame2 = Microsoft.Maui.Graphics.Colors.Red;
                        }
                        if (obj.standings.table[i].last_2 == "D")
                        {
                            obj.standings.table[i].cBgColorGame2 = Microsoft.Maui.Graphics.Colors.Orange;
                        }
                        //COR ÚLTIMOS RESULTADOS
                        if (obj.standings.table[i].last_3 == "W")
                        {
                            obj.standings.table[i].cBgColorGame3 = Microsoft.Maui.Graphics.Colors.Green;
                        }
                        if (obj.standings.table[i].last_3 == "L")
                        {
                            obj.standings.table[i].cBgColorGame3 = Microsoft.Maui.Graphics.Colors.Red;
                        }
                        if (obj.standings.table[i].last_3 == "D")
                        {
                            obj.standings.table[i].cBgColorGame3 = Microsoft.Maui.Graphics.Colors.Orange;
                        }
                        //COR ÚLTIMOS RESULTADOS
                        if (obj.standings.table[i].last_4 == "W")
                        {
                            obj.standings.table[i].cBgColorGame4 = Microsoft.Maui.Graphics.Colors.Green;
                        }
                        if (obj.standings.table[i].last_4 == "L")
                        {
                            obj.standings.table[i].cBgColorGame4 = Microsoft.Maui.Graphics.Colors.Red;
                        }
                        if (obj.standings.table[i].last_4 == "D")
                        {
                            obj.standings.table[i].cBgColorGame4 = Microsoft.Maui.Graphics.Colors.Orange;
                        }
                        //COR ÚLTIMOS RESULTADOS
                        if (obj.standings.table[i].last_5 == "W")
                        {
                            obj.standings.table[i].cBgColorGame5 = Microsoft.Maui.Graphics.Colors.Green;
                        }
                        if (obj.standings.table[i].last_5 == "L")
                        {
                            obj.standings.table[i].cBgColorGame5 = Microsoft.Maui.Graphics.Colors.Red;
                        }
                        if (obj.standings.table[i].last_5 == "D")
                        {
                            obj.standings.table[i].cBgColorGame5 = Microsoft.Maui.Graphics.Colors.Orange;
                        }
                        //COR ÚLTIMOS RESULTADOS
                        if (obj.standings.table[i].last_6 == "W")
                        {
                            obj.standings.table[i].cBgColorGame6 = Microsoft.Maui.Graphics.Colors.Green;
                        }
                        if (obj.standings.table[i].last_6 == "L")
                        {
                            obj.standings.table[i].cBgColorGame6 = Microsoft.Maui.Graphics.Colors.Red;
                        }
                        if (obj.standings.table[i].last_6 == "D")
                        {
                            obj.standings.table[i].cBgColorGame6 = Microsoft.Maui.Graphics.Colors.Orange;
                        }
                        // Rows are added in the order the server sent them, so the table order and
                        // the stripe pattern follow the JSON array.
                        ListViewPlayer.Add(obj.standings.table[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the fetch, the JSON parse or the colouring is shown in an alert.
                // Rows added before the failure stay in the list, and the finally block still
                // clears the busy and refreshing flags.
                await Application.Current.MainPage.DisplayAlert("Error", ex.ToString(), "Next !");
                return;
            }
            finally
            {
                // Runs after a successful fill, after an overtaken load returns, and after the
                // alert in the catch block is dismissed, because the catch awaits DisplayAlert
                // before leaving.
                _Isbusy1 = false;
                isStart = false;
                IsBusy = false;
                IsRefreshing = false;
            }
            return;
        }
    }

}
