/*
 * Shows the details page for one match built from a Fixture. The constructor copies the fixture's
 * league, team ids, names, logos, scores and odds into named controls and picks label texts by
 * App._AppLang. When the BindingContext is a ViewStatAViewModel, it also seeds that model with the
 * league and both club ids and runs LoadCommand. Tab handlers switch between the EcrUm, EcrTres
 * and EcrQuatro panels and repaint the tab buttons with App's selected and unselected colours,
 * while btnodds_Clicked runs LoadCommand2 at most once, guarded by _IsLoadStat. The two Home/Away
 * button groups write _IsHomeAway and _IsGameHomeAway on the view model and rerun LoadCommand3,
 * and the remaining handlers push Classification, TeamPage or GameStatistic pages from values the
 * constructor saved in fields.
 */
using System;
using System.Threading.Tasks;
using TornMentEdition.Entities;
using TornMentEdition.ViewModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Shapes;


namespace TornMentEdition.Forms;       

public partial class PredictionsDetails : ContentPage
{
    /// <summary>
    /// Fixture idgame, kept for btnodds_Clicked, which hands it to the view model as _IdGame.
    /// </summary>
    private int _PubGameId;
    /// <summary>
    /// League value from the fixture, passed on to the Classification page.
    /// </summary>
    private string _LocalLiga;
    /// <summary>
    /// Home club id parsed from the fixture's casa string; used for Classification and for the home
    /// team's TeamPage.
    /// </summary>
    private int _Team1;
    /// <summary>
    /// Away club id parsed from the fixture's fora string; used for Classification and for the away
    /// team's TeamPage.
    /// </summary>
    private int _Team2;
    /// <summary>
    /// Logos and names are copied from the fixture so the TeamPage handlers can build a
    /// cEntityTeams after the constructor has returned.
    /// </summary>
    private string _LogoHome;
    private string _LogoAway;
    private string _Team1Name;
    private string _Team2Name;
    /// <summary>
    /// Stays 0 until btnodds_Clicked has run LoadCommand2, then becomes 1 and is never reset, so
    /// that load happens at most once per page instance.
    /// </summary>
    private int _IsLoadStat;

