/*
 * Shows the detail page for one match: a header with teams and score, both lineups drawn as
 * formation rows on a pitch, starter and substitute lists with summed player values in euros, an
 * event timeline, and a statistics tab for the whole game or either half. The constructor
 * localizes labels by App._AppLang, sets the first button highlights and starts GetGameStats
 * without awaiting it. GetGameStats fetches the match once through HttpClient and Newtonsoft.Json
 * and builds the lineup and timeline views in code from that result. After that, the view handlers
 * only toggle visibility and button colours, while the part handlers call DoLoadData, which
 * re-queries statistics for the id kept in _LocalGameId. A failure in either fetch is shown to the
 * user as an alert with the exception text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;
using TornMentEdition.Entities;
using TornMentEdition.Helpers;

namespace TornMentEdition.Forms;

public partial class GameStatistic : ContentPage{

    /// <summary>
    /// Game id from the constructor, kept so DoLoadData can re-query statistics for the same match
    /// whenever a part button is tapped; nothing changes it after construction.
    /// </summary>
    private int _LocalGameId;

    /// <summary>
    /// Builds the page for one game id. The order matters: InitializeComponent must run first
    /// because it creates every named control used below, and GetGameStats is called last, after
    /// texts and colours are set, so loaded data lands on a page that is already prepared.
    /// </summary>
    public GameStatistic(int _GameId){

        InitializeComponent();

        _LocalGameId = _GameId;
        
// The first highlight matches the view shown first: the lineup tab (btnplayers) and the whole-game
// part button (btngame) use the selected colours, while the summary, statistics and two half
// buttons use the unselected ones. The click handlers below reuse the same selected and unselected
// colour pairs from App.
btnsumary.Background = App._ColorBtnUnSel;
btnsumary.TextColor = App._ColorBtnUnSelText;
btnplayers.Background = App._ColorBtnSel;
btnplayers.TextColor = App._ColorBtnSelText;
btnstat.Background = App._ColorBtnUnSel;
btnstat.TextColor = App._ColorBtnUnSelText;
btngame.Background = App._ColorBtnSel;
btngame.TextColor = App._ColorBtnSelText;
btnparte1.Background = App._ColorBtnUnSel;
btnparte1.TextColor = App._ColorBtnUnSelText;
btnparte2.Background = App._ColorBtnUnSel;
btnparte2.TextColor = App._ColorBtnUnSelText;

        // Each language check is a separate if, so at most one block matches a given code, and a
        // code with no block leaves the texts as they were. The blocks do not all set the same
        // controls: EN sets no btnsumary text, DE sets only the five tab and part buttons, and
        // only ES and IT set the card labels.
        if (App._AppLang == "ES")
        {
            _BallPossesion.Text = "Posesión de balón";
            _TotalAtacks.Text = "Ataques";
            _DangerAtack.Text = "Ataques peligrosos";
            _TotalRemates.Text = "Remates a puerta";
            _TentativaGolo.Text = "Remates";
            _TotalDefesas.Text = "Paradas";
            btngame.Text = "Partido";
            btnparte1.Text = "1 Tiempo";
            btnparte2.Text = "2 Tiempo";
            btnstat.Text = "Estadísticas";
            btnplayers.Text = "Alineaciones";
            initialText.Text = "Alineaciones Iniciales";
            subsText.Text = "Jugadores Sustituidos";
            _Totalamarelos.Text = "Tarjetas amarillas";
            _Totalvermelhos.Text = "Tarjetas rojas";
            btnsumary.Text = "Resumen";
        }

        if (App._AppLang == "EN")
        {
            _BallPossesion.Text = "Ball Possession";
            _TotalAtacks.Text = "Attacks";
            _DangerAtack.Text = "Dangerous Attacks";
            _TotalRemates.Text = "Shots on Goal";
            _TentativaGolo.Text = "Goal Attempts";
            _TotalDefesas.Text = "Goalkeeper Saves";
            btngame.Text = "Game";
            btnparte1.Text = "1Half";
            btnparte2.Text = "2Half";
            btnstat.Text = "Statistics";
            btnplayers.Text = "Line-Ups";
            initialText.Text = "Starting Lineups";
            subsText.Text = "Substituted Players";

        }
        
        // PT and BR share one block, so both codes get the same texts here. The half markers built
        // in GetGameStats test "PT" only, so under "BR" those markers keep ev2's earlier value.
        if (App._AppLang == "PT" || App._AppLang == "BR")
        {
            _BallPossesion.Text = "Posse de Bola";
            _TotalAtacks.Text = "Ataques";
            _DangerAtack.Text = "Ataques Perigosos";
            _TotalRemates.Text = "Remates";
            _TentativaGolo.Text = "Tentativas de Golo";
            _TotalDefesas.Text = "Defesas Guarda Redes";
            btngame.Text = "Jogo";
            btnparte1.Text = "1Parte";
            btnparte2.Text = "2Parte";
            btnstat.Text = "Estatisticas";
            btnplayers.Text = "Formações";
            initialText.Text = "Formações Iniciais";
            subsText.Text = "Jogadores Substituidos";
            btnsumary.Text = "Sumario";

        }

        if (App._AppLang == "FR")
        {
            
        _BallPossesion.Text = "Possession de balle";
        _TotalAtacks.Text = "Attaques";
        _DangerAtack.Text = "Attaques dangereuses";
        _TotalRemates.Text = "Tirs au but";
        _TentativaGolo.Text = "Tirs cadrés";
        _TotalDefesas.Text = "Sauvetages du gardien";
        btngame.Text = "Match";
        btnparte1.Text = "1Mi-Temps";
        btnparte2.Text = "2Mi-Temps";
        btnstat.Text = "Stats";
        btnplayers.Text = "Compos";
        initialText.Text = "Compositions De Départ";
        subsText.Text = "Joueurs Remplacés";
        btnsumary.Text = "Résumé";

        }
        
        if (App._AppLang == "DE")
        {
            btngame.Text = "Spiel";
            btnparte1.Text = "1.Hälfte";
            btnparte2.Text = "2.Hälfte";
            btnstat.Text = "Statistiken";
            btnplayers.Text = "Aufstellungen";
        }

        if (App._AppLang == "IT")
        {
            _BallPossesion.Text = "Possesso Palla";
            _TotalAtacks.Text = "Attacchi";
            _DangerAtack.Text = "Attacchi Pericolosi";
            _TotalRemates.Text = "Tiri in Porta";
            _TentativaGolo.Text = "Tiri";
            _TotalDefesas.Text = "Parate";
            btngame.Text = "Partita";
            btnparte1.Text = "1 Tempo";
            btnparte2.Text = "2 Tempo";
            btnsumary.Text = "Riassunto";
            btnplayers.Text = "Formazioni";
            btnstat.Text = "Statistiche";
            _Totalamarelos.Text = "Cartellini Gialli";
            _Totalvermelhos.Text = "Cartellini Rossi";
            initialText.Text = "Formazioni Iniziali";
            subsText.Text = "Giocatori Sostituiti";
        }

        if (App._AppLang == "TR")
        {
            _BallPossesion.Text = "Topa sahip olma";
            _TotalAtacks.Text = "Ataklar";
            _DangerAtack.Text = "Tehlikeli ataklar";
            _TotalRemates.Text = "Kaleyi bulan şut";
            _TentativaGolo.Text = "Gol denemeleri";
            _TotalDefesas.Text = "Kaleci kurtarışları";
            btngame.Text = "Özet";
            btnparte1.Text = "1. yarı";
            btnparte2.Text = "2. yarı";
            btnstat.Text = "İstatistikler";
            btnplayers.Text = "Kadrolar";
            initialText.Text = "Kadrolar";
            subsText.Text = "Yedekler";
        }
        
        // GetGameStats is async void, so this call returns at its first await and the constructor
        // finishes before any data arrives. Exceptions inside it are handled by its own catch, not
        // by the caller. The int id is widened to the double parameter, and a whole number prints
        // the same digits, e.g. 42 gives "42".
        GetGameStats(_GameId);
    }
    /// <summary>
    /// Loads the match once and draws everything except the statistics figures. First it shows the
    /// spinner and hides the lineup sections, then waits, fetches and parses, and restores the
    /// sections. Next it fills the header and stops early if either squad or either formation is
    /// missing. Otherwise it draws the formation rows, the four player lists with their value
    /// totals and the event timeline. Any exception outside the timeline block reaches the final
    /// catch and becomes an alert.
    /// </summary>
    public async void GetGameStats(double _IdGame)
    {

        // Starts as an empty object so the outer catch always has something to record the error
        // on, even when the failure comes before any response is parsed.
        cEntityGamesForStat _Return = new cEntityGamesForStat();

         // While loading, the spinner runs and the lineup sections and both tab buttons are
         // hidden, so the user can't switch tabs before data is drawn. If the request fails, the
         // catch only stops the spinner and leaves these sections hidden.
         ActivityIndicator2.IsVisible = true;
         ActivityIndicator2.IsRunning = true;
         CirculoMeioCampo.IsVisible = false;
         btnplayers.IsVisible = false;
         btnstat.IsVisible = false;
         _Players.IsVisible = false;
         subplayerstext.IsVisible = false;
         defensehome.IsVisible = false;
         defensehome2.IsVisible = false;
        
        // Waits one second with the spinner visible before the request starts; nothing below reads
        // or depends on this delay.
        await Task.Delay(1000);
        // Any failure in the request, the parsing or the drawing ends up in the outer catch. It
        // records the error on _Return, stops the spinner and shows the error to the user.
        try{
            // Creates a new HttpClient for this call and disposes it when the block ends.
            // GetStringAsync throws on a failed connection or a non-success status code, which
            // jumps straight to the outer catch with the sections still hidden.
            using (HttpClient client = new HttpClient())
            {
                var _AskIdGame = UtilsAPI.apilocal + "/api/content/GetGameData?_GameId="+_IdGame.ToString()+"&_Credencials=YOUR_API_CREDENTIAL";  
                string json = await client.GetStringAsync(_AskIdGame);
                // Newtonsoft returns null when the body is the JSON literal null, and the branch
                // below turns that into an object flagged as an error. Malformed JSON throws
                // instead and reaches the outer catch.
                var _ReturnCall = JsonConvert.DeserializeObject<cEntityGamesForStat>(json);
                
                if (_ReturnCall == null)
                {
                    _Return = new cEntityGamesForStat();
                    _Return.cErro = true;
                    _Return.cerrodesc = "Erro";     
                }
                else
                {
                    _Return = _ReturnCall;
                }
            }

         // Reverses the loading state as soon as the response is parsed and before any drawing.
         // The header and tab buttons therefore become visible even when one of the early returns
         // below stops the lineup drawing.
         ActivityIndicator2.IsVisible = false;
         ActivityIndicator2.IsRunning = false;
         CirculoMeioCampo.IsVisible = true;
         btnplayers.IsVisible = true;
         btnstat.IsVisible = true;
         _Players.IsVisible = true;
         subplayerstext.IsVisible = true;
         defensehome.IsVisible = true;
         defensehome2.IsVisible = true;
           
            // The logo strings are assigned directly; MAUI's string-to-ImageSource conversion
            // treats each one as a URI or a file name.
            _HomeTeam.Source = _Return.team_logo_home;
            _AwayTeam.Source = _Return.team_logo_away;
            // Header texts are plain concatenations: date D and time T give "D-T", home goals 2
            // and away goals 1 give "2-1", and half-time goals 1 and 0 give "(1-0)". A null part
            // concatenates as empty text.
            _Horario.Text = _Return.games_date+"-"+_Return.games_time;
            _NomeCasa.Text = _Return.games_namehome;
            _NomeFora.Text = _Return.games_nameqway;
            _Resultado.Text = _Return.games_goalshome+"-"+_Return.games_goalsaway;
            _Resultadoi.Text = "("+_Return.games_goalshomehalf+"-"+_Return.games_golsawayhalf+")";
            
            // These guards run before the formation drawing, which indexes into both squads and
            // parses both formations. With no home players, both pitch halves get a fixed 100
            // height and the method ends. With no away players, or with a null or empty formation
            // string, it ends without drawing the lists or the timeline. A null player list is not
            // guarded and throws into the outer catch.
            if (_Return.homeplayers.Count == 0)
            {
                defensehome.HeightRequest = 100;
                defensehome2.HeightRequest = 100;
                return;
            }
            if (_Return.awaylayers.Count == 0)
            {
                return;
            }
            if (_Return.hometatic == null || _Return.hometatic == "")
            {
                return;
            }
            if (_Return.awaytatic == null || _Return.awaytatic == "")
            {
                return;
            }
            
            // The formation labels show the strings as received, before the goalkeeper prefix is
            // added on the next lines.
            hometatic.Text= _Return.hometatic;
            awaytatic.Text= _Return.awaytatic;
            
            // Prefixing "1-" adds a one-player goalkeeper row to each formation. For example,
            // "4-4-2" becomes "1-4-4-2", so the row sizes add up to eleven when the outfield
            // numbers sum to ten.
            _Return.hometatic = "1-"+_Return.hometatic;
            _Return.awaytatic = "1-"+_Return.awaytatic;

            // newlist will hold every player in the exact order the formation rows consume them:
            // home starters first, then away starters reversed. Starters are the players with
            // playerStatus "I"; anyone else is left off the pitch.
            var newlist = new List<cEntityPlayerInGame>();
            var newlist2 = new List<cEntityPlayerInGame>();
            foreach (var _Results in _Return.homeplayers)
            {
                // Home starters keep their list order, so the first "I" player in homeplayers
                // fills the one-player row drawn first, and the rest fill the outfield rows in
                // turn.
                if (_Results.playerStatus =="I")
                {
                    newlist.Add(_Results);
                }
            }
            
            // Reverses the away formation so the away team is drawn from the far side of the pitch
            // back toward its goalkeeper. s starts null, and string concatenation treats null as
            // empty. Example: awaytatic "1-4-3-3" splits into 1, 4, 3, 3. The loop walks from the
            // last element and builds "3-", "3-3-", "3-3-4-" and then "3-3-4-1-", always ending
            // with a dash.
            var sl = _Return.awaytatic.Split('-');
            int n = sl.Length;
            String s = null;
            for (int i = n;
                 i > 0; i--)
                s = s + sl[i - 1] + "-";

            // Joins both teams into one sequence of row sizes. Example: home "1-4-4-2" and s
            // "3-3-4-1-" give "1-4-4-2-3-3-4-1-", which is eight rows running from the home
            // goalkeeper to the away goalkeeper.
            _Return.hometatic = _Return.hometatic+"-"+ s;
            
            // Away starters get sequence numbers 1, 2, 3 and so on in list order. They are copied
            // into new objects that carry only the fields the pitch shows, so the playerid written
            // here leaves the objects in awaylayers unchanged.
            int _pSeq = 0;
           
            foreach (var _Results in _Return.awaylayers){
                if (_Results.playerStatus == "I")
                {
                    _pSeq++;
                    cEntityPlayerInGame ce = new cEntityPlayerInGame();
                    ce.playerid = _pSeq;
                    ce.participantName = _Results.participantName;
                    ce.participantNumber = _Results.participantNumber;
                    ce.playerphoto = _Results.playerphoto;
                    ce.playerRating = _Results.playerRating;
                    newlist2.Add(ce);
                }
            }

            // Sorting by sequence number in descending order reverses the away starters to match
            // the reversed away formation. With eleven starters, the first away row of three takes
            // the players numbered 11, 10 and 9. The player numbered 1, first in the away list,
            // lands in the last single-player row.
            foreach (var r in newlist2.OrderByDescending(a => a.playerid).ToList())
            { 
                newlist.Add(r); 
            }
            
            // Splitting the combined string leaves an empty last element after the final dash. The
            // loop stops at Length - 1, so that empty text never reaches int.Parse. Example:
            // "1-4-4-2-3-3-4-1-" splits into nine parts, and rows 0 to 7 are drawn. _Id is the
            // running index into newlist across all rows.
            var _MultiArray = _Return.hometatic.Split('-');
            var _Col = 0;
            var _Id = 0;

            // Each pass builds one formation row. A formation part that is not a number makes
            // int.Parse throw. A formation that asks for more players than newlist holds makes
            // newlist[_Id] throw. Both cases end in the outer catch with the alert, and rows added
            // before that point stay on screen.
            while (_Col < _MultiArray.Length - 1)
            {
                // Every row grid has three fixed rows: 15 for the rating, 40 for the photo and 25
                // for the name. It also gets one equal star column per player, so a row of four
                // splits the width into quarters.
                var MyGrid = new Grid();
                MyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Absolute) });
                MyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) });
                MyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Absolute) });
                var _Pos = 0;
                for (int i = 0; i < int.Parse(_MultiArray[_Col]); i++)
                {
                    MyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                }

                // Fills each column with the rating, photo and name of the next player in newlist.
                // _Pos is the column within this row, and _Id keeps counting across rows.
                for (int i = 0; i < int.Parse(_MultiArray[_Col]); i++)
                {
                    // The rating goes in row 0. The photo goes in row 1, sized 40 by 40 to fit the
                    // 40-high photo row. The name goes in row 2 and is truncated at the tail when
                    // it is wider than its column.
                    MyGrid.Add(new Label { Text = newlist[_Id].playerRating,HorizontalOptions = LayoutOptions.Center,FontAttributes = FontAttributes.Bold,LineBreakMode = LineBreakMode.NoWrap,TextColor = Color.FromArgb("#000000"),FontSize=9}, _Pos, 0);
                    MyGrid.Add(new Image { WidthRequest = 40, HeightRequest = 40, Source = newlist[_Id].playerphoto,ZIndex=991}, _Pos, 1);
                    MyGrid.Add(new Label { Text = newlist[_Id].participantName, HorizontalOptions = LayoutOptions.Center,FontAttributes = FontAttributes.Bold,LineBreakMode = LineBreakMode.TailTruncation,FontSize=10}, _Pos, 2);
                    _Pos++;
                    _Id++;
                }
                
               // Picks the pitch half by counting the players placed so far, after this row is
               // filled. With home "1-4-4-2", _Id reaches 1, 5, 9 and 11, so all those rows go
               // into defensehome. The next row of three brings _Id to 14, so that row and every
               // later one go to defensehome2. The split lines up with the two teams only when the
               // home formation places exactly eleven players.
               if (_Id <= 11)
                {
                    defensehome.Add(MyGrid);
                }
               else
               {
                   defensehome2.Add(MyGrid);
               }

                _Col++;
            }

            // Home starters list with three columns: 20 for the shirt number, the remaining width
            // for the name and 30 for the rating. Each player takes two grid rows, a 20-high main
            // line and a 15-high line below it with country and value under the name, which is why
            // _Seq advances by two.
            var homeStartersGrid = new Grid();
            homeStartersGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(20, GridUnitType.Absolute) });
            homeStartersGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            homeStartersGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(30, GridUnitType.Absolute) });
            var _Seq = 0;
            // Running sum of playervaluedecimal for the players in this grid. It is reset before
            // each of the four lists, so each total covers one list only. The text field
            // playervalue is only displayed, never added.
            decimal _TotalPoints = 0;
            foreach (var vData in _Return.homeplayers)
            {
                if (vData.playerStatus == "I")
                {
                    // Each starter adds its own row definitions just before using them, so the
                    // grid grows by exactly two rows per listed player. A squad with no "I"
                    // players produces an empty grid.
                    homeStartersGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Absolute) });
                    homeStartersGrid.Add(new Label
                    {
                        Text = vData.participantNumber,
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0, 5, 0, 0),
                        TextColor = Color.FromArgb("#414a84"),
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        FontSize = 11
                    }, 0, _Seq);
                    homeStartersGrid.Add(new Label
                    {
                        Text = vData.participantName,
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        Margin = new Thickness(0, 5, 0, 0),
                        FontSize = 11,
                        TextColor = Color.FromArgb("#414a84"),
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        Background = Color.FromArgb("#f5f5f5")
                    }, 1, _Seq);
                    homeStartersGrid.Add(new Label
                    {
                        Text = " ("+vData.playerRating+")",
                        HorizontalOptions = LayoutOptions.End,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0, 5, 0, 0),
                        TextColor = Color.FromArgb("#414a84"),
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        FontSize = 11
                    }, 2, _Seq);
                    homeStartersGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Absolute) });
                    homeStartersGrid.Add(new Label
                    {
                        Text = vData.country + " ("+vData.playervalue+")",
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0, 0, 0, 0),
                        FontSize = 10
                    }, 1, _Seq + 1);
                    _Seq = _Seq + 2;
                    _TotalPoints = _TotalPoints + vData.playervaluedecimal;
                }
            }
            initialleft.Add(homeStartersGrid);
            // "#,#.#" groups thousands with the current culture's separators and keeps at most one
            // decimal. For example, 1500000 becomes "1,500,000" in English formats and 12.34
            // becomes "12.3". A total of zero, including an empty list, formats as an empty
            // string, so the label shows just "€".
            totalinitialText.Text = _TotalPoints.ToString("#,#.#")+"€";
            
            // The away starters list mirrors the home columns: the rating in the 40-wide first
            // column, the name in the middle and the shirt number in the 20-wide last column.
            var awayStartersGrid = new Grid();
            awayStartersGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(40, GridUnitType.Absolute),});
            awayStartersGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            awayStartersGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(20, GridUnitType.Absolute),});
            
          // Reuses the counters from the home list, so both must be reset here. Otherwise the away
          // entries would be placed at row indices past the rows defined in this grid, and the
          // away total would include the home values.
          _Seq = 0;
           _TotalPoints = 0;
            foreach (var vData in _Return.awaylayers)
            {
                if (vData.playerStatus == "I")
                {
                    awayStartersGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Absolute) });
                    awayStartersGrid.Add(new Label
                    {
                        Text = " ("+vData.playerRating+")",
                        HorizontalOptions = LayoutOptions.End,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0, 5, 0, 0),
                        TextColor = Color.FromArgb("#414a84"),
                        FontFamily = "uefaMedium",
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        Background = Color.FromArgb("#f5f5f5"),
                        FontSize = 11
                    }, 0, _Seq);
                    awayStartersGrid.Add(new Label
                    {
                        Text = vData.participantName,
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        Margin = new Thickness(5, 5, 0, 0),
                        FontSize = 11,
                        TextColor = Color.FromArgb("#414a84"),
                        FontFamily = "uefaMedium",
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        Background = Color.FromArgb("#f5f5f5")
                    }, 1, _Seq);
                    awayStartersGrid.Add(new Label
                    {
                        Text = vData.participantNumber,
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0, 5, 0, 0),
                        TextColor = Color.FromArgb("#414a84"),
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        FontFamily = "uefaMedium",
                        Background = Color.FromArgb("#f5f5f5"),
                        FontSize = 11
                    }, 2, _Seq);
                    awayStartersGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Absolute) });
                    awayStartersGrid.Add(new Label
                    {
                        Text = vData.country + " ("+vData.playervalue+")",
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        FontFamily = "uefaMedium",
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(5, 0, 0, 0),
                        FontSize = 10
                    }, 1, _Seq + 1);
                    _Seq = _Seq + 2;
                    _TotalPoints = _TotalPoints + vData.playervaluedecimal;
                }
            }
            // The away starters' total goes in totalinitialText1, matching the list attached to
            // initialright.
            initialright.Add(awayStartersGrid);
            totalinitialText1.Text = _TotalPoints.ToString("#,#.#")+"€";
            
            // Substitutes use the same layout as the starters but select playerStatus "SU".
            // Players with any other status appear in neither list and not on the pitch.
            var homeSubstitutesGrid = new Grid();
            homeSubstitutesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(20, GridUnitType.Absolute) });
            homeSubstitutesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            homeSubstitutesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(30, GridUnitType.Absolute) });
           
             // Reset for the home substitutes. Without it, their entries would start at the away
             // starters' last row index, and their total would be added to the away starters' sum.
             _Seq = 0;
            _TotalPoints = 0;
            foreach (var vData in _Return.homeplayers)
            {
                if (vData.playerStatus == "SU")
                {

                    homeSubstitutesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Absolute) });
                    homeSubstitutesGrid.Add(new Label
                    {
                        Text = vData.participantNumber,
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0, 5, 0, 0),
                        TextColor = Color.FromArgb("#414a84"),
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        FontFamily = "uefaMedium",
                        FontSize = 11
                    }, 0, _Seq);
                    homeSubstitutesGrid.Add(new Label
                    {
                        Text = vData.participantName,
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        Margin = new Thickness(0, 5, 0, 0),
                        FontSize = 11,
                        TextColor = Color.FromArgb("#414a84"),
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        FontFamily = "uefaMedium",
                        Background = Color.FromArgb("#f5f5f5")
                    }, 1, _Seq);
                    homeSubstitutesGrid.Add(new Label
                    {
                        Text = " ("+vData.playerRating+")",
                        HorizontalOptions = LayoutOptions.End,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0, 5, 0, 0),
                        TextColor = Color.FromArgb("#414a84"),
                        FontFamily = "uefaMedium",
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        FontSize = 11
                    }, 2, _Seq);
                    homeSubstitutesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Absolute) });
                    homeSubstitutesGrid.Add(new Label
                    {
                        Text = vData.country + " ("+vData.playervalue+")",
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        FontFamily = "uefaMedium",
                        Margin = new Thickness(0, 0, 0, 0),
                        FontSize = 10
                    }, 1, _Seq + 1);
                    _Seq = _Seq + 2;
                    _TotalPoints = _TotalPoints + vData.playervaluedecimal;
                    
                }
            }
            subleft.Add(homeSubstitutesGrid);
            // Uses the same format rule as the starter totals, so no substitutes, or values that
            // are all zero, shows just "€".
            totalsubuseText.Text = _TotalPoints.ToString("#,#.#")+"€";
            
            // Away substitutes mirror the home substitutes' columns: 40 for the rating, the name
            // in the middle and 20 for the number. Their counters are reset just below.
            var awaySubstitutesGrid = new Grid();
            awaySubstitutesGrid.ColumnDefinitions.Add(
                new ColumnDefinition() { Width = new GridLength(40, GridUnitType.Absolute) });
            awaySubstitutesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            awaySubstitutesGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(20, GridUnitType.Absolute) });
            
            _Seq = 0;
            _TotalPoints = 0;
            foreach (var vData in _Return.awaylayers)
            {
                if (vData.playerStatus == "SU")
                {
                    awaySubstitutesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Absolute) });
                    awaySubstitutesGrid.Add(new Label
                    {
                        Text = " ("+vData.playerRating+")",
                        HorizontalOptions = LayoutOptions.End,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(10, 5, 0, 0),
                        TextColor = Color.FromArgb("#414a84"),
                        FontFamily = "uefaMedium",
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        FontSize = 11
                    }, 0, _Seq);
                    awaySubstitutesGrid.Add(new Label
                    {
                        Text = vData.participantName,
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        Margin = new Thickness(5, 5, 0, 0),
                        FontSize = 11,
                        TextColor = Color.FromArgb("#414a84"),
                        FontFamily = "uefaMedium",
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        Background = Color.FromArgb("#f5f5f5")
                    }, 1, _Seq);
                    awaySubstitutesGrid.Add(new Label
                    {
                        Text = vData.participantNumber,
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(0, 5, 0, 0),
                        TextColor = Color.FromArgb("#414a84"),
                        BackgroundColor = Color.FromArgb("#f5f5f5"),
                        FontFamily = "uefaMedium",
                        FontSize = 11
                    }, 2, _Seq);
                    awaySubstitutesGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Absolute) });
                    awaySubstitutesGrid.Add(new Label
                    {
                        Text = vData.country + " ("+vData.playervalue+")",
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        FontFamily = "uefaMedium",
                        LineBreakMode = LineBreakMode.NoWrap,
                        Margin = new Thickness(5, 0, 0, 0),
                        FontSize = 10
                    }, 1, _Seq + 1);
                    _Seq = _Seq + 2;
                    _TotalPoints = _TotalPoints + vData.playervaluedecimal;
                }
            }
            subright.Add(awaySubstitutesGrid);
            totalsubuseText1.Text = _TotalPoints.ToString("#,#.#")+"€";
            

            // Timeline grid with five columns: home icon (0), home text (1), minute (2, shared by
            // both sides), away text (3) and away icon (4). Half markers span all five columns
            // with grey boxes.
            var timelineGrid = new Grid();
            timelineGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(30, GridUnitType.Absolute) });
            timelineGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            timelineGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(30, GridUnitType.Absolute) });
            timelineGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            timelineGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(30, GridUnitType.Absolute) });
           
            // Reserves one 30-high row per history entry in advance. Each entry draws into at most
            // one row, because the half-marker and event conditions never overlap. Entries that
            // match no branch leave unused rows at the bottom. A null gamehistory throws here,
            // outside the inner try, and reaches the outer catch.
            foreach (var vData in _Return.gamehistory)
            {
                timelineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Absolute) });
              
            }
                // _Valores is the next free timeline row. ev2 holds the localized half label, and
                // ev1 holds the score part split from a goal description. Both are declared
                // outside the loop, so a language with no matching branch below keeps ev2 from the
                // previous marker, which starts as empty text.
                var _Valores = 0;
                var ev1 = "";
                var ev2 = "";
                // Everything in this inner try is for the timeline only. An exception here, such
                // as a goal description shorter than three characters or a null description, is
                // caught by the empty catch below. The loop stops, timelineGrid is never added to
                // stackhistory, no alert is shown, and the lineups already drawn stay.
                try
                {
                    foreach (var vData in _Return.gamehistory)
                    {


                        // An entry whose homeaway is "1 Half" is a period marker rather than a
                        // team event. It paints all five cells of its row light grey and writes
                        // the localized label in the home text column.
                        if (vData.homeaway == "1 Half")
                        {
                           if (App._AppLang =="PT"){ev2 = "1ª Parte";}
                           if (App._AppLang =="EN"){ev2 = "1 Half";}
                           if (App._AppLang =="ES"){ev2 = "1ER TIEMPO";}
                           if (App._AppLang =="FR"){ev2 = "1. MI-TEMPS";}
                           if (App._AppLang =="FR"){ev2 = "1. MI-TEMPS";}
                           if (App._AppLang =="DE"){ev2 = "1. HÄLFTE";}
                           if (App._AppLang =="IT"){ev2 = "1 TEMPO";}

                            // The five BoxViews fill every column of the row, so the marker reads
                            // as one full-width band. The label is added after them, so it is
                            // drawn on top.
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 0, _Valores);
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 1, _Valores);
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 2, _Valores);
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 3, _Valores);
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 4, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = ev2,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Gray,
                                FontSize = 14
                            }, 1, _Valores);
                            _Valores++;
                        }

                        // Draws the same full-width band as the first-half marker, for entries
                        // marked "2 Half".
                        if (vData.homeaway == "2 Half")
                        {
                            if (App._AppLang =="PT"){ev2 = "2ª Parte";}
                            if (App._AppLang =="EN"){ev2 = "2 Half";}
                            if (App._AppLang =="ES"){ev2 = "2º TIEMPO";}
                            if (App._AppLang =="FR"){ev2 = "2. MI-TEMPS";}
                            if (App._AppLang =="DE"){ev2 = "2. HÄLFTE";}
                            if (App._AppLang =="IT"){ev2 = "2 TEMPO";}

                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 0, _Valores);
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 1, _Valores);
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 2, _Valores);
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 3, _Valores);
                            timelineGrid.Add(new BoxView()
                            {
                                HorizontalOptions = LayoutOptions.Start,
                                Margin = new Thickness(0, 0, 0, 0),
                                Color = Color.FromArgb("#F5F5F5")
                            }, 4, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = ev2,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Gray,
                                FontSize = 14
                            }, 1, _Valores);
                            _Valores++;
                        }

                        // Reformats goal text before it is drawn. First every "Goal" substring is
                        // removed, then every space. The first three characters are taken as the
                        // score, and the rest follows after one space. Example: "Goal 2 - 1 No 9"
                        // becomes " 2 - 1 No 9", then "2-1No9", then "2-1 No9". The result is
                        // written back into vData.description.
                        if (vData.action == "Goal")
                        {
                            vData.description = vData.description.Replace("Goal", "");
                            vData.description = vData.description.Replace(" ", "");
                            // ev1 holds only this goal's score text; each goal entry overwrites
                            // it, and nothing else reads it.
                            ev1 = vData.description.Substring(0, 3);
                            vData.description = vData.description.Remove(0, 3);
                            vData.description = ev1 + " " + vData.description;
                        }
                        // Home events go on the left: icon in column 0, text in column 1 and the
                        // minute in green in the centre column 2. The away branch mirrors this,
                        // with text in column 3 and icon in column 4. Each drawn event takes the
                        // next row.
                        if (vData.homeaway == "Home" && vData.action == "Goal")
                        {
                            timelineGrid.Add(new Image()
                            {
                                WidthRequest = 25,
                                HeightRequest = 25,
                                Margin = new Thickness(0, 0, 0, 0),
                                Source = "futgoal.png",
                                ZIndex=991
                            }, 0, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.description,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                FontSize = 10
                            }, 1, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.minute,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Green,
                                FontSize = 12
                            }, 2, _Valores);
                            _Valores++;
                        }

                        if (vData.homeaway == "Away" && vData.action == "Goal")
                        {
                            timelineGrid.Add(new Image()
                            {
                                WidthRequest = 25,
                                HeightRequest = 25,
                                Margin = new Thickness(0, 0, 0, 0),
                                Source = "futgoal.png",
                                ZIndex=991
                            }, 4, _Valores);

                            timelineGrid.Add(new Label
                            {
                                Text = vData.description,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                FontSize = 10
                            }, 3, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.minute,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Green,
                                FontSize = 12
                            }, 2, _Valores);
                            _Valores++;
                        }

                        // Removes every "Yellow Card" substring from the description, so only the
                        // remaining text is shown next to the card icon; any leading space left
                        // behind is kept.
                        if (vData.action == "Yellow Card")
                        {
                            vData.description = vData.description.Replace("Yellow Card", "");
                        }

                        // Left-side yellow card row, using the same cell positions as a home goal
                        // but with the yellow card image.
                        if (vData.homeaway == "Home" && vData.action == "Yellow Card")
                        {

                            timelineGrid.Add(new Image()
                            {
                                WidthRequest = 25,
                                HeightRequest = 25,
                                Margin = new Thickness(0, 0, 0, 0),
                                Source = "cartaoamarelo.png",
                                ZIndex=991
                            }, 0, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.description,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                FontSize = 10
                            }, 1, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.minute,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Green,
                                FontSize = 12
                            }, 2, _Valores);
                            _Valores++;
                        }

                        if (vData.homeaway == "Away" && vData.action == "Yellow Card")
                        {

                            timelineGrid.Add(new Image()
                            {
                                WidthRequest = 25,
                                HeightRequest = 25,
                                Margin = new Thickness(0, 0, 0, 0),
                                Source = "cartaoamarelo.png",
                                ZIndex=991
                            }, 4, _Valores);

                            timelineGrid.Add(new Label
                            {
                                Text = vData.description,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                FontSize = 10
                            }, 3, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.minute,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Green,
                                FontSize = 12
                            }, 2, _Valores);
                            _Valores++;
                        }

                        // Red cards follow the same strip-then-draw pattern as yellow cards, using
                        // the red card image and the same column positions for each side.
                        if (vData.action == "Red Card")
                        {
                            vData.description = vData.description.Replace("Red Card", "");
                        }


                        if (vData.homeaway == "Home" && vData.action == "Red Card")
                        {

                            timelineGrid.Add(new Image()
                            {
                                WidthRequest = 25,
                                HeightRequest = 25,
                                Margin = new Thickness(0, 0, 0, 0),
                                Source = "cartaovermelho.png",
                                ZIndex=991
                            }, 0, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.description,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                FontSize = 10
                            }, 1, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.minute,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                FontFamily = "uefaMedium",
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Green,
                                FontSize = 12
                            }, 2, _Valores);
                            _Valores++;
                        }

                        if (vData.homeaway == "Away" && vData.action == "Red Card")
                        {

                            timelineGrid.Add(new Image()
                            {
                                WidthRequest = 25,
                                HeightRequest = 25,
                                Margin = new Thickness(0, 0, 0, 0),
                                Source = "cartaovermelho.png",
                                ZIndex=991
                            }, 4, _Valores);

                            timelineGrid.Add(new Label
                            {
                                Text = vData.description,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                FontFamily = "uefaMedium",
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                FontSize = 10
                            }, 3, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.minute,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Green,
                                FontSize = 12
                            }, 2, _Valores);
                            _Valores++;
                        }

                        // Only the exact text "Substitution - In" is removed, so the shown
                        // description is whatever surrounds it. A description worded any other way
                        // is shown unchanged.
                        if (vData.action == "Substitution")
                        {
                            vData.description = vData.description.Replace("Substitution - In", "");
                        }


                        if (vData.homeaway == "Home" && vData.action == "Substitution")
                        {

                            timelineGrid.Add(new Image()
                            {
                                WidthRequest = 25,
                                HeightRequest = 25,
                                Margin = new Thickness(0, 0, 0, 0),
                                Source = "substitui.png",
                                ZIndex=991
                            }, 0, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.description,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                FontSize = 10
                            }, 1, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.minute,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Green,
                                FontSize = 12
                            }, 2, _Valores);
                            _Valores++;
                        }

                        if (vData.homeaway == "Away" && vData.action == "Substitution")
                        {

                            timelineGrid.Add(new Image()
                            {
                                WidthRequest = 25,
                                HeightRequest = 25,
                                Margin = new Thickness(0, 0, 0, 0),
                                Source = "substitui.png",
                                ZIndex=991
                            }, 4, _Valores);

                            timelineGrid.Add(new Label
                            {
                                Text = vData.description,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                FontSize = 10
                            }, 3, _Valores);
                            timelineGrid.Add(new Label
                            {
                                Text = vData.minute,
                                HorizontalOptions = LayoutOptions.Start,
                                FontAttributes = FontAttributes.Bold,
                                LineBreakMode = LineBreakMode.NoWrap,
                                Margin = new Thickness(5, 5, 0, 0),
                                TextColor = Colors.Green,
                                FontSize = 12
                            }, 2, _Valores);
                            _Valores++;
                        }

                    }

                    // The grid is attached only after the whole history has been drawn. A failure
                    // part way through therefore leaves stackhistory without this grid, not with a
                    // partial one.
                    stackhistory.Add(timelineGrid);

                }
            catch (System.Exception) { }
      
        }
        catch (System.Exception ex)
        {
            // Reached by any failure outside the timeline block: the request, the parsing, the
            // header fill, or the formation and list drawing. The message shown is ex.ToString(),
            // the full exception text with its stack trace. Only the spinner is reset here, so
            // sections hidden at the start stay hidden if the failure came before they were
            // restored.
            _Return.cErro = true;
            _Return.cerrodesc = ex.ToString();     
            ActivityIndicator2.IsVisible = false;
            ActivityIndicator2.IsRunning = false;
            await DisplayAlert("Alert", _Return.cerrodesc, "OK");
        }
 
    }
    /// <summary>
    /// Returns to the previous page by popping this one off the navigation stack.
    /// </summary>
    private async void ImageButton_Clicked(object sender, EventArgs e)
    {
        await Navigation.PopAsync();
    }

    /// <summary>
    /// Highlights btngame, unhighlights both half buttons and reloads statistics with part 0. The
    /// three part handlers differ only in which button they highlight and which part number they
    /// pass: 0, 1 or 2.
    /// </summary>
    void Button_Clicked_2(System.Object sender, System.EventArgs e)
    {
    btngame.Background = App._ColorBtnSel;
    btngame.TextColor = App._ColorBtnSelText;
    btnparte1.Background = App._ColorBtnUnSel;
    btnparte1.TextColor = App._ColorBtnUnSelText;
    btnparte2.Background = App._ColorBtnUnSel;
    btnparte2.TextColor = App._ColorBtnUnSelText;

        DoLoadData(0); // Carrega os dados
    }
    /// <summary>
    /// Highlights btnparte1, unhighlights the other two part buttons and loads statistics for part
    /// 1.
    /// </summary>
    void Button_Clicked_1(System.Object sender, System.EventArgs e)
    {
    btngame.Background = App._ColorBtnUnSel;
    btngame.TextColor = App._ColorBtnUnSelText;
    btnparte1.Background = App._ColorBtnSel;
    btnparte1.TextColor = App._ColorBtnSelText;
    btnparte2.Background = App._ColorBtnUnSel;
    btnparte2.TextColor = App._ColorBtnUnSelText;
        
        DoLoadData(1); // Carrega os dados
    }
    /// <summary>
    /// Highlights btnparte2, unhighlights the other two part buttons and loads statistics for part
    /// 2.
    /// </summary>
    void Button_Clicked_3(System.Object sender, System.EventArgs e)
    {
    btngame.Background = App._ColorBtnUnSel;
    btngame.TextColor = App._ColorBtnUnSelText;
    btnparte1.Background = App._ColorBtnUnSel;
    btnparte1.TextColor = App._ColorBtnUnSelText;
    btnparte2.Background = App._ColorBtnSel;
    btnparte2.TextColor = App._ColorBtnSelText;
        DoLoadData(2); // Carrega os dados
    }

    /// <summary>
    /// Switches to the statistics view. It hides the pitch, the starter, substitute, formation and
    /// total sections and the timeline, then shows stackestatisticas. It highlights btnstat and
    /// unhighlights btnplayers. It also resets the part buttons to btngame and loads part 0, so the
    /// figures match that highlight.
    /// </summary>
    void btnplayers_Clicked(System.Object sender, System.EventArgs e)
    {
    btngame.Background = App._ColorBtnSel;
    btngame.TextColor = App._ColorBtnSelText;
        btnparte1.Background = App._ColorBtnUnSel;
        btnparte1.TextColor = App._ColorBtnUnSelText;
        btnparte2.Background = App._ColorBtnUnSel;
        btnparte2.TextColor = App._ColorBtnUnSelText;
        // Visibility is set control by control. A new section added to the page has to be added to
        // this list and to the matching lists in the other view handlers, or it will stay visible
        // across views.
        stackhistory.IsVisible = false;
        defensehome.IsVisible = false;
        defensehome2.IsVisible = false;
        CirculoMeioCampo.IsVisible =false;
        _Players.IsVisible =false;
        initialplayers.IsVisible = false;
        subplayers.IsVisible =false;
        taticas.IsVisible =false;
        totais1.IsVisible =false;
        subplayerstext.IsVisible =false;
        totais.IsVisible =false;
        stackestatisticas.IsVisible = true;
        btnplayers.Background = App._ColorBtnUnSel;
        btnplayers.TextColor = App._ColorBtnUnSelText;
        btnstat.Background = App._ColorBtnSel;
        btnstat.TextColor = App._ColorBtnSelText;
        DoLoadData(0); // Carrega os dados
    }
    /// <summary>
    /// Switches back to the lineup view. It hides the timeline and statistics, shows every lineup
    /// section, and highlights btnplayers while unhighlighting btnstat and btnsumary. It draws
    /// nothing, since GetGameStats built the lineup content once.
    /// </summary>
    void btnplayers_Clicked_1(System.Object sender, System.EventArgs e)
    {
        
        stackhistory.IsVisible = false;
        stackestatisticas.IsVisible = false;
        defensehome.IsVisible = true;
        defensehome2.IsVisible = true;
        CirculoMeioCampo.IsVisible =true;
        _Players.IsVisible =true;
        initialplayers.IsVisible = true;
        subplayers.IsVisible =true;
        taticas.IsVisible =true;
        totais1.IsVisible =true;
        subplayerstext.IsVisible =true;
        totais.IsVisible =true;
        
        btnplayers.Background = App._ColorBtnSel;
        btnplayers.TextColor = App._ColorBtnSelText;
        btnstat.Background = App._ColorBtnUnSel;
        btnstat.TextColor = App._ColorBtnUnSelText;
        btnsumary.TextColor = App._ColorBtnUnSelText;
        btnsumary.Background = App._ColorBtnUnSel;
    }
    
    /// <summary>
    /// Fetches statistics for one part of the game using the id kept in _LocalGameId and writes the
    /// sixteen home and away figures into their labels as text. Each tap starts its own request and
    /// nothing cancels an earlier one, so the labels end up showing whichever response finishes
    /// last.
    /// </summary>
    private async void DoLoadData(int _Parte) // Carrega os dados
    {
        try
        {

            // ActivityIndicator3 is the spinner for this load. The finally block stops it on every
            // path, including the early return for a null result and any exception.
            ActivityIndicator3.IsRunning = true;
            using (HttpClient client = new HttpClient())
            {
                var _AskIdGame = UtilsAPI.apilocal + "/api/Content/GetGameData?_IdGame="+_LocalGameId.ToString()+"&_Parte="+_Parte+"&_Credencials=YOUR_API_CREDENTIAL";  
                string json = await client.GetStringAsync(_AskIdGame);
                // NullValueHandling.Ignore skips null JSON values, so those properties keep their
                // default values instead of being set to null. A body that is the JSON literal
                // null still yields null and is handled next.
                var _ReturnCall = JsonConvert.DeserializeObject<cEntityGameStatistics>(json,new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });
                // A null result shows an alert and returns without touching the labels, so they
                // keep whatever they held before.
                if (_ReturnCall == null)
                {
                    await DisplayAlert("No Data do Display, Please try later", "", "OK");
                    return;
                }

                ActivityIndicator2.IsRunning = false;
                // Values are copied as received strings; nothing here parses or checks them, so
                // the server's formatting appears unchanged.
                casaposse.Text = _ReturnCall._CasaPosseGeral;
                foraposse.Text = _ReturnCall._ForaPosseGeral;
                CasaTotAtaque.Text = _ReturnCall._CasaAtaquesGeral;
                ForaTotAtaque.Text = _ReturnCall._ForaAtaquesGeral;
                CasaAtaquePer.Text = _ReturnCall._CasaAtaquesPerigososGeral;
                ForaAtaquePer.Text = _ReturnCall._ForaAtaquesPerigososGeral;
                CasaRemates.Text = _ReturnCall._CasaRemateencuadradoGeral;
                ForaRemates.Text = _ReturnCall._ForaRemateencuadradoGeral;
                CasaTGolo.Text = _ReturnCall._CasaTentativaDeGoloGeral;
                ForaTGolo.Text = _ReturnCall._ForaTentativaDeGoloGeral;
                Casadefesas.Text = _ReturnCall._CasaDefesasGeral;
                Foradefesas.Text = _ReturnCall._ForaDefesasGeral;
                Casaamarelos.Text = _ReturnCall._CartaoAmareloCasaGeral;
                Foraamarelos.Text = _ReturnCall._CartaoAmareloForaGeral;
                Casavermelhos.Text = _ReturnCall._CartaoVermelhoCasaGeral;
                Foravermelhos.Text = _ReturnCall._CartaoVermelhoForaGeral;

            }

        }
        catch (System.Exception ex)
        {
            // Any failure, including network errors, non-success status codes and malformed JSON,
            // shows the full exception text in an alert; the labels keep their previous values.
            string _Err = ex.ToString();
            await DisplayAlert("Alert", _Err, "OK");
        }
        finally
        {
            ActivityIndicator3.IsRunning = false;
        }
                 
    }
    /// <summary>
    /// Switches to the summary view. It hides the statistics and every lineup section, then shows
    /// stackhistory with the timeline built by GetGameStats. It highlights btnsumary while
    /// unhighlighting btnplayers and btnstat, and leaves the part buttons with whatever highlight
    /// they had.
    /// </summary>
    void btnsumary_Clicked(System.Object sender, System.EventArgs e)
    {
        stackestatisticas.IsVisible = false;
        defensehome.IsVisible = false;
        defensehome2.IsVisible = false;
        CirculoMeioCampo.IsVisible =false;
        _Players.IsVisible =false;
        initialplayers.IsVisible = false;
        subplayers.IsVisible =false;
        taticas.IsVisible =false;
        totais1.IsVisible =false;
        subplayerstext.IsVisible =false;
        totais.IsVisible =false;
        btnplayers.Background = App._ColorBtnUnSel;
        btnplayers.TextColor = App._ColorBtnUnSelText;
        btnstat.Background = App._ColorBtnUnSel;
        btnstat.TextColor = App._ColorBtnUnSelText;
        btnsumary.TextColor = App._ColorBtnSelText;
        btnsumary.Background = App._ColorBtnSel;
        stackhistory.IsVisible = true;
        
    }
}
