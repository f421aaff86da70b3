/*
 * Builds the state of a head-to-head statistics view for two clubs. GetClubGames sends _Club,
 * _Club2 and _Liga to a web API, reads one statistics object back, and turns it into bound
 * strings, win/draw/loss colours, form percentages and three fixture lists. Each property setter
 * raises PropertyChanged through RaisePropertyChanged, so a bound view updates as each value is
 * assigned during the load. The load also keeps every returned home and away game in _HomeGames
 * and _AwayGames. SelectGames later refilters those kept games into the displayed home or away
 * list, chosen by _IsHomeAway and _IsGameHomeAway, so it needs a finished load to show anything.
 */
using TornMentEdition.Entities;
using CommunityToolkit.Mvvm.ComponentModel;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using TornMentEdition.Helpers;

namespace TornMentEdition.ViewModel
{

    [ObservableObject]
    internal partial class ViewStatAViewModel
    {
        #region Memebers
        /// <summary>
        /// Backing fields for the four properties below. Every property setter in this class stores
        /// the value and then raises PropertyChanged under its own name, even when the new value
        /// equals the old one.
        /// </summary>
        bool isbusy;
        bool isvisible;
        int _club;
        int _club2;

        /// <summary>
        /// Set true before GetClubGames waits and makes its request, and set back to false only in
        /// that method's finally block, so it covers the whole load including an error alert.
        /// </summary>
        public bool IsBusy
        {
            get => isbusy;
            set
            {
                isbusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// The constructor sets this false. GetClubGames sets it true when it starts and false
        /// again in its finally block, so it is true only while a load is running.
        /// </summary>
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
        /// Club id sent as the _Home query value. The loops compare it with idcasa and idfora of
        /// the home-game lists to decide from which side a result is judged.
        /// </summary>
        public int _Club
        {
            get => _club;
            set
            {
                _club = value;
                RaisePropertyChanged("_Club");
            }
        }
        /// <summary>
        /// Club id sent as the _Away query value. It is compared with idfora and idcasa of the
        /// away-game lists, so results there are judged from this club's side.
        /// </summary>
        public int _Club2
        {
            get => _club2;
            set
            {
                _club2 = value;
                RaisePropertyChanged("_Club2");
            }

        }

        #region UI Visibility

        /// <summary>
        /// Assigned once in the constructor. LoadCommand runs GetClubGames and LoadCommand3 runs
        /// SelectGames.
        /// </summary>
        public ICommand LoadCommand { get; private set; }
        public ICommand LoadCommand2 { get; private set; }
        public ICommand LoadCommand3 { get; private set; }

        /// <summary>
        /// Rows for _Club. GetClubGames fills it with the games where _Club was idcasa, and
        /// SelectGames rebuilds it when _IsHomeAway is 1.
        /// </summary>
        public ObservableCollection<Fixture> ListViewGames { get; set; } = new();
        /// <summary>
        /// Rows for _Club2. GetClubGames fills it with the games where _Club2 was idfora, and
        /// SelectGames rebuilds it when _IsHomeAway is 2.
        /// </summary>
        public ObservableCollection<Fixture> ListViewGamesAway { get; set; } = new();
        /// <summary>
        /// Filled only by GetClubGames, from every head-to-head entry. SelectGames does not touch
        /// it.
        /// </summary>
        public ObservableCollection<Fixture> ListViewGamesHead { get; set; } = new();

        /// <summary>
        /// Every entry of _ReturnAllHomeGames and _ReturnAllAwayGames, not only the displayed ones,
        /// so SelectGames can filter by the club's other role without a new request. These lists
        /// hold the same Fixture objects that the displayed collections hold, so edits to a row
        /// show in both.
        /// </summary>
        List<Fixture> _HomeGames = new List<Fixture>();
        List<Fixture> _AwayGames = new List<Fixture>();

        /// <summary>
        /// Backing fields for _Liga, _HomeAway and _IsRunning. _liga is placed in the request URL
        /// as the _League value.
        /// </summary>
        string _liga;
        int _homeaway;
        bool _isrunning;
        /// <summary>
        /// Score text for the four home slots. The X variants come from _ReturnAllHomeGames and the
        /// plain ones from _ReturnLastHomeGames.
        /// </summary>
        string homel1x;
        string homel2x;
        string homel3x;
        string homel4x;
        string homel1;
        string homel2;
        string homel3;
        string homel4;
        
        /// <summary>
        /// Score text for the four away slots. The X variants come from _ReturnAllAwayGames and the
        /// plain ones from _ReturnLastAwayGames.
        /// </summary>
        string awayl1x;
        string awayl2x;
        string awayl3x;
        string awayl4x;
        string awayl1;
        string awayl2;
        string awayl3;
        string awayl4;
        /// <summary>
        /// Only one text colour exists per slot number and side. The last-games loop and the
        /// all-games loop write the same field, so the loop that runs later wins.
        /// </summary>
        Color homel1xtextcolor;
        Color homel2xtextcolor;
        Color homel3xtextcolor;
        Color homel4xtextcolor;
        Color awayl1xtextcolor;
        Color awayl2xtextcolor;
        Color awayl3xtextcolor;
        Color awayl4xtextcolor;
        /// <summary>
        /// Box backgrounds per slot. The X fields are coloured from the all-games lists and the
        /// plain fields from the last-games lists, each Green, DarkOrange or Red.
        /// </summary>
        Color boxhomel1xbackgroundcolor;
        Color boxhomel2xbackgroundcolor;
        Color boxhomel3xbackgroundcolor;
        Color boxhomel4xbackgroundcolor;
        Color boxhomel1backgroundcolor;
        Color boxhomel2backgroundcolor;
        Color boxhomel3backgroundcolor;
        Color boxhomel4backgroundcolor;

        Color boxawayl1xbackgroundcolor;
        Color boxawayl2xbackgroundcolor;
        Color boxawayl3xbackgroundcolor;
        Color boxawayl4xbackgroundcolor;
        Color boxawayl1backgroundcolor;
        Color boxawayl2backgroundcolor;
        Color boxawayl3backgroundcolor;
        Color boxawayl4backgroundcolor;
   

        /// <summary>
        /// Written first by the _ReturnLastHomeGames loop and then by the _ReturnAllHomeGames loop.
        /// When both lists reach index 0, the second value is the one left.
        /// </summary>
        public Color HomeL1XTextColor
        {
            get => homel1xtextcolor;
            set
            {
                homel1xtextcolor = value;
                RaisePropertyChanged("HomeL1XTextColor");
            }
        }

        public Color HomeL2XTextColor
        {
            get => homel2xtextcolor;
            set
            {
                homel2xtextcolor = value;
                RaisePropertyChanged("HomeL2XTextColor");
            }
        }

        public Color HomeL3XTextColor
        {
            get => homel3xtextcolor;
            set
            {
                homel3xtextcolor = value;
                RaisePropertyChanged("HomeL3XTextColor");
            }
        }
        public Color HomeL4XTextColor
        {
            get => homel4xtextcolor;
            set
            {
                homel4xtextcolor = value;
                RaisePropertyChanged("HomeL4XTextColor");
            }
        }

        /// <summary>
        /// Written by the _ReturnLastAwayGames loop only when that entry has _Club2 as idfora. The
        /// _ReturnAllAwayGames loop then overwrites it whenever that list has an entry at index 0.
        /// </summary>
        public Color AwayL1XTextColor
        {
            get => awayl1xtextcolor;
            set
            {
                awayl1xtextcolor = value;
                RaisePropertyChanged("AwayL1XTextColor");
            }
        }

        public Color AwayL2XTextColor
        {
            get => awayl2xtextcolor;
            set
            {
                awayl2xtextcolor = value;
                RaisePropertyChanged("AwayL2XTextColor");
            }
        }

        public Color AwayL3XTextColor
        {
            get => awayl3xtextcolor;
            set
            {
                awayl3xtextcolor = value;
                RaisePropertyChanged("AwayL3XTextColor");
            }
        }
        public Color AwayL4XTextColor
        {
            get => awayl4xtextcolor;
            set
            {
                awayl4xtextcolor = value;
                RaisePropertyChanged("AwayL4XTextColor");
            }
        }

        /// <summary>
        /// Appended as given after "_League=" in the request URL, so it must already be in a form
        /// the query string accepts.
        /// </summary>
        public string _Liga
        {
            get => _liga;
            set
            {
                _liga = value;
                RaisePropertyChanged("_Liga");
            }
        }


        public int _HomeAway
        {
            get => _homeaway;
            set
            {
                _homeaway = value;
                RaisePropertyChanged("_HomeAway");
            }
        }

        public bool _IsRunning
        {
            get => _isrunning;
            set
            {
                _isrunning = value;
                RaisePropertyChanged("_IsRunning");
            }
        }



        #region Home and Away Games


        /// <summary>
        /// Score of entry 0 of _ReturnAllHomeGames as casagolosmarcados-casagolossofridos. The
        /// order is the same whichever side _Club was on, and only the colour follows _Club's role.
        /// </summary>
        public string HomeL1X
        {
            get => homel1x;
            set
            {
                homel1x = value;
                RaisePropertyChanged("HomeL1X");
            }
        }

        public string HomeL2X
        {
            get => homel2x;
            set
            {
                homel2x = value;
                RaisePropertyChanged("HomeL2X");
            }
        }

        public string HomeL3X
        {
            get => homel3x;
            set
            {
                homel3x = value;
                RaisePropertyChanged("HomeL3X");
            }
        }
        public string HomeL4X
        {
            get => homel4x;
            set
            {
                homel4x = value;
                RaisePropertyChanged("HomeL4X");
            }
        }

        /// <summary>
        /// Score of entry 0 of _ReturnLastHomeGames. If that list is empty on a later load, the
        /// text from the earlier load stays.
        /// </summary>
        public string HomeL1
        {
            get => homel1;
            set
            {
                homel1 = value;
                RaisePropertyChanged("HomeL1");
            }
        }

        public string HomeL2
        {
            get => homel2;
            set
            {
                homel2 = value;
                RaisePropertyChanged("HomeL2");
            }
        }

        public string HomeL3
        {
            get => homel3;
            set
            {
                homel3 = value;
                RaisePropertyChanged("HomeL3");
            }
        }
        public string HomeL4
        {
            get => homel4;
            set
            {
                homel4 = value;
                RaisePropertyChanged("HomeL4");
            }
        }

        /// <summary>
        /// Score of entry 0 of _ReturnAllAwayGames, with casagolosmarcados first even when _Club2
        /// was idfora.
        /// </summary>
        public string AwayL1X
        {
            get => awayl1x;
            set
            {
                awayl1x = value;
                RaisePropertyChanged("AwayL1X");
            }
        }

        public string AwayL2X
        {
            get => awayl2x;
            set
            {
                awayl2x = value;
                RaisePropertyChanged("AwayL2X");
            }
        }

        public string AwayL3X
        {
            get => awayl3x;
            set
            {
                awayl3x = value;
                RaisePropertyChanged("AwayL3X");
            }
        }
        public string AwayL4X
        {
            get => awayl4x;
            set
            {
                awayl4x = value;
                RaisePropertyChanged("AwayL4X");
            }
        }

        /// <summary>
        /// Set only when entry 0 of _ReturnLastAwayGames has _Club2 as idfora. Otherwise it keeps
        /// its earlier value.
        /// </summary>
        public string AwayL1
        {
            get => awayl1;
            set
            {
                awayl1 = value;
                RaisePropertyChanged("AwayL1");
            }
        }

        public string AwayL2
        {
            get => awayl2;
            set
            {
                awayl2 = value;
                RaisePropertyChanged("AwayL2");
            }
        }

        public string AwayL3
        {
            get => awayl3;
            set
            {
                awayl3 = value;
                RaisePropertyChanged("AwayL3");
            }
        }
        public string AwayL4
        {
            get => awayl4;
            set
            {
                awayl4 = value;
                RaisePropertyChanged("AwayL4");
            }
        }



        #endregion






        /// <summary>
        /// Green, DarkOrange or Red for entry 0 of _ReturnAllHomeGames, judged from _Club's side.
        /// When _Club was not idcasa, a lower casagolosmarcados counts as the win.
        /// </summary>
        public Color BoxHomeL1XBackgroundColor
        {
            get => boxhomel1xbackgroundcolor;
            set
            {
                boxhomel1xbackgroundcolor = value;
                RaisePropertyChanged("BoxHomeL1XBackgroundColor");
            }
        }


        public Color BoxHomeL2XBackgroundColor
        {
            get => boxhomel2xbackgroundcolor;
            set
            {
                boxhomel2xbackgroundcolor = value;
                RaisePropertyChanged("BoxHomeL2XBackgroundColor");
            }
        }

        public Color BoxHomeL3XBackgroundColor
        {
            get => boxhomel3xbackgroundcolor;
            set
            {
                boxhomel3xbackgroundcolor = value;
                RaisePropertyChanged("BoxHomeL3XBackgroundColor");
            }
        }

        public Color BoxHomeL4XBackgroundColor
        {
            get => boxhomel4xbackgroundcolor;
            set
            {
                boxhomel4xbackgroundcolor = value;
                RaisePropertyChanged("BoxHomeL4XBackgroundColor");
            }
        }
        /// <summary>
        /// Coloured from entry 0 of _ReturnLastHomeGames by comparing casagolosmarcados with
        /// casagolossofridos directly. idcasa is not checked there.
        /// </summary>
        public Color BoxHomeL1BackgroundColor
        {
            get => boxhomel1backgroundcolor;
            set
            {
                boxhomel1backgroundcolor = value;
                RaisePropertyChanged("BoxHomeL1BackgroundColor");
            }
        }
        public Color BoxHomeL2BackgroundColor
        {
            get => boxhomel2backgroundcolor;
            set
            {
                boxhomel2backgroundcolor = value;
                RaisePropertyChanged("BoxHomeL2BackgroundColor");
            }
        }

        public Color BoxHomeL3BackgroundColor
        {
            get => boxhomel3backgroundcolor;
            set
            {
                boxhomel3backgroundcolor = value;
                RaisePropertyChanged("BoxHomeL3BackgroundColor");
            }
        }

        public Color BoxHomeL4BackgroundColor
        {
            get => boxhomel4backgroundcolor;
            set
            {
                boxhomel4backgroundcolor = value;
                RaisePropertyChanged("BoxHomeL4BackgroundColor");
            }
        }



        /// <summary>
        /// Coloured from entry 0 of _ReturnAllAwayGames, judged from _Club2's side by comparing its
        /// idfora role.
        /// </summary>
        public Color BoxAwayL1XBackgroundColor
        {
            get => boxawayl1xbackgroundcolor;
            set
            {
                boxawayl1xbackgroundcolor = value;
                RaisePropertyChanged("BoxAwayL1XBackgroundColor");
            }
        }

        public Color BoxAwayL2XBackgroundColor
        {
            get => boxawayl2xbackgroundcolor;
            set
            {
                boxawayl2xbackgroundcolor = value;
                RaisePropertyChanged("BoxAwayL2XBackgroundColor");
            }
        }

        public Color BoxAwayL3XBackgroundColor
        {
            get => boxawayl3xbackgroundcolor;
            set
            {
                boxawayl3xbackgroundcolor = value;
                RaisePropertyChanged("BoxAwayL3XBackgroundColor");
            }
        }
        public Color BoxAwayL4XBackgroundColor
        {
            get => boxawayl4xbackgroundcolor;
            set
            {
                boxawayl4xbackgroundcolor = value;
                RaisePropertyChanged("BoxAwayL4XBackgroundColor");
            }
        }

        /// <summary>
        /// Coloured from entry 0 of _ReturnLastAwayGames only when _Club2 was idfora. There, a
        /// lower casagolosmarcados is Green.
        /// </summary>
        public Color BoxAwayL1BackgroundColor
        {
            get => boxawayl1backgroundcolor;
            set
            {
                boxawayl1backgroundcolor = value;
                RaisePropertyChanged("BoxAwayL1BackgroundColor");
            }
        }

        public Color BoxAwayL2BackgroundColor
        {
            get => boxawayl2backgroundcolor;
            set
            {
                boxawayl2backgroundcolor = value;
                RaisePropertyChanged("BoxAwayL2BackgroundColor");
            }
        }

        public Color BoxAwayL3BackgroundColor
        {
            get => boxawayl3backgroundcolor;
            set
            {
                boxawayl3backgroundcolor = value;
                RaisePropertyChanged("BoxAwayL3BackgroundColor");
            }
        }

        public Color BoxAwayL4BackgroundColor
        {
            get => boxawayl4backgroundcolor;
            set
            {
                boxawayl4backgroundcolor = value;
                RaisePropertyChanged("BoxAwayL4BackgroundColor");
            }
        }



        /// <summary>
        /// The PropertyChanged event is generated by the [ObservableObject] attribute. The null
        /// check skips raising when nothing has subscribed. The string must match the property name
        /// exactly, or bindings to that property will not refresh.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        public double InitialRotation { get; private set; }

        public double GaugeTotal { get; private set; }
        /// <summary>
        /// Backing fields for the statistics strings. Most are copied straight from the response,
        /// and the team values, possession and form are formatted here first.
        /// </summary>
        string _hometeamvalue;
        string _hometeamvaluelast;
        string _awayteamvalue;
        string _awayteamvaluelast;
        string homepossesion1;
        string awaypossesion1;

        string homeform;
        string homeformTot;
        string awayform;
        string awayformTot;

        string homepossesiontot;
        string awaypossesiontot;
        string homegoalatemp;
        string homegoalatempTot;
        string awaygoalatemp;
        string awaygoalatempTot;
        string awaygoalscored;
        string awaygoalscoredTot;
        string homegoalscored;
        string homegoalscoredTot;
        string homegoaltaken;
        string homegoaltakenTot;
        string awaygoaltaken;
        string awaygoaltakenTot;
        /// <summary>
        /// Backing fields for the id and the two selectors that SelectGames reads.
        /// </summary>
        int _idgame;
        int _ishomeaway;
        int _isgamehomeaway;




        /// <summary>
        /// Team value from the response, formatted with "#,###,###,###.##" plus "€". Digits are
        /// grouped in threes with the current culture's separators and at most two decimals are
        /// kept. A zero value gives no digits under the '#' placeholders, so it shows as just "€".
        /// </summary>
        public string _HomeTeamValue
        {
            get => _hometeamvalue;
            set
            {
                _hometeamvalue = value;
                RaisePropertyChanged("_HomeTeamValue");
            }
        }
        public string _HomeTeamValueLast
        {
            get => _hometeamvaluelast;
            set
            {
                _hometeamvaluelast = value;
                RaisePropertyChanged("_HomeTeamValueLast");
            }
        }
        public string _AwayTeamValue
        {
            get => _awayteamvalue;
            set
            {
                _awayteamvalue = value;
                RaisePropertyChanged("_AwayTeamValue");
            }
        }
        public string _AwayTeamValueLast
        {
            get => _awayteamvaluelast;
            set
            {
                _awayteamvaluelast = value;
                RaisePropertyChanged("_AwayTeamValueLast");
            }
        }
        /// <summary>
        /// Whole-number possession percentage derived from home_team_homePossesion, for example
        /// "55%".
        /// </summary>
        public string HomePossesion1
        {
            get => homepossesion1;
            set
            {
                homepossesion1 = value;
                RaisePropertyChanged("HomePossesion1");
            }
        }
        public string AwayPossesion1
        {
            get => awaypossesion1;
            set
            {
                awaypossesion1 = value;
                RaisePropertyChanged("AwayPossesion1");
            }
        }

        /// <summary>
        /// Percentage of points won over the first four entries of _ReturnLastHomeGames, computed
        /// in GetClubGames.
        /// </summary>
        public string HomeForm
        {
            get => homeform;
            set
            {
                homeform = value;
                RaisePropertyChanged("HomeForm");
            }
        }

        /// <summary>
        /// home_formTot turned into text with its default ToString, with no percent sign added.
        /// </summary>
        public string HomeFormTot
        {
            get => homeformTot;
            set
            {
                homeformTot = value;
                RaisePropertyChanged("HomeFormTot");
            }
        }
        /// <summary>
        /// Percentage of points won by _Club2 over the first four entries of _ReturnLastAwayGames,
        /// counting only entries where it was idfora.
        /// </summary>
        public string AwayForm
        {
            get => awayform;
            set
            {
                awayform = value;
                RaisePropertyChanged("AwayForm");
            }
        }

        public string AwayFormTot
        {
            get => awayformTot;
            set
            {
                awayformTot = value;
                RaisePropertyChanged("AwayFormTot");
            }
        }
        /// <summary>
        /// home_team_homePossesionTot as default text, with no rounding, unlike HomePossesion1.
        /// </summary>
        public string HomePossesionTot
        {
            get => homepossesiontot;
            set
            {
                homepossesiontot = value;
                RaisePropertyChanged("HomePossesionTot");
            }
        }
        public string AwayPossesionTot
        {
            get => awaypossesiontot;
            set
            {
                awaypossesiontot = value;
                RaisePropertyChanged("AwayPossesionTot");
            }
        }

        /// <summary>
        /// Copied unchanged from home_team_homegoalstenps. The goal fields below are also copied
        /// straight from the matching response fields.
        /// </summary>
        public string HomeGoalAtemp
        {
            get => homegoalatemp;
            set
            {
                homegoalatemp = value;
                RaisePropertyChanged("HomeGoalAtemp");
            }
        }
        public string HomeGoalAtempTot
        {
            get => homegoalatempTot;
            set
            {
                homegoalatempTot = value;
                RaisePropertyChanged("HomeGoalAtempTot");
            }
        }
        public string AwayGoalAtemp
        {
            get => awaygoalatemp;
            set
            {
                awaygoalatemp = value;
                RaisePropertyChanged("AwayGoalAtemp");
            }
        }

        public string AwayGoalAtempTot
        {
            get => awaygoalatempTot;
            set
            {
                awaygoalatempTot = value;
                RaisePropertyChanged("AwayGoalAtempTot");
            }
        }

        public string AwayGoalScored
        {
            get => awaygoalscored;
            set
            {
                awaygoalscored = value;
                RaisePropertyChanged("AwayGoalScored");
            }
        }
        public string AwayGoalScoredTot
        {
            get => awaygoalscoredTot;
            set
            {
                awaygoalscoredTot = value;
                RaisePropertyChanged("AwayGoalScoredTot");
            }
        }
        public string HomeGoalScored
        {
            get => homegoalscored;
            set
            {
                homegoalscored = value;
                RaisePropertyChanged("HomeGoalScored");
            }
        }
        public string HomeGoalScoredTot
        {
            get => homegoalscoredTot;
            set
            {
                homegoalscoredTot = value;
                RaisePropertyChanged("HomeGoalScoredTot");
            }
        }

        public string HomeGoalTaken
        {
            get => homegoaltaken;
            set
            {
                homegoaltaken = value;
                RaisePropertyChanged("HomeGoalTaken");
            }
        }
        public string HomeGoalTakenTot
        {
            get => homegoaltakenTot;
            set
            {
                homegoaltakenTot = value;
                RaisePropertyChanged("HomeGoalTakenTot");
            }
        }
        public string AwayGoalTaken
        {
            get => awaygoaltaken;
            set
            {
                awaygoaltaken = value;
                RaisePropertyChanged("AwayGoalTaken");
            }
        }
        public string AwayGoalTakenTot
        {
            get => awaygoaltakenTot;
            set
            {
                awaygoaltakenTot = value;
                RaisePropertyChanged("AwayGoalTakenTot");
            }
        }


        public int _IdGame
        {
            get => _idgame;
            set
            {
                _idgame = value;
                RaisePropertyChanged("_IdGame");
            }
        }



        /// <summary>
        /// Chooses which list SelectGames rebuilds: 1 rebuilds ListViewGames from _HomeGames, 2
        /// rebuilds ListViewGamesAway from _AwayGames, and any other value leaves both lists as
        /// they are.
        /// </summary>
        public int _IsHomeAway
        {
            get => _ishomeaway;
            set
            {
                _ishomeaway = value;
                RaisePropertyChanged("_IsHomeAway");
            }
        }

        /// <summary>
        /// Chooses the club's role in the rebuilt list: 1 keeps games where the club was idcasa, 2
        /// keeps games where it was idfora. Any other value leaves the chosen list cleared and
        /// empty.
        /// </summary>
        public int _IsGameHomeAway
        {
            get => _isgamehomeaway;
            set
            {
                _isgamehomeaway = value;
                RaisePropertyChanged("_IsGameHomeAway");
            }
        }



        #region Constructor

        /// <summary>
        /// The constructor binds the commands to their methods and hides the loading state until a
        /// load starts.
        /// </summary>
        public ViewStatAViewModel(

        )

        {
            IsVisible = false;
            LoadCommand = new Command(GetClubGames);
            LoadCommand2 = new Command(RequestGamesStat);
            LoadCommand3 = new Command(SelectGames);
        }
        #endregion

        #endregion

        /// <summary>
        /// Sets _IsRunning to true. This class never sets it back to false.
        /// </summary>
        public void isGoRun()
        {
            _IsRunning = true;
        }

        //Home & Away Games
        public async void GetClubGames()
        {
            // Both flags are raised before the delay, so any indicator bound to them shows during
            // the wait as well as during the request.
            IsVisible = true;
            // This instance is replaced by the deserialized result. If the response body is the
            // JSON literal null, stats becomes null and the first member access throws inside the
            // try.
            cEntityGlobalGameStatistics stats = new cEntityGlobalGameStatistics();
                            IsBusy = true;
                await Task.Delay(1000);//In the mean time let's the binded field sets VM's Fields.



                
                  // Everything from the request to the last list sits in one try. Any exception
                  // skips the remaining steps and is shown in an alert; whatever was assigned
                  // before it stays on screen.
                  try
                  {
                // A new HttpClient is created for each load and disposed when this block ends,
                // before the catch or finally runs.
                using (HttpClient client = new HttpClient())
                { 
                    

                    // _Club, _Club2 and _Liga are read here, after the delay, so values bound in
                    // during that second are the ones sent.
                    string url = UtilsAPI.apilocal + "/Api/Report/GetAllGameStatsV2?_Home=" + _Club.ToString() + "&_Away=" + _Club2.ToString() + "&_League=" + _Liga + "&_Credencials=";
                    // GetStringAsync throws on a non-success HTTP status or a network failure,
                    // which takes control straight to the catch with nothing on screen changed by
                    // this load.
                    var json1 = await client.GetStringAsync(url);
                    // With NullValueHandling.Ignore, JSON nulls are skipped, so those properties
                    // keep whatever the entity gives them when it is constructed.
                    stats = JsonConvert.DeserializeObject<cEntityGlobalGameStatistics>(json1, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    // For example, 1234567.5 becomes "1,234,567.5€" under a culture that groups
                    // with commas.
                    _HomeTeamValue = stats.home_team_value.ToString("#,###,###,###.##") + "€";
                    _AwayTeamValue = stats.away_team_value.ToString("#,###,###,###.##") + "€";
                    _HomeTeamValueLast = stats.home_team_valuelast.ToString("#,###,###,###.##") + "€";
                    _AwayTeamValueLast = stats.away_team_valuelast.ToString("#,###,###,###.##") + "€";
                    // The whole part is kept, so "55.31" is shown as "55%" and "5.5" as "5%". A null
                    // value throws, and the load stops in the catch below.
                    HomePossesion1 = ((int)decimal.Parse(stats.home_team_homePossesion, System.Globalization.CultureInfo.InvariantCulture)) + "%";
                    AwayPossesion1 = ((int)decimal.Parse(stats.away_team_homePossesion, System.Globalization.CultureInfo.InvariantCulture)) + "%";



                   // i totals the points won, at 3 for a win and 1 for a draw. s totals the points
                   // available, and it is a decimal so the percentage division below keeps its
                   // fraction.
                   int i = 0;
                    decimal s = 0;
                    // Count() on a null list throws, which ends the load in the catch. An empty
                    // list skips the block and leaves HomeL1 to HomeL4 and HomeForm as they were.
                    if (stats._ReturnLastHomeGames.Count() > 0)
                    {
                        // Only indices 0 to 3 match a slot test. A fifth or later entry changes
                        // nothing and adds nothing to s.
                        for (int w = 0; w < stats._ReturnLastHomeGames.Count; w++)
                        {
                            if (w == 0)
                            {
                                // The score joins a string casagolosmarcados and an integer
                                // casagolossofridos. The same order is used for every slot.
                                HomeL1 = stats._ReturnLastHomeGames[w].casagolosmarcados + "-" + stats._ReturnLastHomeGames[w].casagolossofridos;
                                // Three points are made available for every slot filled, whatever
                                // the result, so s is 3 times the number of entries used.
                                s = s + 3;

                                // casagolosmarcados is parsed with the current culture. A
                                // non-numeric value throws a FormatException and the load stops in
                                // the catch, keeping the slots already set.
                                if (int.Parse(stats._ReturnLastHomeGames[w].casagolosmarcados) > stats._ReturnLastHomeGames[w].casagolossofridos)
                                {
                                    // A win sets the shared HomeL1XTextColor, which the
                                    // _ReturnAllHomeGames loop further down may overwrite.
                                    HomeL1XTextColor = Colors.White;
                                    BoxHomeL1BackgroundColor = Colors.Green;
                                    i = i + 3;
                                }                                
                                else if (int.Parse(stats._ReturnLastHomeGames[w].casagolosmarcados) == stats._ReturnLastHomeGames[w].casagolossofridos)                             
                                {
                                    // A draw uses black text on DarkOrange and earns one point.
                                    HomeL1XTextColor = Colors.Black;
                                    BoxHomeL1BackgroundColor = Colors.DarkOrange;
                                    i = i + 1;
                                }                                
                                else
                                {
                                    // A loss adds nothing to i but still counts toward s.
                                    HomeL1XTextColor = Colors.White;
                                    BoxHomeL1BackgroundColor = Colors.Red;
                                }
                            }
                            // Slot 2 follows the same rules as slot 1. Raising s before or after
                            // the score text makes no difference here.
                            if (w == 1)
                            {
                                s = s + 3;
                                HomeL2 = stats._ReturnLastHomeGames[w].casagolosmarcados + "-" + stats._ReturnLastHomeGames[w].casagolossofridos;

                                if (int.Parse(stats._ReturnLastHomeGames[w].casagolosmarcados) > stats._ReturnLastHomeGames[w].casagolossofridos)
                                {
                                    HomeL2XTextColor = Colors.White;
                                    BoxHomeL2BackgroundColor = Colors.Green;
                                    i = i + 3;
                                }
                                else if (int.Parse(stats._ReturnLastHomeGames[w].casagolosmarcados) == stats._ReturnLastHomeGames[w].casagolossofridos)
                                {
                                    HomeL2XTextColor = Colors.Black;
                                    BoxHomeL2BackgroundColor = Colors.DarkOrange;
                                    i = i + 1;
                                }
                                else
                                {
                                    HomeL2XTextColor = Colors.White;
                                    BoxHomeL2BackgroundColor = Colors.Red;
                                }


                            }
                            if (w == 2)
                            {
                                HomeL3 = stats._ReturnLastHomeGames[w].casagolosmarcados + "-" + stats._ReturnLastHomeGames[w].casagolossofridos;
                                s = s + 3;

                                if (int.Parse(stats._ReturnLastHomeGames[w].casagolosmarcados) > stats._ReturnLastHomeGames[w].casagolossofridos)
                                {
                                    HomeL3XTextColor = Colors.White;
                                    BoxHomeL3BackgroundColor = Colors.Green;
                                    i = i + 3;
                                }
                                else if (int.Parse(stats._ReturnLastHomeGames[w].casagolosmarcados) == stats._ReturnLastHomeGames[w].casagolossofridos)
                                {
                                    HomeL3XTextColor = Colors.Black;
                                    BoxHomeL3BackgroundColor = Colors.DarkOrange;
                                    i = i + 1;
                                }
                                else

                                {
                                    HomeL3XTextColor = Colors.White;
                                    BoxHomeL3BackgroundColor = Colors.Red;
                                }



                            }
                            // Slot 4 is the last slot read. After it, any remaining entries only
                            // run the loop without effect.
                            if (w == 3)
                            {

                                HomeL4 = stats._ReturnLastHomeGames[w].casagolosmarcados + "-" + stats._ReturnLastHomeGames[w].casagolossofridos;
                                s = s + 3;

                                if (int.Parse(stats._ReturnLastHomeGames[w].casagolosmarcados) > stats._ReturnLastHomeGames[w].casagolossofridos)
                                {
                                    HomeL4XTextColor = Colors.White;
                                    BoxHomeL4BackgroundColor = Colors.Green;
                                    i = i + 3;
                                }
                                else if (int.Parse(stats._ReturnLastHomeGames[w].casagolosmarcados) == stats._ReturnLastHomeGames[w].casagolossofridos)
                                {
                                    HomeL4XTextColor = Colors.Black;
                                    BoxHomeL4BackgroundColor = Colors.DarkOrange;
                                    i = i + 1;
                                }
                                else

                                {
                                    HomeL4XTextColor = Colors.White;
                                    BoxHomeL4BackgroundColor = Colors.Red;
                                }
                            }
                        }
                        // Form is the points won as a percentage of the points available, at three
                        // per game over at most four games. For example, win, draw, loss, win
                        // gives i = 7 and s = 12, so 700 / 12 = 58.33, which the "0" format shows
                        // as "58%". s is at least 3 here because the Count check above ensures
                        // index 0 was visited.
                        s = (i * 100) / s;
                        // HomeForm is only set when the list has entries. An empty list leaves the
                        // percentage from an earlier load.
                        HomeForm = s.ToString("0") + "%";

                    }
                    
                    if (stats._ReturnLastAwayGames.Count() > 0)
                    {
                        // Reset so the home points are not carried into the away form. s1 keeps
                        // the away total apart from s.
                        i = 0;
                        decimal s1 = 0;
                        // Slots are chosen by the entry's position in the list, not by how many
                        // matching games were seen. Entry 1 always maps to AwayL2, even when entry
                        // 0 was skipped.
                        for (int w = 0; w < stats._ReturnLastAwayGames.Count; w++)
                        {
                            // Entries where _Club2 was not idfora are skipped entirely. Their slot
                            // keeps its old text and colour and adds nothing to s1. For example:
                            // 1-2 at index 0 gives i=3 and s1=3, index 1 is skipped, and 0-0 at
                            // index 2 gives i=4 and s1=6. That yields 400/6 = 66.67, shown as
                            // "67%".
                            if (stats._ReturnLastAwayGames[w].idfora == _Club2)
                            {
                                if (w == 0)
                                {



                                    AwayL1 = stats._ReturnLastAwayGames[w].casagolosmarcados + "-" + stats._ReturnLastAwayGames[w].casagolossofridos;
                                    s1 = s1 + 3;
                                    // _Club2 was the visitor here, so a lower casagolosmarcados is
                                    // the win: 3 points and Green.
                                    if (int.Parse(stats._ReturnLastAwayGames[w].casagolosmarcados) < stats._ReturnLastAwayGames[w].casagolossofridos)
                                    {
                                        AwayL1XTextColor = Colors.White;
                                        BoxAwayL1BackgroundColor = Colors.Green;
                                        i = i + 3;
                                    }
                                    else if (int.Parse(stats._ReturnLastAwayGames[w].casagolosmarcados) == stats._ReturnLastAwayGames[w].casagolossofridos)
                                    {
                                        // A draw is DarkOrange with black text and one point, the
                                        // same as in the home block.
                                        AwayL1XTextColor = Colors.Black;
                                        BoxAwayL1BackgroundColor = Colors.DarkOrange;
                                            i = i + 1;
                                    }
                                    else
                                    {
                                        // A higher casagolosmarcados means _Club2 lost, so Red and
                                        // no points.
                                        AwayL1XTextColor = Colors.White;
                                        BoxAwayL1BackgroundColor = Colors.Red;
                                    }
                                }
                                // Slot 2 applies the same visitor rule to index 1.
                                if (w == 1)
                                {
                                    AwayL2 = stats._ReturnLastAwayGames[w].casagolosmarcados + "-" + stats._ReturnLastAwayGames[w].casagolossofridos;
                                    s1 = s1 + 3;
                                    if (int.Parse(stats._ReturnLastAwayGames[w].casagolosmarcados) < stats._ReturnLastAwayGames[w].casagolossofridos)
                                    {
                                        AwayL2XTextColor = Colors.White;
                                        BoxAwayL2BackgroundColor = Colors.Green;
                                        i = i + 3;
                                    }
                                    else if (int.Parse(stats._ReturnLastAwayGames[w].casagolosmarcados) == stats._ReturnLastAwayGames[w].casagolossofridos)
                                    {
                                        AwayL2XTextColor = Colors.Black;
                                        BoxAwayL2BackgroundColor = Colors.DarkOrange;
                                        i = i + 1;
                                    }
                                    else
                                    {
                                        AwayL2XTextColor = Colors.White;
                                        BoxAwayL2BackgroundColor = Colors.Red;
                                    }
                                }
                                if (w == 2)
                                {

                                    AwayL3 = stats._ReturnLastAwayGames[w].casagolosmarcados + "-" + stats._ReturnLastAwayGames[w].casagolossofridos;
                                    s1 = s1 + 3;
                                    if (int.Parse(stats._ReturnLastAwayGames[w].casagolosmarcados) < stats._ReturnLastAwayGames[w].casagolossofridos)
                                    {
                                        AwayL3XTextColor = Colors.White;
                                        BoxAwayL3BackgroundColor = Colors.Green;
                                                i = i + 3;
                                    }
                                    else if (int.Parse(stats._ReturnLastAwayGames[w].casagolosmarcados) == stats._ReturnLastAwayGames[w].casagolossofridos)
                                    {
                                        AwayL3XTextColor = Colors.Black;
                                        BoxAwayL3BackgroundColor = Colors.DarkOrange;
                                        i = i + 1;
                                    }

                                    else
                                    {
                                        AwayL3XTextColor = Colors.White;
                                        BoxAwayL3BackgroundColor = Colors.Red;
                                    }
                                }

                                if (w == 3)
                                {
                                    AwayL4 = stats._ReturnLastAwayGames[w].casagolosmarcados + "-" + stats._ReturnLastAwayGames[w].casagolossofridos;
                                    s1 = s1 + 3;
                                    if (int.Parse(stats._ReturnLastAwayGames[w].casagolosmarcados) < stats._ReturnLastAwayGames[w].casagolossofridos)
                                    {
                                        AwayL4XTextColor = Colors.White;
                                        BoxAwayL4BackgroundColor = Colors.Green;
                                        i = i + 3;
                                    }
                                    else if (int.Parse(stats._ReturnLastAwayGames[w].casagolosmarcados) == stats._ReturnLastAwayGames[w].casagolossofridos)
                                    {
                                        AwayL4XTextColor = Colors.Black;
                                        BoxAwayL4BackgroundColor = Colors.DarkOrange;
                                        i = i + 1;
                                    }


                                    else
                                    {
                                        AwayL4XTextColor = Colors.White;
                                        BoxAwayL4BackgroundColor = Colors.Red;
                                    }
                                }
                            }
                        }
                        if (s1 > 0)
                        {
                            // s1 is above zero once a game of _Club2 as the visitor was scored, so
                            // this never divides by zero; no point won shows as "0%". With no such
                            // game AwayForm keeps the value it had before this call.
                            s1 = (i * 100) /s1;
                            AwayForm = s1.ToString("0")+"%";

                        }
                    }






                    // These strings are copied as received. A value that is missing from the
                    // response stays null on the property.
                    AwayGoalAtemp = stats.away_team_homegoalstenps;
                    HomeGoalAtemp = stats.home_team_homegoalstenps;
                    HomeGoalScored = stats.home_golosmarcados;
                    AwayGoalScored = stats.away_golosmarcados;
                    HomeGoalTaken = stats.home_golossofridos;
                    AwayGoalTaken = stats.away_golossofridos;
                    AwayGoalAtempTot = stats.away_team_allgoalstenps;
                    HomeGoalAtempTot = stats.home_team_allgoalstenps;
                    HomeGoalScoredTot = stats.home_golosmarcadosTot;
                    AwayGoalScoredTot = stats.away_golosmarcadosTot;
                    HomeGoalTakenTot = stats.home_golossofridosTot;
                    AwayGoalTakenTot = stats.away_golossofridosTot;
                    // The Tot values are shown with their default ToString formatting, unlike the
                    // rounded form percentages above.
                    HomeFormTot = stats.home_formTot.ToString();
                    AwayFormTot = stats.away_formTot.ToString();
                    HomePossesionTot = stats.home_team_homePossesionTot.ToString();
                    AwayPossesionTot = stats.away_team_homePossesionTot.ToString();


                    // This loop fills the X slots. As with the last-games loop, only indices 0 to
                    // 3 are used and a shorter list leaves higher slots unchanged.
                    if (stats._ReturnAllHomeGames.Count() > 0)
                    {
                        for (int w = 0; w < stats._ReturnAllHomeGames.Count; w++)
                        {
                            if (w == 0)
                            {
                                // When _Club was idcasa, the result is judged from the home side:
                                // a higher casagolosmarcados is Green.
                                if (stats._ReturnAllHomeGames[w].idcasa == _Club)
                                {
                                    HomeL1X = stats._ReturnAllHomeGames[w].casagolosmarcados + "-" + stats._ReturnAllHomeGames[w].casagolossofridos;
                                    
                                    // The text colour set here replaces whatever the
                                    // _ReturnLastHomeGames loop wrote for the same slot.
                                    if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) > stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL1XTextColor = Colors.White;
                                        BoxHomeL1XBackgroundColor = Colors.Green;
                                    }                                    
                                    else if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) == stats._ReturnAllHomeGames[w].casagolossofridos)                                    
                                    {
                                        HomeL1XTextColor = Colors.Black;
                                        BoxHomeL1XBackgroundColor = Colors.DarkOrange;
                                    }                                    
                                    else
                                    {
                                        HomeL1XTextColor = Colors.White;
                                        BoxHomeL1XBackgroundColor = Colors.Red;
                                    }
                                }
                                else
                                {

                                    // The score text keeps the casagolosmarcados-casagolossofridos
                                    // order even though _Club was not idcasa.
                                    HomeL1X = stats._ReturnAllHomeGames[w].casagolosmarcados + "-" + stats._ReturnAllHomeGames[w].casagolossofridos;

                                    // The comparison is reversed because _Club was the other side:
                                    // a lower casagolosmarcados is its win. For example, "1"
                                    // against 3 is Green.
                                    if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) < stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL1XTextColor = Colors.White;
                                        BoxHomeL1XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) == stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL1XTextColor = Colors.Black;
                                        BoxHomeL1XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        HomeL1XTextColor = Colors.White;
                                        BoxHomeL1XBackgroundColor = Colors.Red;
                                    }
                                }
                            }
                            // Slot 2 uses the same role test and colours, applied to index 1.
                            if (w == 1)
                            {
                                if (stats._ReturnAllHomeGames[w].idcasa == _Club)
                                {
                                    HomeL2X = stats._ReturnAllHomeGames[w].casagolosmarcados + "-" + stats._ReturnAllHomeGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) > stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL2XTextColor = Colors.White;
                                        BoxHomeL2XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) == stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL2XTextColor = Colors.Black;
                                        BoxHomeL2XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        HomeL2XTextColor = Colors.White;
                                        BoxHomeL2XBackgroundColor = Colors.Red;
                                    }
                                }
                                else
                                {
                                    HomeL2X = stats._ReturnAllHomeGames[w].casagolosmarcados + "-" + stats._ReturnAllHomeGames[w].casagolossofridos;

                                    if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) < stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL2XTextColor = Colors.White;
                                        BoxHomeL2XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) == stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL2XTextColor = Colors.Black;
                                        BoxHomeL2XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        HomeL2XTextColor = Colors.White;
                                        BoxHomeL2XBackgroundColor = Colors.Red;
                                    }
                                }
                            }
                            // Slot 3 repeats the rule for index 2.
                            if (w == 2)
                            {
                                if (stats._ReturnAllHomeGames[w].idcasa == _Club)
                                {
                                    HomeL3X = stats._ReturnAllHomeGames[w].casagolosmarcados + "-" + stats._ReturnAllHomeGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) > stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL3XTextColor = Colors.White;
                                        BoxHomeL3XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) == stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL3XTextColor = Colors.Black;
                                        BoxHomeL3XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else

                                    {
                                        HomeL3XTextColor = Colors.White;
                                        BoxHomeL3XBackgroundColor = Colors.Red;
                                    }
                                }
                                else
                                {
                                    HomeL3X = stats._ReturnAllHomeGames[w].casagolosmarcados + "-" + stats._ReturnAllHomeGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) < stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL3XTextColor = Colors.White;
                                        BoxHomeL3XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) == stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL3XTextColor = Colors.Black;
                                        BoxHomeL3XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else

                                    {
                                        HomeL3XTextColor = Colors.White;
                                        BoxHomeL3XBackgroundColor = Colors.Red;
                                    }
                                }
                            }
                            // Slot 4 repeats the rule for index 3, which is the last slot this
                            // loop reads.
                            if (w == 3)
                            {
                                if (stats._ReturnAllHomeGames[w].idcasa == _Club)
                                {
                                    HomeL4X = stats._ReturnAllHomeGames[w].casagolosmarcados + "-" + stats._ReturnAllHomeGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) > stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL4XTextColor = Colors.White;
                                        BoxHomeL4XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) == stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL4XTextColor = Colors.Black;
                                        BoxHomeL4XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else

                                    {
                                        HomeL4XTextColor = Colors.White;
                                        BoxHomeL4XBackgroundColor = Colors.Red;
                                    }
                                }
                                else
                                {
                                    HomeL4X = stats._ReturnAllHomeGames[w].casagolosmarcados + "-" + stats._ReturnAllHomeGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) < stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL4XTextColor = Colors.White;
                                        BoxHomeL4XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllHomeGames[w].casagolosmarcados) == stats._ReturnAllHomeGames[w].casagolossofridos)
                                    {
                                        HomeL4XTextColor = Colors.Black;
                                        BoxHomeL4XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else

                                    {
                                        HomeL4XTextColor = Colors.White;
                                        BoxHomeL4XBackgroundColor = Colors.Red;
                                    }
                                }
                            }






                        }
                    }






                    // The away X slots are judged from _Club2's side. Its idfora role decides
                    // which direction of the comparison is the win.
                    if (stats._ReturnAllAwayGames.Count() > 0)
                    {
                        for (int w = 0; w < stats._ReturnAllAwayGames.Count; w++)
                        {
                            if (w == 0)
                            {
                                // When _Club2 was idfora, a lower casagolosmarcados is Green.
                                if (stats._ReturnAllAwayGames[w].idfora == _Club2)
                                {
                                    AwayL1X = stats._ReturnAllAwayGames[w].casagolosmarcados + "-" + stats._ReturnAllAwayGames[w].casagolossofridos;
                                    // This text colour overwrites whatever the
                                    // _ReturnLastAwayGames loop set for slot 1.
                                    if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) < stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL1XTextColor = Colors.White;
                                        BoxAwayL1XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) == stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL1XTextColor = Colors.Black;
                                        BoxAwayL1XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        AwayL1XTextColor = Colors.White;
                                        BoxAwayL1XBackgroundColor = Colors.Red;
                                    }
                                }
                                else
                                {
                                    // The score keeps the casagolosmarcados-casagolossofridos
                                    // order here as well.
                                    AwayL1X = stats._ReturnAllAwayGames[w].casagolosmarcados + "-" + stats._ReturnAllAwayGames[w].casagolossofridos;
                                    // When _Club2 was not idfora, a higher casagolosmarcados is
                                    // taken as its win.
                                    if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) > stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL1XTextColor = Colors.White;
                                        BoxAwayL1XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) == stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL1XTextColor = Colors.Black;
                                        BoxAwayL1XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        AwayL1XTextColor = Colors.White;
                                        BoxAwayL1XBackgroundColor = Colors.Red;
                                    }
                                }
                            }
                            // Slot 2 uses the same test on index 1.
                            if (w == 1)
                            {
                                if (stats._ReturnAllAwayGames[w].idfora == _Club2)
                                {
                                    AwayL2X = stats._ReturnAllAwayGames[w].casagolosmarcados + "-" + stats._ReturnAllAwayGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) < stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL2XTextColor = Colors.White;
                                        BoxAwayL2XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) == stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL2XTextColor = Colors.Black;
                                        BoxAwayL2XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        AwayL2XTextColor = Colors.White;
                                        BoxAwayL2XBackgroundColor = Colors.Red;
                                    }
                                }
                                else
                                {
                                    AwayL2X = stats._ReturnAllAwayGames[w].casagolosmarcados + "-" + stats._ReturnAllAwayGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) > stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL2XTextColor = Colors.White;
                                        BoxAwayL2XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) == stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL2XTextColor = Colors.Black;
                                        BoxAwayL2XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        AwayL2XTextColor = Colors.White;
                                        BoxAwayL2XBackgroundColor = Colors.Red;
                                    }
                                }
                            }
                            // Slot 3 uses the same test on index 2.
                            if (w == 2)
                            {
                                if (stats._ReturnAllAwayGames[w].idfora == _Club2)
                                {
                                    AwayL3X = stats._ReturnAllAwayGames[w].casagolosmarcados + "-" + stats._ReturnAllAwayGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) < stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL3XTextColor = Colors.White;
                                        BoxAwayL3XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) == stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL3XTextColor = Colors.Black;
                                        BoxAwayL3XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        AwayL3XTextColor = Colors.White;
                                        BoxAwayL3XBackgroundColor = Colors.Red;
                                    }
                                }
                                else
                                {
                                    AwayL3X = stats._ReturnAllAwayGames[w].casagolosmarcados + "-" + stats._ReturnAllAwayGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) > stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL3XTextColor = Colors.White;
                                        BoxAwayL3XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) == stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL3XTextColor = Colors.Black;
                                        BoxAwayL3XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        AwayL3XTextColor = Colors.White;
                                        BoxAwayL3XBackgroundColor = Colors.Red;
                                    }
                                }
                            }
                            // Slot 4 uses the same test on index 3.
                            if (w == 3)
                            {
                                if (stats._ReturnAllAwayGames[w].idfora == _Club2)
                                {
                                    AwayL4X = stats._ReturnAllAwayGames[w].casagolosmarcados + "-" + stats._ReturnAllAwayGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) < stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL4XTextColor = Colors.White;
                                        BoxAwayL4XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) == stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL4XTextColor = Colors.Black;
                                        BoxAwayL4XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else
                                    {
                                        AwayL4XTextColor = Colors.White;
                                        BoxAwayL4XBackgroundColor = Colors.Red;
                                    }
                                }
                                else
                                {
                                    AwayL4X = stats._ReturnAllAwayGames[w].casagolosmarcados + "-" + stats._ReturnAllAwayGames[w].casagolossofridos;
                                    if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) > stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL4XTextColor = Colors.White;
                                        BoxAwayL4XBackgroundColor = Colors.Green;
                                    }
                                    else if (int.Parse(stats._ReturnAllAwayGames[w].casagolosmarcados) == stats._ReturnAllAwayGames[w].casagolossofridos)
                                    {
                                        AwayL4XTextColor = Colors.Black;
                                        BoxAwayL4XBackgroundColor = Colors.DarkOrange;
                                    }
                                    else

                                    {
                                        AwayL4XTextColor = Colors.White;
                                        BoxAwayL4XBackgroundColor = Colors.Red;
                                    }
                                }
                            }






                        }
                    }


                    // A repeated load replaces the rows and kept games of the last one.
                    ListViewGames.Clear();
                    ListViewGamesAway.Clear();
                    ListViewGamesHead.Clear();
                    _HomeGames.Clear();
                    _AwayGames.Clear();

                    // Counts the rows added to the list being built. Even rows get a White
                    // background and odd rows WhiteSmoke, so rows 0, 1 and 2 come out White,
                    // WhiteSmoke and White.
                    int _positioning = 0;

                    // Every entry is kept in _HomeGames, but only those with _Club as idcasa are
                    // formatted and listed at this point.
                    foreach (var game in stats._ReturnAllHomeGames)
                    {
                        if (game.idcasa == _Club)
                        {


                            // finalgolosmarcadosalfa gets the casagolosmarcados-casagolossofridos
                            // score. finalgolossofridosalfa gets the matching pair of the ...half
                            // fields.
                            game.finalgolosmarcadosalfa = game.casagolosmarcados + "-" + game.casagolossofridos;
                            game.finalgolossofridosalfa = game.casagolosmarcadoshalf + "-" + game.casagolossofridoshalf;
                            // cFr1Color is the result colour from _Club's side as the home club:
                            // Green for a win, DarkOrange for a draw, Red for a loss.
                            if (int.Parse(game.casagolosmarcados) > game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.Green;
                            }
                            else if (int.Parse(game.casagolosmarcados) == game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.DarkOrange;                            
                            }
                            else
                            {
                                game.cFr1Color = Colors.Red;
                            }
                            
                            // Odd rows pair a WhiteSmoke background with a Black cFrColor. Even
                            // rows get White for both.
                            if (_positioning % 2 != 0)
                            {
                                game.cBgColor = Colors.WhiteSmoke;
                                    game.cFrColor = Colors.Black;

                            }
                            else
                            {
                                game.cBgColor = Colors.White;
                                game.cFrColor = Colors.White;
                            }
                            // The parity test has already read the old value, so incrementing
                            // before Add still makes the first listed row row 0.
                            _positioning++;
                            ListViewGames.Add(game);
                        }
                        // This line is outside the idcasa test, so games where _Club was idfora
                        // are kept for SelectGames without being shown now.
                        _HomeGames.Add(game);                        
                    }








                    // The row counter restarts so the away list begins on a White row of its own.
                    _positioning = 0;

                    // Every entry is kept in _AwayGames. Only those with _Club2 as idfora are
                    // listed now.
                    foreach (var game in stats._ReturnAllAwayGames)
                    {

                        // Games where _Club2 was idcasa are kept but not shown, until SelectGames
                        // asks for them.
                        if (game.idfora == _Club2)
                        {

                            // The order is reversed so _Club2's goals come first. For example,
                            // casagolosmarcados "2" with casagolossofridos 1 is shown as "1-2".
                            game.finalgolosmarcadosalfa = game.casagolossofridos + "-" + game.casagolosmarcados;
                            game.finalgolossofridosalfa = game.casagolossofridoshalf + "-" + game.casagolosmarcadoshalf;
                            // Colours are swapped because _Club2 was the visitor: a higher
                            // casagolosmarcados is Red, a lower one is Green.
                            if (int.Parse(game.casagolosmarcados) > game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.Red;
                            }
                            else if (int.Parse(game.casagolosmarcados) == game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.DarkOrange;
                            }
                            else
                            {
                                game.cFr1Color = Colors.Green;
                            }

                            if (_positioning % 2 != 0)
                            {
                                game.cBgColor = Colors.WhiteSmoke;
                                game.cFrColor = Colors.Black;
                            }
                            else
                            {
                                game.cBgColor = Colors.White;
                                game.cFrColor = Colors.White;
                            }
                            ListViewGamesAway.Add(game);
                            _positioning++;
                        }

                        // Added whether or not the row was shown, like _HomeGames above.
                        _AwayGames.Add(game);
                        
                    }




                    // The head-to-head list gets its own row count, starting at 0.
                    _positioning = 0;

                    // Every head-to-head entry is shown, with no club filter, and none is kept for
                    // SelectGames.
                    foreach (var game in stats._ReturnHeadToHead) 
                    {


                        // Same score order as the home list. The added ToString gives the same
                        // text as plain concatenation.
                        game.finalgolosmarcadosalfa = game.casagolosmarcados.ToString() + "-" + game.casagolossofridos ;
                        game.finalgolossofridosalfa = game.casagolosmarcadoshalf + "-" + game.casagolossofridoshalf;
                        // Each row carries both views of the result. cFrColor is from the
                        // casagolosmarcados side and cFr1Color from the other side, so a win for
                        // one is Red for the other.
                        if (int.Parse(game.casagolosmarcados) > game.casagolossofridos)
                        {
                            // In this list, cFrColor holds a result colour instead of the stripe
                            // text colour used in the other two lists.
                            game.cFrColor = Colors.Green;
                            game.cFr1Color = Colors.Red; 
                        }
                        else if (int.Parse(game.casagolosmarcados) == game.casagolossofridos)
                        {
                            game.cFrColor = Colors.DarkOrange;
                            game.cFr1Color = Colors.DarkOrange;

                        }
                        else
                        {
                            // A lower casagolosmarcados gives Red for the first side and Green for
                            // the second.
                            game.cFrColor =Colors.Red;
                            game.cFr1Color = Colors.Green;
                        }

                        // Only the background alternates here, because cFrColor is already taken
                        // by the result.
                        if (_positioning % 2 != 0)
                        {
                            game.cBgColor = Colors.WhiteSmoke;
                        }
                        else
                        {
                            game.cBgColor = Colors.White;
                        }
                        // Rows are added after their colours are set, so each appears fully
                        // formatted.
                        ListViewGamesHead.Add(game);
                        _positioning++;

                    }

    

                }
            }
            catch (Exception ec)
            {
                // ec.ToString() includes the exception type, message and stack trace. The await
                // holds the method here until the alert task completes, and only then does the
                // finally block run.
                await Application.Current.MainPage.DisplayAlert("Error", ec.ToString(), "Next !");


            }


            finally
            {

                // The flags reset after a full load and also after the alert from a failed one.
                // Slots and lists already filled before a failure stay as they were.
                IsBusy = false;
                IsVisible = false;

            }

        }


        private async void RequestGamesStat()
        {
        }


        private async void SelectGames()
        {
            // The row count restarts on each call, so a rebuilt list starts on a White row.
            int _positioning = 0;
            // Only one branch can run for a given _IsHomeAway. With any value other than 1 or 2,
            // nothing is cleared or added.
            if (_IsHomeAway == 1)
            {
                // Cleared before filtering, so when nothing matches, the list ends up empty.
                // Before any load, _HomeGames is empty too.
                ListViewGames.Clear();

                // The kept Fixture objects are reformatted in place. Fields set here stay on those
                // objects for later calls and for any collection that still shows them.
                foreach (var game in _HomeGames)
                {
                    // Mode 1 gives the same rows and colours as the initial load: games where
                    // _Club was idcasa, with its goals first.
                    if (_IsGameHomeAway == 1)
                    {
                        // Games where _Club was idfora are passed over in this mode.
                        if (game.idcasa == _Club)
                        {

                            game.finalgolosmarcadosalfa = game.casagolosmarcados + "-" + game.casagolossofridos;
                            game.finalgolossofridosalfa = game.casagolosmarcadoshalf + "-" + game.casagolossofridoshalf;
                            if (int.Parse(game.casagolosmarcados) > game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.Green;
                            }
                            else if (int.Parse(game.casagolosmarcados) == game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.DarkOrange;
                            }
                            else
                            {
                                game.cFr1Color = Colors.Red;
                            }

                            // Same stripe rule as the load: odd rows WhiteSmoke with Black
                            // cFrColor, even rows White with White.
                            if (_positioning % 2 != 0)
                            {
                                game.cBgColor = Colors.WhiteSmoke;
                                game.cFrColor = Colors.Black;

                            }
                            else
                            {
                                game.cBgColor = Colors.White;
                                game.cFrColor = Colors.White;
                            }
                            _positioning++;
                            ListViewGames.Add(game);
                        }
                    }

                    // Mode 2 lists the games from _HomeGames where _Club was idfora, which the
                    // initial load kept but did not show.
                    if(_IsGameHomeAway == 2)
                    {
                        // idfora is compared with _Club here, since these entries come from
                        // _Club's own list.
                        if (game.idfora == _Club)
                        {
                            // The order is reversed so _Club's goals come first, as in the initial
                            // away list.
                            game.finalgolosmarcadosalfa = game.casagolossofridos + "-" + game.casagolosmarcados;
                            game.finalgolossofridosalfa = game.casagolossofridoshalf + "-" + game.casagolosmarcadoshalf;
                            // _Club was the visitor, so casagolossofridos above casagolosmarcados
                            // is its win and is Green.
                            if (game.casagolossofridos > int.Parse(game.casagolosmarcados))
                            {
                                game.cFr1Color = Colors.Green;
                            }
                            else if (int.Parse(game.casagolosmarcados) == game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.DarkOrange;
                            }
                            else

                            {
                                game.cFr1Color = Colors.Red;
                            }

                            if (_positioning % 2 != 0)
                            {
                                game.cBgColor = Colors.WhiteSmoke;
                                game.cFrColor = Colors.Black;

                            }
                            else
                            {
                                game.cBgColor = Colors.White;
                                game.cFrColor = Colors.White;
                            }
                            _positioning++;



                            // The home name and logo are copied over the away ones on the shared
                            // object. After this, both name fields hold the home side, including
                            // in later calls and in other lists that show the same object.
                            game.awayTeamName = game.homeTeamName;
                            game.awayTeamName_Logo = game.homeTeamName_Logo;

                            ListViewGames.Add(game);
                                
                        }


                    }

                }
            }

            // Mode 2 applies the same two filters to _AwayGames and _Club2 and rebuilds
            // ListViewGamesAway.
            if (_IsHomeAway == 2)
            {
                // Cleared first, so a filter with no matches leaves this list empty.
                ListViewGamesAway.Clear();
                foreach (var game in _AwayGames)
                {
                    // In this list, mode 1 shows the games where _Club2 was idcasa, which the
                    // initial load kept but did not show.
                    if (_IsGameHomeAway == 1)
                    {

                        // _Club2 was idcasa, so a higher casagolosmarcados is its win, with its
                        // goals first in the score.
                        if (game.idcasa == _Club2)
                        {
                            game.finalgolosmarcadosalfa = game.casagolosmarcados + "-" + game.casagolossofridos;
                            game.finalgolossofridosalfa = game.casagolosmarcadoshalf + "-" + game.casagolossofridoshalf;
                            if (int.Parse(game.casagolosmarcados) > game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.Green;
                            }
                            else if (int.Parse(game.casagolosmarcados) == game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.DarkOrange;
                            }
                            else
                            {
                                game.cFr1Color = Colors.Red;
                            }

                            if (_positioning % 2 != 0)
                            {
                                game.cBgColor = Colors.WhiteSmoke;
                                game.cFrColor = Colors.Black;

                            }
                            else
                            {
                                game.cBgColor = Colors.White;
                                game.cFrColor = Colors.White;
                            }
                            _positioning++;

                            // The away name and logo are copied over the home ones on the shared
                            // object, and the change remains in _AwayGames for later calls.
                            game.homeTeamName = game.awayTeamName;
                            game.homeTeamName_Logo = game.awayTeamName_Logo;


                            ListViewGamesAway.Add(game);
                        }


                    }
                    // Mode 2 repeats the initial away listing: games where _Club2 was idfora.
                    if (_IsGameHomeAway == 2)
                    {
                        if (game.idfora == _Club2)
                        {
                            // The order is reversed so _Club2's goals come first, matching the
                            // rows the load built.
                            game.finalgolosmarcadosalfa = game.casagolossofridos + "-" + game.casagolosmarcados;
                            game.finalgolossofridosalfa = game.casagolossofridoshalf + "-" + game.casagolosmarcadoshalf;
                            // Written as casagolossofridos above casagolosmarcados for the win.
                            // This gives the same Green, DarkOrange and Red as the initial load's
                            // swapped comparison.
                            if (game.casagolossofridos > int.Parse(game.casagolosmarcados))
                            {
                                game.cFr1Color = Colors.Green;
                            }
                            else if (int.Parse(game.casagolosmarcados) == game.casagolossofridos)
                            {
                                game.cFr1Color = Colors.DarkOrange;
                            }
                            else
                            {
                                game.cFr1Color = Colors.Red;
                            }

                            if (_positioning % 2 != 0)
                            {
                                game.cBgColor = Colors.WhiteSmoke;
                                game.cFrColor = Colors.Black;

                            }
                            else
                            {
                                game.cBgColor = Colors.White;
                                game.cFrColor = Colors.White;
                            }
                            _positioning++;
                            ListViewGamesAway.Add(game);
                        }
                    }
                }
            }

        }


    }


}