	/// <summary>
	/// _Data must be non-null, and its casa and fora must be integer text: int.Parse throws on null
	/// or on text such as "12a", and the page is then never built.
	/// </summary>
	public PredictionsDetails(Fixture _Data)
	{
		InitializeComponent();

        // The as cast gives null when BindingContext is not a ViewStatAViewModel; in that case
        // nothing is loaded here, and every handler below that needs the view model does nothing
        // with it.
        var vm = BindingContext as ViewStatAViewModel;
        _PubGameId = _Data.idgame;
        _LocalLiga = _Data.liga;
        _Team1 = int.Parse(_Data.casa);
        _Team2 = int.Parse(_Data.fora);

        if (vm != null)
        {
            // League, both club ids and the flags are all assigned before LoadCommand is executed,
            // so they are already in place when the command runs.
            vm._Liga= _Data.liga;
            vm._Club = int.Parse(_Data.casa);
            vm._Club2 = int.Parse(_Data.fora);
            vm._HomeAway=1;
            vm._IsRunning = true;
            vm.LoadCommand.Execute(null);
              
        }

        ActivityIndicator2.BackgroundColor = Colors.White;

       // These are independent ifs, not else-ifs; a language code outside the listed ones leaves
       // _TextForm's text unchanged.
       if (App._AppLang == "PT" || App._AppLang == "BR")
        {
            _TextForm.Text = "Prógnosticos & Estatisticas";
        }
        if (App._AppLang == "EN")
        {
            _TextForm.Text = "Predictions & Statistics";
        }
        if (App._AppLang == "ES")
        {
            _TextForm.Text = "Predicciones & Estadísticas ";
        }
        if (App._AppLang == "FR")
        {
            _TextForm.Text = "Pronostics";
        }
         if (App._AppLang == "DE")
        {
            _TextForm.Text = "Prognose";
        }
         if (App._AppLang == "IT")
        {
            _TextForm.Text = "Statistiche";
        }
         if (App._AppLang == "TR")
        {
            _TextForm.Text = "İstatistikler";
        }

        imgcountry.Source = _Data.contry_img;
        nomeLiga.Text = _Data.leagueName;
        // String concatenation treats a null part as empty, so a missing date or time still yields
        // text, at worst a single space.
        datajogo.Text = _Data._date + " " + _Data._time;
        nometeam1.Text = _Data.homeTeamName;
       
        HomeTeamName.Text=_Data.homeTeamName;
        imgteam1.Source = _Data.logohome;
        imgteam1a.Source = _Data.logohome;
        imgteam2.Source = _Data.logoaway;
        imgteam2a.Source = _Data.logoaway;

        _LogoHome =_Data.logohome;
        _LogoAway = _Data.logoaway;
        _Team1Name =_Data.homeTeamName;
        _Team2Name =_Data.awayTeamName;

        nometeam2.Text = _Data.awayTeamName;
        goloscasa.Text=_Data.casagolosmarcadosAlfa;
        golosfora.Text=_Data.casagolossofridosAlfa;
        gamestat.Text = _Data.gameStatus;
       
        AwayTeamName.Text=_Data.awayTeamName;

        // Initial tab state is the one btnstat_Clicked produces: statistics selected, every other
        // tab unselected.
        btnstat.BackgroundColor = App._ColorBtnSel;
        btnjogos.BackgroundColor = App._ColorBtnUnSel;
        btnclassifica.BackgroundColor = App._ColorBtnUnSel;

        btnstat.TextColor = App._ColorBtnSelText;
        btnjogos.TextColor = App._ColorBtnUnSelText;
        btnclassifica.TextColor = App._ColorBtnUnSelText;

        // Both Home/Away groups start with their Home button painted selected; the handlers below
        // only swap Home and Away and never repaint the All buttons.
        HomeGamesBtn.Background=App._ColorBtnSel;
        AwayGamesBtn.Background = App._ColorBtnUnSel;
        AllGamesBtn.Background = App._ColorBtnUnSel;
        HomeGamesBtn.TextColor = App._ColorBtnSelText;
        AwayGamesBtn.TextColor = App._ColorBtnUnSelText;
        AllGamesBtn.TextColor = App._ColorBtnUnSelText;

        HomeGamesBtn1.Background=App._ColorBtnSel;
        AwayGamesBtn1.Background = App._ColorBtnUnSel;
        AllGamesBtn1.Background = App._ColorBtnUnSel;

        HomeGamesBtn1.TextColor = App._ColorBtnSelText;
        AwayGamesBtn1.TextColor = App._ColorBtnUnSelText;
        AllGamesBtn1.TextColor = App._ColorBtnUnSelText;

        btnclassifica1.Background = App._ColorBtnUnSel;
        btnclassifica1.TextColor = App._ColorBtnUnSelText;

        // Each odds button shows a fixed prefix plus the odd's ToString(), so an Odd1 of 1.85
        // reads " 1 - 1.85"; for numeric types the decimal separator follows the current culture.
        _BtHomeWin.Text = " 1 - "+_Data.Odd1.ToString();
        _BtDraw.Text=" X - "+_Data.Oddx.ToString();
        _BtAwayWin.Text=" 2 - "+_Data.Odd2.ToString();

        _BtHomeOrDraw.Text = " 1X - "+_Data.Odd1x.ToString();
        _BtAwayOrDraw.Text=" X2 - "+_Data.Oddx2.ToString();
        _BtHomeOrAway.Text=" 12 - "+_Data.Odd12.ToString();

        _BtGoalsMore5.Text=" +0.5 - "+_Data.OddMore05.ToString();
        _BtGoalsMore15.Text=" +1.5 - "+_Data.OddMore15.ToString();
        _BtGoalsMore25.Text=" +2.5 - "+_Data.OddMore25.ToString();

        _BtGoalsLess5.Text=" -0.5 - "+_Data.OddLess05.ToString();
        _BtGoalsLess15.Text=" -1.5 - "+_Data.OddLess15.ToString();
        _BtGoalsLess25.Text=" -2.5 - "+_Data.OddLess25.ToString();

        // Second language pass, for tab, filter and section labels; PT and BR have no branch here,
        // so for them these controls keep the text they already had.
        if (App._AppLang == "EN")
        {
            btnstat.Text="Statistics";
            btnclassifica1.Text="Odds";
            btnjogos.Text="Matchs";
            btnclassifica.Text="Table";

            HomeGamesBtn.Text = "Home";
            AwayGamesBtn.Text = "Away";
            AllGamesBtn.Text = "All";

            // In EN, ES, IT and TR the second group's labels are the reverse of the first group's,
            // so in each group the button labelled Home sends _IsGameHomeAway 1 and the one
            // labelled Away sends 2.
            HomeGamesBtn1.Text = "Away";
            AwayGamesBtn1.Text = "Home";
            AllGamesBtn1.Text = "All";

            _Last4GamesTxt.Text="Last Four Games Home/Away";
            _Last4GamesTxt1.Text="Last Four Games";


        _Playertotval.Text="Team Value";
        _Playertotvallast.Text="Last Game Player Value";

        _FormaCasafora.Text="Form";
        _PosseCasafora.Text="Ball Possession Average";
        _TentativaCasafora.Text="Goal Atemps Average";
        _MediaGolosCasafora.Text="Goals Scored Average";
        _MediaGolosSofridosCasafora.Text="Goals Conceded Average";

        _FormaCasafora1.Text="Form";
        _PosseCasafora1.Text="Ball Possession Average";
        _TentativaCasafora1.Text="Goal Atemps Average";
        _MediaGolosCasafora1.Text="Goals Scored Average";
        _MediaGolosSofridosCasafora1.Text="Goals Conceded Average";


    }
     if (App._AppLang == "ES")
        {
            btnstat.Text="Estadísticas";
            btnclassifica1.Text="Cuotas";
            btnjogos.Text="Partidos";
            btnclassifica.Text="Clasificación";

            HomeGamesBtn.Text = "En Casa";
            AwayGamesBtn.Text = "Fuera";
            AllGamesBtn.Text = "Todos";

            HomeGamesBtn1.Text = "Fuera";
            AwayGamesBtn1.Text = "En Casa";
            AllGamesBtn1.Text = "Todos";

            _Last4GamesTxt.Text="Últimos cuatro partidos En Casa/Fuera";
            _Last4GamesTxt1.Text="Últimos cuatro partidos";


        _Playertotval.Text="Valor del equipo";
        _Playertotvallast.Text="Valor de los jugadores del último juego";

        _FormaCasafora.Text="Forma";
        _PosseCasafora.Text="Promedio de posesión de balón";
        _TentativaCasafora.Text="Promedio de intentos de gol";
        _MediaGolosCasafora.Text="Promedio de goles marcados";
        _MediaGolosSofridosCasafora.Text="Promedio de goles encajados";

        _FormaCasafora1.Text="Forma";
        _PosseCasafora1.Text="Promedio de posesión de balón";
        _TentativaCasafora1.Text="Promedio de intentos de gol";
        _MediaGolosCasafora1.Text="Promedio de goles marcados";
        _MediaGolosSofridosCasafora1.Text="Promedio de goles encajados";

    }
        if (App._AppLang == "FR")
        {
            btnstat.Text="Stats";
            btnclassifica1.Text="Cotes";
            btnjogos.Text="Matchs";
            btnclassifica.Text="Classements";

            HomeGamesBtn.Text = "Domicile";
            AwayGamesBtn.Text = "Extériur";
            AllGamesBtn.Text = "Global";

            // In FR and, below, DE, HomeGamesBtn1 and AwayGamesBtn1 keep the same label order as
            // the first group.
            HomeGamesBtn1.Text = "Domicile";
            AwayGamesBtn1.Text = "Extériur";
            AllGamesBtn1.Text = "Global";

            _Last4GamesTxt.Text="Quatre derniers matchs Domicile/Extérieur";
            _Last4GamesTxt1.Text="Quatre derniers matchs";

            _Playertotval.Text="Valeur de l'équipe";
            _Playertotvallast.Text="Valeur du dernier joueur";

            _FormaCasafora.Text="Forme";
            _PosseCasafora.Text="Moyenne de possession de balle";
            _TentativaCasafora.Text="Moyenne des tentatives de but";
            _MediaGolosCasafora.Text="Moyenne des buts marqués";
            _MediaGolosSofridosCasafora.Text="Buts encaissés Moyenne";

            _FormaCasafora1.Text="Forme";
            _PosseCasafora1.Text="Moyenne de possession de balle";
            _TentativaCasafora1.Text="Moyenne des tentatives de but";
            _MediaGolosCasafora1.Text="Moyenne des buts marqués";
            _MediaGolosSofridosCasafora1.Text="Buts attribués Moyenne";

    }
     if (App._AppLang == "DE")
        {
            _Playertotval.Text="Teamwert";
            _Playertotvallast.Text="Teamwert des letzten Spiels";

            btnstat.Text="Statistiken";
            btnclassifica1.Text="Quoten";
            btnjogos.Text="Fußballspiel";
            btnclassifica.Text="Tabelle";

            HomeGamesBtn.Text = "Heim";
            AwayGamesBtn.Text = "Auswärts";
            AllGamesBtn.Text = "Gesamt";

            HomeGamesBtn1.Text = "Heim";
            AwayGamesBtn1.Text = "Auswärts";
            AllGamesBtn1.Text = "Gesamt";

            _Last4GamesTxt.Text="Die letzten vier Heim-/Auswärtsspiele";
            _Last4GamesTxt1.Text="Die letzten vier Spiele";


            _FormaCasafora.Text="Form";
            _PosseCasafora.Text="Durchschnittlicher Ballbesitz";
            _TentativaCasafora.Text="Durchschnittliche Zielversuche";
            _MediaGolosCasafora.Text="Durchschnittlich erzielte Tore";
            _MediaGolosSofridosCasafora.Text="Durchschnittlich kassierte Tore";

            _FormaCasafora1.Text="Form";
            _PosseCasafora1.Text="Durchschnittlicher Ballbesitz";
            _TentativaCasafora1.Text="Durchschnittliche Zielversuche";
            _MediaGolosCasafora1.Text="Durchschnittlich erzielte Tore";
            _MediaGolosSofridosCasafora1.Text="Durchschnittlich kassierte Tore";

    }
     if (App._AppLang == "IT")
        {
            btnstat.Text="Statistiche";
            btnclassifica1.Text="Quote";
            btnjogos.Text="Partita";
            btnclassifica.Text="Classifiche";

            HomeGamesBtn.Text = "Casa";
            AwayGamesBtn.Text = "Fuori";
            AllGamesBtn.Text = "Generale";

            HomeGamesBtn1.Text = "Fuori";
            AwayGamesBtn1.Text = "Casa";
            AllGamesBtn1.Text = "Generale";

            _Last4GamesTxt.Text="Ultime Quattro Partita Casa/Fuori";
            _Last4GamesTxt1.Text="Ultime Quattro Partita";

        _Playertotval.Text="Valore Della Squadra";
        _Playertotvallast.Text="Valore del giocatore dell'ultima partita";

              _FormaCasafora.Text="Forma";
            _PosseCasafora.Text="Possesso Palla Medio";
            _TentativaCasafora.Text="Tiri Medio";
            _MediaGolosCasafora.Text="Media gol segnati";
            _MediaGolosSofridosCasafora.Text="Gol medi consentiti";

            _FormaCasafora1.Text="Forma";
            _PosseCasafora1.Text="Possesso Palla Medio";
            _TentativaCasafora1.Text="Tiri Medio";
            _MediaGolosCasafora1.Text="Media gol segnati";
            _MediaGolosSofridosCasafora1.Text="Gol medi consentiti";


    }
     if (App._AppLang == "TR")
        {
            btnstat.Text="İstatistikler";
            btnclassifica1.Text="Oranlar";
            btnjogos.Text="Maçlar";
            btnclassifica.Text="Puan Durumu";

            HomeGamesBtn.Text = "İç saha";
            AwayGamesBtn.Text = "Dış saha";
            AllGamesBtn.Text = "Hepsi";

            HomeGamesBtn1.Text = "Dış saha";
            AwayGamesBtn1.Text = "İç saha";
            AllGamesBtn1.Text = "Hepsi";

            _Last4GamesTxt.Text="Son Dört Maç İç Saha/Dış saha";
            _Last4GamesTxt1.Text="Son Dört Maç";

        _Playertotval.Text="Takım Değeri";
        _Playertotvallast.Text="Son Oyun Oyuncu Değeri";

            _FormaCasafora.Text="Form";
            _PosseCasafora.Text="Top Sahipliği Ortalaması";
            _TentativaCasafora.Text="Gol Denemeleri Ortalaması";
            _MediaGolosCasafora.Text="Atılan Gol Ortalaması";
            _MediaGolosSofridosCasafora.Text="Yenen Gol Ortalaması";

            _FormaCasafora1.Text="Form";
            _PosseCasafora1.Text="Top Sahipliği Ortalaması";
            _TentativaCasafora1.Text="Gol Denemeleri Ortalaması";
            _MediaGolosCasafora1.Text="Atılan Gol Ortalaması";
            _MediaGolosSofridosCasafora1.Text="Yenen Gol Ortalaması";

    }


	}

    /// <summary>
    /// Pops this page off the navigation stack, returning to whichever page pushed it.
    /// </summary>
    async void ImageButton_Clicked(System.Object sender, EventArgs e)
    {
   
        await Navigation.PopAsync();
      
    }

    /// <summary>
    /// Hides all three panels and paints every tab, btnclassifica1 included, as unselected; on its
    /// first run with a view model it also starts LoadCommand2 for this game.
    /// </summary>
    void btnodds_Clicked(System.Object sender, EventArgs e)
    {

        EcrUm.IsVisible = false;
        EcrTres.IsVisible = false;
        EcrQuatro.IsVisible = false;
        EcrQuatro.IsVisible = false;

        btnstat.Background = App._ColorBtnUnSel;
        btnjogos.Background = App._ColorBtnUnSel;
        btnclassifica.Background = App._ColorBtnUnSel;
        btnclassifica1.Background = App._ColorBtnUnSel;
        btnclassifica1.Background = App._ColorBtnUnSel;
        btnclassifica1.TextColor = App._ColorBtnUnSelText;

        btnstat.TextColor = App._ColorBtnUnSelText;
        btnjogos.TextColor = App._ColorBtnUnSelText;
        btnclassifica.TextColor = App._ColorBtnUnSelText;
        btnclassifica1.TextColor = App._ColorBtnUnSelText;

        // If BindingContext is not a ViewStatAViewModel, the flag stays 0 and the next click tries
        // the load again.
        if (_IsLoadStat == 0)
        {

        var vm = BindingContext as ViewStatAViewModel;
        
        if (vm != null)
        {

                // _IdGame is assigned before Execute so the game id is already on the view model
                // when the command runs.
                vm._IdGame = _PubGameId;
                vm.LoadCommand2.Execute(null);
                _IsLoadStat=1;

           
        }
    }



    }

    /// <summary>
    /// Shows the EcrUm panel and selects btnstat; nothing is reloaded, and ActivityIndicator3 is
    /// left as it is.
    /// </summary>
    void btnstat_Clicked(System.Object sender, EventArgs e)
    {

        EcrTres.IsVisible = false;
        EcrQuatro.IsVisible = false;

        EcrUm.IsVisible = true;
        btnstat.Background = App._ColorBtnSel;
        btnjogos.Background = App._ColorBtnUnSel;
        btnclassifica.Background = App._ColorBtnUnSel;
        btnclassifica1.Background = App._ColorBtnUnSel;
        btnstat.TextColor = App._ColorBtnSelText;
        btnjogos.TextColor = App._ColorBtnUnSelText;
        btnclassifica.TextColor = App._ColorBtnUnSelText;
        btnclassifica1.TextColor = App._ColorBtnUnSelText;




    }

    /// <summary>
    /// Pushes a new Classification page with this fixture's league, both parsed club ids and an
    /// empty string as the fourth argument; each click pushes another instance.
    /// </summary>
    async void btnclassifica1_Clicked(System.Object sender, EventArgs e)
    {
       
        

         await Navigation.PushAsync(new Classification(_LocalLiga, _Team1, _Team2, ""));

    }

    /// <summary>
    /// The view switches at once, but the tab colours change only after the fixed 1000 ms delay
    /// while the spinner runs, and only if no other tab was shown meanwhile. No data is loaded
    /// during this wait.
    /// </summary>
    async void btnjogos_Clicked(System.Object sender, EventArgs e)
    {



        EcrUm.IsVisible = false;
        EcrQuatro.IsVisible = false;

        EcrTres.IsVisible = true;
        ActivityIndicator3.IsVisible = true;
        ActivityIndicator3.IsRunning = true;
        await Task.Delay(1000);
        // If another handler hid EcrTres during the delay, the tab colours are left as that
        // handler set them. The return also skips the spinner reset below, so ActivityIndicator3
        // keeps running until btnclassifica1_Clicked_1, or a later btnjogos_Clicked that finishes
        // with EcrTres still visible, stops it.
        if (!EcrTres.IsVisible) return;
        btnstat.Background = App._ColorBtnUnSel;
        btnjogos.Background = App._ColorBtnSel;
        btnclassifica.Background = App._ColorBtnUnSel;
        btnclassifica1.TextColor = App._ColorBtnUnSelText;
        btnclassifica1.Background = App._ColorBtnUnSel;
            btnstat.TextColor = App._ColorBtnUnSelText;
        btnjogos.TextColor = App._ColorBtnSelText;
        btnclassifica.TextColor = App._ColorBtnUnSelText;

        ActivityIndicator3.IsVisible = false;
        ActivityIndicator3.IsRunning = false;




    }

    /// <summary>
    /// Opens the home team's page; team_value is read from the _TeamHomeValue label's text at the
    /// moment of the click, so it carries whatever that label shows then.
    /// </summary>
    async void AllGamesBtn_Clicked(System.Object sender, EventArgs e)
    {

        cEntityTeams _Team = new cEntityTeams();
        _Team.team_id = _Team1;
        _Team.team_value = _TeamHomeValue.Text;
        _Team.team_big_logo = _LogoHome;
        _Team.team_name = _Team1Name;



        await Navigation.PushAsync(new TeamPage(_Team));
    }

    /// <summary>
    /// Same as AllGamesBtn_Clicked for the away team, using _Team2, _TeamAwayValue, _LogoAway and
    /// _Team2Name.
    /// </summary>
    async void AllGamesBtn1_Clicked(System.Object sender, EventArgs e)
    {

        cEntityTeams _Team = new cEntityTeams();
        _Team.team_id = _Team2;
        _Team.team_value = _TeamAwayValue.Text;
        _Team.team_big_logo = _LogoAway;
        _Team.team_name = _Team2Name;
        await Navigation.PushAsync(new TeamPage(_Team));
    }


    /// <summary>
    /// _IsHomeAway is 1 for both first-group buttons and 2 for both second-group buttons; the pairs
    /// sent are (1,1) for HomeGamesBtn, (1,2) here, (2,2) for HomeGamesBtn1 and (2,1) for
    /// AwayGamesBtn1.
    /// </summary>
    void AwayGamesBtn_Clicked(System.Object sender, EventArgs e)
    {

        HomeGamesBtn.Background=App._ColorBtnUnSel;
         HomeGamesBtn.TextColor = App._ColorBtnUnSelText;

        AwayGamesBtn.Background=App._ColorBtnSel;
         AwayGamesBtn.TextColor = App._ColorBtnSelText;


        var vm = BindingContext as ViewStatAViewModel;

        if (vm != null)
        {

            // Both filter values are written before LoadCommand3 runs, so the command sees this
            // click's pair rather than the previous one.
            vm._IsHomeAway = 1;
            vm._IsGameHomeAway = 2;
            vm.LoadCommand3.Execute(null);


        }





    }

    /// <summary>
    /// Mirror of AwayGamesBtn_Clicked; only the Home and Away buttons are repainted, so AllGamesBtn
    /// keeps its own colour.
    /// </summary>
    void HomeGamesBtn_Clicked(System.Object sender, EventArgs e)
    {

        HomeGamesBtn.Background=App._ColorBtnSel;
         HomeGamesBtn.TextColor = App._ColorBtnSelText;
        AwayGamesBtn.Background=App._ColorBtnUnSel;
         AwayGamesBtn.TextColor = App._ColorBtnUnSelText;

        

        var vm = BindingContext as ViewStatAViewModel;

        if (vm != null)
        {

            vm._IsHomeAway = 1;
            vm._IsGameHomeAway = 1;
             vm.LoadCommand3.Execute(null);          

        }



    }

    /// <summary>
    /// HomeGamesBtn1 sends _IsGameHomeAway 2, matching its Away label in EN, ES, IT and TR.
    /// </summary>
    void HomeGamesBtn1_Clicked(System.Object sender, EventArgs e)
    {
        HomeGamesBtn1.Background=App._ColorBtnSel;
         HomeGamesBtn1.TextColor = App._ColorBtnSelText;

        AwayGamesBtn1.Background=App._ColorBtnUnSel;
         AwayGamesBtn1.TextColor = App._ColorBtnUnSelText;

        var vm = BindingContext as ViewStatAViewModel;

        if (vm != null)
        {

            vm._IsHomeAway = 2;
            vm._IsGameHomeAway = 2;
            vm.LoadCommand3.Execute(null);
        }

    }

    /// <summary>
    /// AwayGamesBtn1 sends _IsGameHomeAway 1, matching its Home label in EN, ES, IT and TR.
    /// </summary>
    void AwayGamesBtn1_Clicked(System.Object sender, EventArgs e)
    {

        HomeGamesBtn1.Background=App._ColorBtnUnSel;
         HomeGamesBtn1.TextColor = App._ColorBtnUnSelText;

        AwayGamesBtn1.Background=App._ColorBtnSel;
         AwayGamesBtn1.TextColor = App._ColorBtnSelText;
        var vm = BindingContext as ViewStatAViewModel;

        if (vm != null)
        {

            vm._IsHomeAway = 2;
            vm._IsGameHomeAway = 1;
            vm.LoadCommand3.Execute(null);

        }




    }

    /// <summary>
    /// Opens the match statistics for a tapped game, or warns that none exist, and clears the
    /// selection in both branches.
    /// </summary>
    async void ListViewGames_SelectionChanged(System.Object sender, SelectionChangedEventArgs e)
    {

        // Clearing SelectedItem below raises SelectionChanged again with an empty selection; this
        // check makes that second call do nothing.
        if (e.CurrentSelection.Count > 0)
        {
        
            // The hard cast throws InvalidCastException if the list holds anything other than
            // Fixture items.
            var game = (Fixture)e.CurrentSelection[0];
            // A match with both half-load flags at 0 has nothing to open. Only PT, BR, EN and ES
            // get an alert, so other languages just see the selection cleared with no message.
            if (game.isLoadHalf1 == 0 && game.isLoadHalf2 == 0)
            {

                if (App._AppLang == "PT" || App._AppLang == "BR")
                {
                    await DisplayAlert("ATENÇÃO", "Sem Ficha de jogo Disponivel", "OK");
                }
                if (App._AppLang == "EN")
                {
                    await DisplayAlert("ATENTION", "No summary available for now", "OK");
                }
                if (App._AppLang == "ES")
                {
                    await DisplayAlert("ATENCIÓN", "No hay destacados disponibles", "OK");
                }
                // Cleared so that tapping the same match again raises SelectionChanged again.
                ListViewGames.SelectedItem = null;
            }
            else
            {
                string _LinkSumario=game.LinkSumario;
                if (_LinkSumario.Contains("g_1_"))
                {
                    _LinkSumario=_LinkSumario.Replace("g_1_", "");
                }
                
                // Cleared before pushing so that, after returning to this page, no row is selected
                // and the same match can be opened again.
                ListViewGames.SelectedItem = null;
                // GameStatistic receives only the game id.
                await Navigation.PushAsync(new GameStatistic(game.idgame));
            }
            
        }
        
    }

    /// <summary>
    /// Shows the EcrQuatro panel and selects btnclassifica1; unlike btnodds_Clicked it loads
    /// nothing, and it stops ActivityIndicator3, which btnjogos_Clicked may have left running.
    /// </summary>
    async void btnclassifica1_Clicked_1(System.Object sender, EventArgs e)
    {
      

        EcrUm.IsVisible = false;
        EcrTres.IsVisible = false;
        EcrQuatro.IsVisible = true;
        btnstat.Background = App._ColorBtnUnSel;
        btnjogos.Background = App._ColorBtnUnSel;
        btnclassifica.Background = App._ColorBtnUnSel;
        btnclassifica1.Background = App._ColorBtnSel;

        btnclassifica1.TextColor = App._ColorBtnSelText;

        btnstat.TextColor = App._ColorBtnUnSelText;
        btnjogos.TextColor = App._ColorBtnUnSelText;
        btnclassifica.TextColor = App._ColorBtnUnSelText;

        ActivityIndicator3.IsVisible = false;
        ActivityIndicator3.IsRunning = false;
       
    }
}
