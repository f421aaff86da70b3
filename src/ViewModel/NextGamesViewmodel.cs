/*
 * Builds the state for a screen of upcoming football fixtures: a menu of labeled banners, a
 * localized header, and a paged list of games fetched as JSON over HTTP and prepared for display.
 * Loads are started through the IsRefreshing property. RaisePropertyChanged calls GetNextGames
 * when IsRefreshing becomes true and a PropertyChanged handler is attached, and both Doconfig (run
 * from the constructor) and NextLoad start a load by setting it. GetNextGames uses the language
 * code in App._AppLang, which Doconfig sets from a stored row or from the device culture, to
 * choose every visible text. It uses _LoadNext, _LastGameId and _IsLastRecord to decide whether to
 * replace the list or append the next page, and _IsRunning stops a second load from overlapping a
 * running one. changestatus separately toggles an expand state on the fixture held in
 * _IsBoxVisible.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using Microsoft.Maui.Controls;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net.Mail;
using CommunityToolkit.Mvvm.Input;
using TornMentEdition.Entities;
using System.Resources;

using TornMentEdition.Resources.Strings;
using Newtonsoft.Json.Converters;
using CommunityToolkit.Mvvm.ComponentModel;
using TornMentEdition.Classes;
using Microsoft.Maui.Graphics;
using TornMentEdition.Models;
using static TornMentEdition.Entities.cEntityGames;
using Fixture = TornMentEdition.Entities.cEntityGames.Fixture;
using cjogosdia = TornMentEdition.Entities.cEntityGames.cjogosdia;
using TornMentEdition.Helpers;


namespace TornMentEdition.ViewModel
{
    [ObservableObject]
    partial class NextGamesViewmodel 
    {
        //#################################################### INITS
        public ObservableCollection<Fixture> _ListGames { get; set; } = new ObservableCollection<Fixture>();
        /// <summary>
        /// Menu entries that GetNextGames clears and refills with 17 banners in a fixed order on
        /// each load that passes its guard, so the texts match the language in App._AppLang at the
        /// time of the last load.
        /// </summary>
        public ObservableCollection<cEntityBanner> bannerList { get; set; } = new ObservableCollection<cEntityBanner>();

        /// <summary>
        /// Backing field of _IsRunning: true from the moment a load passes the guard in
        /// GetNextGames until that load's finally block.
        /// </summary>
        private bool _isrunning;
        /// <summary>
        /// Backing field of IsRefreshing. Writing this field directly would bypass
        /// RaisePropertyChanged, so it would neither notify nor start a load.
        /// </summary>
        private bool isrefreshing;
        /// <summary>
        /// Set true by the constructor and cleared in the finally block at the end of every load,
        /// whatever its result.
        /// </summary>
        private bool _isfirstrun;
        /// <summary>
        /// Holds a Fixture, not a flag. changestatus toggles this fixture's box and then sets it
        /// back to null.
        /// </summary>
        private cEntityGames.Fixture _isboxvisible;
        private bool _isboxmainvisible;
        /// <summary>
        /// Starts at 0.1 in the constructor and becomes 1 when a load ends.
        /// </summary>
        private double _opacity;
        private string _linkads;
        private string _headertext;
        /// <summary>
        /// Page number sent to the API as _Lastrecord. It is 0 for the first page and rises by one
        /// after each fully processed page. It goes back to 0 when a short page marks the end, or
        /// when NextLoad is called after the end was reached.
        /// </summary>
        public Int32 _LastGameId = 0;
        /// <summary>
        /// True only while a load started by NextLoad is pending or running. It tells GetNextGames
        /// to append rows instead of clearing them, and the finally block sets it back to false.
        /// </summary>
        public Boolean _LoadNext = false;
        /// <summary>
        /// Set once a page returns fewer than 10 fixtures. While it is true, NextLoad requests
        /// nothing, and only a load with _LoadNext false clears it.
        /// </summary>
        public Boolean _IsLastRecord = false;


        public ICommand LoadCommand { get; private set; }



        /// <summary>
        /// Sets the initial visual state, then calls Doconfig. Doconfig is async void, so the
        /// constructor does not wait for the language lookup or the first load.
        /// </summary>
        public NextGamesViewmodel()
        {
            _Opacity = 0.1;
            _IsBoxMainVisible = true;
            _IsFirstRun = true;


            LoadCommand = new Command(LetsGo);
            // Doconfig starts the first load by setting IsRefreshing. That reaches GetNextGames
            // only if a PropertyChanged handler is already attached by then.
            Doconfig();
        }

        //##################################################  Public Var

        public Boolean _IsRunning { get { return _isrunning; } set { _isrunning = value; RaisePropertyChanged("_IsRunning"); } }
        /// <summary>
        /// Setting this to true starts GetNextGames through RaisePropertyChanged. Setting it to
        /// false only raises the change notification.
        /// </summary>
        public Boolean IsRefreshing { get { return isrefreshing; } set { isrefreshing = value; RaisePropertyChanged("IsRefreshing"); } }
        public Boolean _IsFirstRun { get { return _isfirstrun; } set { _isfirstrun = value; RaisePropertyChanged("_IsFirstRun"); } }
        public cEntityGames.Fixture _IsBoxVisible { get { return _isboxvisible; } set { _isboxvisible = value; RaisePropertyChanged("_IsBoxVisible"); } }
        public Boolean _IsBoxMainVisible { get { return _isboxmainvisible; } set { _isboxmainvisible = value; RaisePropertyChanged("_IsBoxMainVisible"); } }
        public double _Opacity { get { return _opacity; } set { _opacity = value; RaisePropertyChanged("_Opacity"); } }
        /// <summary>
        /// Plain auto property: unlike the properties around it, assigning it raises no change
        /// notification.
        /// </summary>
        public string MainLogo { get; set; }
        public string _LinkAds { get { return _linkads; } set { _linkads = value; RaisePropertyChanged("_LinkAds"); } }
        public string _HeaderText { get { return _headertext; } set { _headertext = value; RaisePropertyChanged("_HeaderText"); } }

        //########################################### LAZY COMMAND

        [RelayCommand]
        public void NextLoad()
        {
            // Asks for the next page. Once the end of the data has been reached, it only rewinds
            // the page counter. Trace: after a full first page _LastGameId is 1, so this call
            // requests page 1.
            if (_IsLastRecord == true)
            {
                _LastGameId = 0;
                return;
            }
            // _LoadNext must be set before IsRefreshing. The setter runs GetNextGames at once, and
            // GetNextGames reads _LoadNext before its first await to decide whether to clear the
            // list.
            _LoadNext = true;
            IsRefreshing = true;
        }

        //######################### BOX EVENTS

        [RelayCommand]
        public void changestatus()
        {
            // Toggles the detail box of the fixture in _IsBoxVisible and changes its arrow image
            // name and button color to match. With nothing assigned, the call does nothing.
            if(_IsBoxVisible != null)
            {
                if (_IsBoxVisible.BoxisVisible == false)
                {
                    // Expanding sets "setacima" and App._ColorLineTwo. Collapsing restores
                    // "setabaixo" and App._ColorLineTree, the values GetNextGames gives each
                    // fixture when it is loaded.
                    _IsBoxVisible.BoxisVisible = true;
                    _IsBoxVisible.Imagebutao = "setacima";
                    _IsBoxVisible.Corbutao = App._ColorLineTwo;
                }
                else
                {
                    _IsBoxVisible.BoxisVisible = false;
                    _IsBoxVisible.Imagebutao = "setabaixo";
                    _IsBoxVisible.Corbutao = App._ColorLineTree;
                }
                // After this, a second call changes nothing until a fixture is assigned again. The
                // assignment also raises its change notification.
                _IsBoxVisible = null;
            }
        }


        //########################################## ACTIONS

            private void LetsGo()
        {

        }



        /// <summary>
        /// Picks the app language and starts the first load. If the stored language table has rows,
        /// the first row's LangId sets App._AppLang (upper-cased) and AppResources.Culture.
        /// Otherwise the device's two-letter language is used and saved as a new row, so the next
        /// start takes the first branch. An exception thrown before IsRefreshing is set lands in
        /// the empty catch, and no load starts from this path.
        /// </summary>
        private async void Doconfig()
        {
            try
            {
                TodoItemDatabase _Favorites = new TodoItemDatabase();

                // GetItemsAsync returns a Task, and Task.Run unwraps it, so the await yields the
                // list itself.
                List<EntityLanguageTable> _ListItens = await Task.Run(() =>
                {
                    return _Favorites.GetItemsAsync();
                });

                string _Mycultue;

                // Only the first row is read. Any further rows have no effect.
                if (_ListItens.Count > 0)
                {
                    // Only App._AppLang is upper-cased. For example, a stored "pt" gives "PT"
                    // there, while the resource culture is built from "pt".
                    var _Culture = _ListItens[0].LangId;
                    App._AppLang = _Culture.ToUpper();
                    AppResources.Culture = new System.Globalization.CultureInfo(_Culture);
                    // Setting IsRefreshing is what starts GetNextGames. The return skips the lines
                    // after the if/else, which only the else branch reaches.
                    IsRefreshing = true;
                    return;
                }
                else
                {

                    // Two-letter ISO code of the device culture, for example "pt" on a Portuguese
                    // device, which becomes "PT" in App._AppLang.
                    _Mycultue = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                    App._AppLang = _Mycultue.ToUpper();
                    AppResources.Culture = new System.Globalization.CultureInfo(_Mycultue);

                    var _NewRec = new EntityLanguageTable();
                    _NewRec.LangId = _Mycultue;
                    await Task.Run(() =>
                    {
                        return _Favorites.SaveItemAsync(_NewRec);
                    });
                }
                // Repeats the assignment from the else branch, the only branch that reaches it.
                App._AppLang = _Mycultue.ToUpper();
                IsRefreshing = true;
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Raises PropertyChanged for the named property. When the property is IsRefreshing and it
        /// is now true, it then calls GetNextGames. While no handler is attached, neither the event
        /// nor the load happens. GetNextGames is async void, so this returns once that method
        /// reaches its first await.
        /// </summary>
        protected void RaisePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                if (propertyName == "IsRefreshing")
                {
                    // The property is read back, so the load starts only when the stored value is
                    // true. The finally block of GetNextGames sets it to false, which passes
                    // through here without starting anything.
                    if (IsRefreshing == true)
                    {
                        // GetNextGames guards itself with _IsRunning, so setting IsRefreshing to
                        // true again during a load does not send a second request.
                        GetNextGames();
                    }
                }
            }
        }


        //##############################################  CALL GAMES ####################

        public async void GetNextGames()
        {
            // Loads one page of fixtures. It checks for an overlapping load, sets the culture,
            // picks the round label, rebuilds banners and header, clears or keeps the list,
            // requests the page, then localizes, colors and appends each fixture. Apart from a
            // page flagged with HasError, each failure adds one error row to _ListGames.
            if (_IsRunning)
            {
                return;
            }

            // The flag is raised before the first await, so a call made while the request is in
            // flight returns at the check above.
            if (_IsRunning == false)
            {
                _IsRunning = true;
            }

            // pt-BR becomes the thread culture, so DateTime.Parse below reads ambiguous numeric
            // dates day first. The setting stays in effect after this method.
            CultureInfo provider = new CultureInfo("pt-BR");

            System.Threading.Thread.CurrentThread.CurrentCulture = provider;


            // Sent to the API as dd-MM-yyyy. The hyphens are literal, so the separator does not
            // depend on the culture.
            string _Today = DateTime.Now.ToString("dd-MM-yyyy");
            string _OneLeagueId = App._AppLiga;
            Int32 _UtcTime = App._utctime;
            // Round label prefix per language. It stays null for any code not listed, and the
            // round text then begins with a space, for example " 5".
            string _Jornada = null;


            if (App._AppLang == "PT")
            {
                _Jornada = "Jornada ";
            }
            if (App._AppLang == "ES")
            {
                _Jornada = "Jornada ";
            }
            if (App._AppLang == "BR")
            {
                _Jornada = "Rodada ";
            }
            if (App._AppLang == "EN")
            {
                _Jornada = "Round ";
            }
            if (App._AppLang == "FR")
            {
                _Jornada = "JOURNÉE";
            }
            if (App._AppLang == "DE")
            {
                _Jornada = "SPIELTAG";
            }
            if (App._AppLang == "IT")
            {
                _Jornada = "Giornata ";
            }
            if (App._AppLang == "TR")
            {
                _Jornada = "Maç Günü";
            }

            //----------- banners
            bannerList.Clear();

            // Banners get English text by default, with a PT override on the same line, and the
            // per-language blocks below overwrite 14 of them. Banners 6, 16 and 17 are not in
            // those blocks, so outside PT they keep "More".
            string _applang = App._AppLang; //My principal app culture in application

            // Add News
            cEntityBanner _newbanner1 = new cEntityBanner(); _newbanner1.cId = 4; _newbanner1.cImage = "noticias.png"; _newbanner1.cText = "News"; if (_applang == "PT") { _newbanner1.cText = "Noticias"; }
            // Add standings
            cEntityBanner _newbanner2 = new cEntityBanner(); _newbanner2.cId = 2; _newbanner2.cImage = "tabelared.png"; _newbanner2.cText = "Standings"; if (_applang == "PT") { _newbanner2.cText = "Classificação"; }
            // Add Other League
            cEntityBanner _newbanner3 = new cEntityBanner(); _newbanner3.cId = 35; _newbanner3.cImage = "mundogray.png"; _newbanner3.cText = "Other Leagues"; if (_applang == "PT") { _newbanner3.cText = "Outras Ligas"; }
            // Add top Scorers
            cEntityBanner _newbanner4 = new cEntityBanner(); _newbanner4.cId = 3; _newbanner4.cImage = "topscorer.png"; _newbanner4.cText = "Top Scorers"; if (_applang == "PT") { _newbanner4.cText = "Melhores Marcadores"; }
            // Add Teams
            cEntityBanner _newbanner5 = new cEntityBanner(); _newbanner5.cId = 99; _newbanner5.cImage = "equipasbranco.png"; _newbanner5.cText = "Teams"; if (_applang == "PT") { _newbanner5.cText = "Equipas"; }
            // Add More
            cEntityBanner _newbanner6 = new cEntityBanner(); _newbanner6.cId = 98; _newbanner6.cImage = "dotred.png"; _newbanner6.cText = "More"; if (_applang == "PT") { _newbanner6.cText = "Mais"; }
            // Add Best Players
            cEntityBanner _newbanner7 = new cEntityBanner(); _newbanner7.cId = 5; _newbanner7.cImage = "bestplayer.png"; _newbanner7.cText = "Best Players"; if (_applang == "PT") { _newbanner7.cText = "Melhores Jogadores"; }
            // Add Schedule
            cEntityBanner _newbanner8 = new cEntityBanner(); _newbanner8.cId = 25; _newbanner8.cImage = "calendariobranco.png"; _newbanner8.cText = "Schedule"; if (_applang == "PT") { _newbanner8.cText = "Calendario"; }
            // Add Database Players
            cEntityBanner _newbanner9 = new cEntityBanner(); _newbanner9.cId = 10; _newbanner9.cImage = "playerred.png"; _newbanner9.cText = "Players Database"; if (_applang == "PT") { _newbanner9.cText = "Base Dados"; }
            // Add Rate App
            cEntityBanner _newbanner10 = new cEntityBanner(); _newbanner10.cId = 97; _newbanner10.cImage = "googleplay.png"; _newbanner10.cText = "Rate App"; if (_applang == "PT") { _newbanner10.cText = "Avaliar App"; }
            // Add Settings
            cEntityBanner _newbanner11 = new cEntityBanner(); _newbanner11.cId = 95; _newbanner11.cImage = "iconsettings.png"; _newbanner11.cText = "Settings"; if (_applang == "PT") { _newbanner11.cText = "Configuração"; }
            // Add Golo World
            cEntityBanner _newbanner12 = new cEntityBanner(); _newbanner12.cId = 30; _newbanner12.cImage = "golo.png"; _newbanner12.cText = "World Gols"; if (_applang == "PT") { _newbanner12.cText = "Mundo Golos"; }
            // Add Scorers World
            cEntityBanner _newbanner13 = new cEntityBanner(); _newbanner13.cId = 51; _newbanner13.cImage = "topscorer.png"; _newbanner13.cText = "World Scorers"; if (_applang == "PT") { _newbanner13.cText = "Mundo Marcadores"; }
            // Add Predictions
            cEntityBanner _newbanner14 = new cEntityBanner(); _newbanner14.cId = 52; _newbanner14.cImage = "predictionsb.png"; _newbanner14.cText = "Predictions"; if (_applang == "PT") { _newbanner14.cText = "Previsões"; }
            // Add All Apps
            cEntityBanner _newbanner15 = new cEntityBanner(); _newbanner15.cId = 55; _newbanner15.cImage = "allappgray.png"; _newbanner15.cText = "All Apps"; if (_applang == "PT") { _newbanner15.cText = "Todas as Apps"; }



            // Add ES
            if (App._AppLang == "ES")
            {
                _newbanner1.cText = "Noticias";
                _newbanner14.cText = "Predicciones";
                _newbanner8.cText = "Calendario";
                _newbanner2.cText = "Clasificación";
                _newbanner5.cText = "Equipos";
                _newbanner4.cText = "Mejores goleadores";
                _newbanner7.cText = "Classification Jugadores";
                _newbanner9.cText = "Base de datos de jugadores";
                _newbanner12.cText = "Mundo Ultimos Goles";
                _newbanner13.cText = "Mundo goleadores";
                _newbanner3.cText = "Mundo Ligas";
                _newbanner15.cText = "Todas Apps";
                _newbanner10.cText = "Califique App";
                _newbanner11.cText = "Configuration";
            }
            //Add BR

            if (App._AppLang == "BR")
            {
                _newbanner1.cText = "Noticias";
                _newbanner14.cText = "Prógnosticos";
                _newbanner8.cText = "Rodadas";
                _newbanner2.cText = "Tabela";
                _newbanner5.cText = "Times";
                _newbanner4.cText = "Artilharia";
                _newbanner7.cText = "Classificação Jogadores";
                _newbanner9.cText = "Banco dados jogadores";
                _newbanner12.cText = "Mundo Golos";
                _newbanner13.cText = "Mundo Artilharia";
                _newbanner3.cText = "Mundo Ligas";
                _newbanner15.cText = "Todas Apps";
                _newbanner10.cText = "Avalie esta APP";
                _newbanner11.cText = "Configuração";
            }
            //Add FR

            if (App._AppLang == "FR")
            {
                _newbanner1.cText = "Nouvelles";
                _newbanner14.cText = "Pronostics";
                _newbanner8.cText = "Calendrier";
                _newbanner2.cText = "Classements";
                _newbanner5.cText = "Équipes";
                _newbanner4.cText = "Top Buteurs";
                _newbanner7.cText = "Meilleurs joueurs";
                _newbanner9.cText = "Base données joueurs";
                _newbanner12.cText = "Mundo Golos";
                _newbanner13.cText = "Top Buteurs Mondiaux";
                _newbanner3.cText = "Ligues Mondiales";
                _newbanner15.cText = "Toutes nos APPS";
                _newbanner10.cText = "Evaluer App";
                _newbanner11.cText = "Configuration";
            }
            //Add DE
            if (App._AppLang == "DE")
            {
                _newbanner1.cText = "Nachrichten";      // Texto da noticia
                _newbanner14.cText = "Prognosen";       // Prognosen
                _newbanner8.cText = "Spieltage";        // Texto do tab dos jogos
                _newbanner2.cText = "Tabelle";          // Tabela Classificao
                _newbanner5.cText = "Mannschaften";     // Equipas
                _newbanner4.cText = "Torschützenliste"; // Melhores Marcadores
                _newbanner7.cText = "Beste Spieler";    // Best Players
                _newbanner9.cText = "Spielerdatenbank"; // Spielerdatenbank
                _newbanner12.cText = "Welt-Tore";       // Mundo Golos
                _newbanner13.cText = "Weltbeste Torschützen"; // Mundo Artilharia
                _newbanner3.cText = "Weltligen";        //Mundo Ligas
                _newbanner15.cText = "Alle Apps";        // Todas Apps
                _newbanner10.cText = "Bewertungs-App";   // Evaluar App
                _newbanner11.cText = "Einstellungen";   //Configuração
            }
            //Add IT
            if (App._AppLang == "IT")
            {
                _newbanner1.cText = "Notizie";
                _newbanner14.cText = "Pronostici";          //Prognose
                _newbanner8.cText = "Calendario";           // Kalander
                _newbanner2.cText = "Classifiche";          // Tabella Classifica
                _newbanner5.cText = "Squadre";              // Equipes
                _newbanner4.cText = "Marcatori";            // Artilharia
                _newbanner7.cText = "Migliori Giocatori";   // Best Players
                _newbanner9.cText = "Banca Dati dei Giocatori"; // Banco Dati dei Giocatori
                _newbanner12.cText = "Gol Mondiali";        // Mundo Gol
                _newbanner13.cText = "Migliori Marcatori Mondiali"; // Mondo Marcador
                _newbanner3.cText = "Leghe Mondiali";       // Mondo Ligas
                _newbanner15.cText = "Tutte le app";        // Todas Apps
                _newbanner10.cText = "App di Valutazione";   // Valuta questa app
                _newbanner11.cText = "Impostazioni";        // Coniguração
            }
            //Add TR
            if (App._AppLang == "TR")
            {
                _newbanner1.cText = "Haberler";
                _newbanner14.cText = "Tahminler";           // Tahmin 
                _newbanner8.cText = "Fikstür";              // Fikstür
                _newbanner2.cText = "Puan durumu";          // Puan durumu
                _newbanner5.cText = "Takımlar";             // Takimlar
                _newbanner4.cText = "Gol Kralları";         // Gol Krallari
                _newbanner7.cText = "En İyi Oyuncular";     // En iyi Oyuncular
                _newbanner9.cText = "Oyuncular Veritabanı"; // Oyuncular Veri Tabanı
                _newbanner12.cText = "Dünya Gol";           // Dünyanin En iyi Gol
                _newbanner13.cText = "Dünyanın En İyi Futbolcuları"; // Dünyanin En iyi Oyuncular
                _newbanner3.cText = "Dünya Ligleri";        // Dünya Ligleri
                _newbanner15.cText = "Tüm Uygulamalar";        // Tüm uygulmalar
                _newbanner10.cText = "Bu Uygulamayı Derecelendir";   // Bu Uygulamayı Derecelendir
                _newbanner11.cText = "Ayarlar";             // Ayarlar
            }
            //Adicionar mais
            cEntityBanner _newbanner16 = new cEntityBanner(); _newbanner16.cId = 100; _newbanner16.cImage = "dotred.png"; _newbanner16.cText = "More"; if (_applang == "PT") { _newbanner16.cText = "Mais"; }
            // Banners 16 and 17 repeat banner 6's image and text and differ only in cId, so cId is
            // what tells the three apart.
            cEntityBanner _newbanner17 = new cEntityBanner(); _newbanner17.cId = 101; _newbanner17.cImage = "dotred.png"; _newbanner17.cText = "More"; if (_applang == "PT") { _newbanner17.cText = "Mais"; }
            //----------

            bannerList.Add(_newbanner1);
                // Adding in this order sets the on-screen order 1, 15, 8, 2, 6, 5, 4, 7, 9, 16,
                // 12, 13, 3, 14, 17, 10, 11, which is not the numeric order of the variable names.
                bannerList.Add(_newbanner15);
                bannerList.Add(_newbanner8);
                bannerList.Add(_newbanner2);
                bannerList.Add(_newbanner6);
                bannerList.Add(_newbanner5);
                bannerList.Add(_newbanner4);
                bannerList.Add(_newbanner7);
                bannerList.Add(_newbanner9);
                bannerList.Add(_newbanner16);

                bannerList.Add(_newbanner12);
                bannerList.Add(_newbanner13);
                bannerList.Add(_newbanner3);
                bannerList.Add(_newbanner14);
                bannerList.Add(_newbanner17);
                bannerList.Add(_newbanner10);
                bannerList.Add(_newbanner11);

           



            //--------------------------- HEADER SCREEN

            //Add EN

            if (App._AppLang == "EN")
            {
                // The header is set for EN, PT, ES, TR, DE, FR and IT. For any other code, BR
                // included, _HeaderText keeps its previous value, which is null on the first load.
                // For TR both TR blocks run, so the later text remains.
                _HeaderText = "Next Games";
            }
            if (App._AppLang == "PT")
            {
                _HeaderText = "Próximos Jogos";
            }
            if (App._AppLang == "ES")
            {
                _HeaderText = "Proximos Partidos";
            }
            if (App._AppLang == "TR")
            {
                _HeaderText = "Sonraki Oyunlar";
            }
            if (App._AppLang == "DE")
            {
                _HeaderText = "Nächste Spiele";
            }
            if (App._AppLang == "FR")
            {
                _HeaderText = "Prochains Jeux";
            }
            if (App._AppLang == "IT")
            {
                _HeaderText = "Prossima Partita";
            }
            if (App._AppLang == "TR")
            {
                _HeaderText = "Gelecek Maçlar";
            }


            // A fresh refresh empties the list and starts again at page 0, with paging open again.
            // A scroll load keeps the existing rows and appends to them.
            if (_LoadNext == false)
            {
                // These resets run before the first await, so the list is already empty while the
                // request is pending.
                _ListGames.Clear();
                _LastGameId = 0;
                _IsLastRecord = false;
            }

            try
            {

                    // A new HttpClient is created for each load and disposed when the method ends,
                    // because of the using declaration.
                    using var client = new HttpClient();

                    // The query carries today's date, App._AppLiga, App._utctime, the page number
                    // as _Lastrecord and a fixed _Version=1.
                    var response = await client.GetAsync(UtilsAPI.apilocal + "/api/Content/GetMyNextGamesByDate?_GameDate=" + _Today +
                        "&LeagueId=" + _OneLeagueId + "&_Utc=" + _UtcTime.ToString() + "&_Lastrecord=" + _LastGameId.ToString() + "&_Version=1");

                    // A non-success status ends the load with one error row. Rows from earlier
                    // pages stay when this load was an append.
                    if (!response.IsSuccessStatusCode)
                    {
                        Fixture _OnefixturesError = new Fixture();
                        _OnefixturesError.homeTeamName = "Something went wrong !!!";
                        _OnefixturesError.ErrorDescription = "Something went wrong !!!";
                        // The error fixture goes into the bound list, so the user sees it. The
                        // return still runs the finally block, which resets all flags.
                        _ListGames.Add(_OnefixturesError);
                        return;

                    }

                        if (response.Content == null)
                        {
                            Fixture _OnefixturesError = new Fixture();
                            _OnefixturesError.homeTeamName = "Something went wrong !!!";
                            _OnefixturesError.ErrorDescription = "Something went wrong !!!";
                            _ListGames.Add(_OnefixturesError);
                            return;
                        }
                    


                    var content = await response.Content.ReadAsStringAsync();


                    cjogosdia? Games = null;

                    // NullValueHandling.Ignore makes JSON nulls leave the Fixture defaults in
                    // place instead of overwriting them. Malformed JSON throws and is handled by
                    // the catch.
                    Games = Newtonsoft.Json.JsonConvert.DeserializeObject<cEntityGames.cjogosdia>(content, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                    // Null comes back for empty content or for the JSON literal null.
                    if (Games == null)
                    {
                        Fixture _OnefixturesError = new Fixture();
                        _OnefixturesError.homeTeamName = "Something went wrong !!!";
                        _OnefixturesError.ErrorDescription = "Something went wrong !!!";
                        _ListGames.Add(_OnefixturesError);
                        return;
                    }

                    // Only the first fixture's HasError is checked. When it is set, the page is
                    // dropped without an error row and without moving the page counter. An empty
                    // fixtures list throws here instead and ends in the catch.
                    if (Games.fixtures[0].HasError == true)
                    {
                        return;
                    }

                    string? _weekdayname = null;

                    DateTime _MyDate = DateTime.Today;

                    string _appdate_old = "";

                    // Each pass fills the display fields of one fixture in place and appends it,
                    // so rows keep the order the API returned them in.
                    for (int i = 0; i < Games.fixtures.Count(); i++)
                    {
                        // These are defaults. The score strings, corcasa and the texts are
                        // overwritten below for some fixtures.
                        Games.fixtures[i].Imagebutao = "setabaixo";
                        Games.fixtures[i].Corbutao = App._ColorLineTree;
                        Games.fixtures[i].finalgolosmarcadosalfa = "-";
                        Games.fixtures[i].finalgolossofridosalfa = "-";
                        Games.fixtures[i].corcasa = App._ColorLineTwo;

                        // Needs _date to be at least 10 characters long; a shorter value throws
                        // and goes to the catch. The value set here is not read later in this
                        // loop.
                        _appdate_old = Games.fixtures[i]._date.Substring(0, 10);


                        // Parsed under the pt-BR culture set above. A value it cannot parse throws
                        // and ends the page in the catch, and fixtures of this page added before
                        // it stay in the list.
                        _MyDate = DateTime.Parse(Games.fixtures[i]._date);
                        // DayOfWeek.ToString gives the English enum name whatever the culture,
                        // which is why the switches below match English names. For EN and unlisted
                        // codes, that English name is what is shown.
                        _weekdayname = _MyDate.DayOfWeek.ToString();


                        // Translate Date

                        if (App._AppLang == "PT" || App._AppLang == "BR")
                        {
                            switch (_weekdayname)
                            {
                                // Any name not matched becomes "???".
                                case "Monday": _weekdayname = "Seg."; break;
                                case "Friday": _weekdayname = "Sex."; break;
                                case "Sunday": _weekdayname = "Dom."; break;

                                case "Thursday": _weekdayname = "Qui."; break;
                                case "Saturday": _weekdayname = "Sab."; break;

                                case "Tuesday": _weekdayname = "Ter."; break;
                                case "Wednesday": _weekdayname = "Qua."; break;

                                default: _weekdayname = "???"; break;
                            }

                        }


                        if (App._AppLang == "ES")
                        {
                            switch (_weekdayname)
                            {
                                case "Monday": _weekdayname = "Lunes"; break;
                                case "Friday": _weekdayname = "Viernes."; break;
                                case "Sunday": _weekdayname = "Domingo"; break;

                                case "Thursday": _weekdayname = "Jueves."; break;
                                case "Saturday": _weekdayname = "Sabado"; break;

                                case "Tuesday": _weekdayname = "Martes"; break;
                                case "Wednesday": _weekdayname = "Miércoles."; break;

                                default: _weekdayname = "???"; break;
                            }

                        }


                        if (App._AppLang == "FR")
                        {
                            switch (_weekdayname)
                            {
                                case "Monday": _weekdayname = "Lundi"; break;
                                case "Friday": _weekdayname = "Vendredi"; break;
                                case "Sunday": _weekdayname = "Dimanche"; break;

                                case "Thursday": _weekdayname = "Jeudi"; break;
                                case "Saturday": _weekdayname = "Samedi"; break;

                                case "Tuesday": _weekdayname = "Mardi"; break;
                                case "Wednesday": _weekdayname = "Mercredi"; break;

                                default: _weekdayname = "???"; break;
                            }

                        }
                        if (App._AppLang == "DE")
                        {
                            switch (_weekdayname)
                            {
                                case "Monday": _weekdayname = "Montag"; break;
                                case "Friday": _weekdayname = "Freitag"; break;
                                case "Sunday": _weekdayname = "Sonntag"; break;

                                case "Thursday": _weekdayname = "Donnerstag"; break;
                                case "Saturday": _weekdayname = "Samstag"; break;

                                case "Tuesday": _weekdayname = "Dienstag"; break;
                                case "Wednesday": _weekdayname = "Mittwoch"; break;

                                default: _weekdayname = "???"; break;
                            }

                        }
                        if (App._AppLang == "IT")
                        {
                            switch (_weekdayname)
                            {
                                case "Monday": _weekdayname = "Lunedi"; break;
                                case "Friday": _weekdayname = "Venerdì."; break;
                                case "Sunday": _weekdayname = "Domenica"; break;

                                case "Thursday": _weekdayname = "Giovedì"; break;
                                case "Saturday": _weekdayname = "Sabato"; break;

                                case "Tuesday": _weekdayname = "Martedì"; break;
                                case "Wednesday": _weekdayname = "Mercoledì."; break;

                                default: _weekdayname = "???"; break;
                            }
                        }

                        if (App._AppLang == "TR")
                        {
                            switch (_weekdayname)
                            {
                                case "Monday": _weekdayname = "Pazartesi."; break;
                                case "Friday": _weekdayname = "Cuma"; break;
                                case "Sunday": _weekdayname = "Pazar."; break;

                                case "Thursday": _weekdayname = "Perşembe."; break;
                                case "Saturday": _weekdayname = "Cumartesi."; break;

                                case "Tuesday": _weekdayname = "Salı."; break;
                                case "Wednesday": _weekdayname = "Çarşamba"; break;

                                default: _weekdayname = "???"; break;
                            }
                        }


                        // Each listed language gets a 10-character date layout: day first with
                        // hyphens (PT, BR, ES, IT), year first (EN, TR), or day first with spaces
                        // (FR, DE). For other codes, _date still holds the server value here.
                        if (App._AppLang == "PT" || App._AppLang == "BR")
                        {
                            Games.fixtures[i]._date = _MyDate.ToString("dd-MM-yyyy") + " " + _weekdayname;
                            Games.fixtures[i].textresume = "Ficha de Jogo";
                            Games.fixtures[i].textprediction = "Estatisticas e Odds";
                        }

                        if (App._AppLang == "EN")
                        {
                            Games.fixtures[i]._date = _MyDate.ToString("yyyy-MM-dd") + " " + _weekdayname;
                            Games.fixtures[i].textresume = "Game Summary";
                            Games.fixtures[i].textprediction = "Odds & Stats";
                        }

                        if (App._AppLang == "ES")
                        {
                            Games.fixtures[i]._date = _MyDate.ToString("dd-MM-yyyy") + " " + _weekdayname;
                            Games.fixtures[i].textresume = "Resumen";
                            Games.fixtures[i].textprediction = "Estadisticas e Cuotas";
                        }

                        if (App._AppLang == "FR")
                        {
                            Games.fixtures[i]._date = _MyDate.ToString("dd MM yyyy") + " " + _weekdayname;
                            Games.fixtures[i].textresume = "Résumé";
                            Games.fixtures[i].textprediction = "Statistiques et Cotes";
                        }
                        if (App._AppLang == "DE")
                        {
                            Games.fixtures[i]._date = _MyDate.ToString("dd MM yyyy") + " " + _weekdayname;
                            Games.fixtures[i].textresume = "Spielhighlights";
                            Games.fixtures[i].textprediction = "Statistiken und Quoten";
                        }
                        if (App._AppLang == "IT")
                        {
                            Games.fixtures[i]._date = _MyDate.ToString("dd-MM-yyyy") + " " + _weekdayname;
                            Games.fixtures[i].textresume = "Riassunto";
                            Games.fixtures[i].textprediction = "Statistiche/Quote";
                        }

                        if (App._AppLang == "TR")
                        {
                            Games.fixtures[i]._date = _MyDate.ToString("yyyy-MM-dd") + " " + _weekdayname;
                            Games.fixtures[i].textresume = "Maç Özeti";
                            Games.fixtures[i].textprediction = "Oranlar ve İstatistikler";
                        }



                        // The two predicted goal strings are joined with no separator, then the
                        // first two characters of the percentage are added. Example: "2", "1" and
                        // "64.5" give "21 - 64%". A percentage shorter than two characters throws,
                        // and the page ends in the catch.
                        Games.fixtures[i].textresult = Games.fixtures[i].prevgolosh + Games.fixtures[i].prevgolosa + " - " + Games.fixtures[i].games_percentprev.Substring(0, 2) + "%";
                        // Both predictions equal to "0" count as no prediction. The text above is
                        // replaced by a localized message, and corcasa takes the first line color.
                        if (Games.fixtures[i].prevgolosh == "0" && Games.fixtures[i].prevgolosa == "0")
                        {
                            Games.fixtures[i].corcasa = App._ColorLineOne;

                            if (App._AppLang == "PT" || App._AppLang == "BR")
                            {
                                Games.fixtures[i].textresult = "Sem prognostico";
                            }
                            if (App._AppLang == "EN")
                            {
                                Games.fixtures[i].textresult = "No Predictions";
                            }
                            if (App._AppLang == "ES")
                            {
                                Games.fixtures[i].textresult = "No Predicciones";
                            }
                            if (App._AppLang == "FR")
                            {
                                Games.fixtures[i].textresult = "Aucune prédiction";
                            }
                            if (App._AppLang == "DE")
                            {
                                Games.fixtures[i].textresult = "Keine Vorhersagen";
                            }
                            if (App._AppLang == "IT")
                            {
                                Games.fixtures[i].textresult = "Nessuna informazione";
                            }
                            if (App._AppLang == "TR")
                            {
                                Games.fixtures[i].textresult = "Bilgi Yok";
                            }


                        }


                        // An empty or missing video link leaves the icon image name empty.
                        if (Games.fixtures[i].Linkvideo == "" || Games.fixtures[i].Linkvideo == null)
                        {
                            Games.fixtures[i].Linkfotovideo = "";
                        }
                        else
                        {
                            Games.fixtures[i].Linkfotovideo = "imagem_youtube.png";
                        }

                        // My Bet
                        Games.fixtures[i].gameBet = "";

                        // Status 2 is treated as scheduled and keeps the "-" scores. Any other
                        // status shows the final scores, labeled finished for 1 and live
                        // otherwise. FR, IT and TR get no label in any branch, and DE gets none
                        // for live games; there gameBet stays empty and cFr1Color is not set.
                        if (Games.fixtures[i].status != 2)
                        {
                            // Only this branch replaces the "-" placeholders set at the top of the
                            // loop.
                            Games.fixtures[i].finalgolosmarcadosalfa = Games.fixtures[i].finalgolosmarcados.ToString();
                            Games.fixtures[i].finalgolossofridosalfa = Games.fixtures[i].finalgolossofridos.ToString();

                            if (Games.fixtures[i].status == 1)
                            {
                                if (App._AppLang == "PT" || App._AppLang == "BR")
                                {
                                    Games.fixtures[i].gameBet = "Terminado";
                                    Games.fixtures[i].cFr1Color = Colors.Black;
                                }
                                if (App._AppLang == "EN")
                                {
                                    Games.fixtures[i].gameBet = "Finished";
                                    Games.fixtures[i].cFr1Color = Colors.Black;
                                }
                                if (App._AppLang == "ES")
                                {
                                    Games.fixtures[i].gameBet = "Finalizado";
                                    Games.fixtures[i].cFr1Color = Colors.Black;
                                }
                                if (App._AppLang == "DE")
                                {
                                    Games.fixtures[i].gameBet = "BEENDET";
                                    Games.fixtures[i].cFr1Color = Colors.Black;
                                }

                            }
                            else
                            {
                                if (App._AppLang == "PT" || App._AppLang == "BR")
                                {
                                    Games.fixtures[i].gameBet = "AO VIVO";
                                    Games.fixtures[i].cFr1Color = Colors.Red;
                                }
                                if (App._AppLang == "EN")
                                {
                                    Games.fixtures[i].gameBet = "LIVE";
                                    Games.fixtures[i].cFr1Color = Colors.Red;
                                }
                                if (App._AppLang == "ES")
                                {
                                    Games.fixtures[i].gameBet = "EN DIRECTO";
                                    Games.fixtures[i].cFr1Color = Colors.Red;
                                }
                            }

                        }
                        else
                        {
                            if (App._AppLang == "PT" || App._AppLang == "BR")
                            {
                                Games.fixtures[i].gameBet = "Agendado";
                                Games.fixtures[i].cFr1Color = Colors.Black;
                            }
                            if (App._AppLang == "EN")
                            {
                                Games.fixtures[i].gameBet = "Schedule";
                                Games.fixtures[i].cFr1Color = Colors.Black;
                            }
                            if (App._AppLang == "ES")
                            {
                                Games.fixtures[i].gameBet = "Marcado";
                                Games.fixtures[i].cFr1Color = Colors.Black;
                            }
                            if (App._AppLang == "DE")
                            {
                                Games.fixtures[i].gameBet = "GEPLANT";
                                Games.fixtures[i].cFr1Color = Colors.Black;
                            }
                        }

                        // The prefix's own trailing space is dropped before the one added here, so
                        // every language gets exactly one: "Round 5", "SPIELTAG 5".
                        Games.fixtures[i].resultado = _Jornada?.TrimEnd() + " " + Games.fixtures[i].matchday;


                        // Rebuilds _date from its first 10 characters plus the weekday. For the
                        // listed languages this gives the same text set above. For any other code,
                        // it cuts the raw server value to 10 characters and adds the English
                        // weekday name.
                        Games.fixtures[i]._date = Games.fixtures[i]._date.Substring(0, 10) + " " + _weekdayname;

                       

                        // Line colors
                        if (i % 2 != 0)
                        {
                            // i restarts at 0 on each page, so striping restarts per page. Full
                            // pages of 10 are even in length, so the alternation still lines up
                            // across appended pages. Odd rows get a WhiteSmoke background with
                            // black text, even rows a white background with white text.
                            Games.fixtures[i].cBgColor = Colors.WhiteSmoke;
                            Games.fixtures[i].cFrColor = Colors.Black;
                        }
                        else
                        {
                            Games.fixtures[i].cBgColor = Colors.White;
                            Games.fixtures[i].cFrColor = Colors.White;
                        }

                        Games.fixtures[i].cBgBtnColor = App._ColorBtnSel;
                        Games.fixtures[i].cFrBtnColor = App._ColorBtnSelText;

                        Games.fixtures[i].contry_img = "5,10,5,10";


                        // Each Add to the bound ObservableCollection raises its own change
                        // notification.
                        _ListGames.Add(Games.fixtures[i]);

                    }

                    // Reached only when the whole page was processed. Example: a first page of 10
                    // gives 1, so the next NextLoad requests page 1.
                    _LastGameId = _LastGameId + 1;
                    //Added 10 itens for game call
                    if (Games.fixtures.Count() < 10)
                    {
                        // A page with fewer than 10 fixtures is treated as the last one. Example:
                        // page 1 returning 4 fixtures sets _IsLastRecord and puts _LastGameId back
                        // to 0, and NextLoad then stops requesting.
                        _IsLastRecord = true;
                        _LastGameId = 0;
                    }
                


            }
            catch (Exception ex)
            {
                // Any exception from the request, the JSON or one fixture's fields adds an "Erro"
                // row, and rows already added from this page stay.
                Fixture _OnefixturesError = new Fixture();
                _OnefixturesError.homeTeamName = "Erro";
                // The full exception text is stored in this error fixture, which the bound list
                // shows.
                _OnefixturesError.ErrorDescription = ex.ToString();
                _ListGames.Add(_OnefixturesError);
            }
            finally
            {

                // Clearing _IsRunning here lets the next load through the guard. Setting
                // IsRefreshing to false passes through RaisePropertyChanged but starts nothing.
                _IsRunning = false;
                IsRefreshing = false;   
                _IsFirstRun = false;
                // Back to false, so a later load not started by NextLoad clears the list again.
                _LoadNext = false;

                // These reverse the constructor's starting values, true and 0.1, once any load has
                // ended.
                _IsBoxMainVisible = false;
                _Opacity = 1;


               
            }

        }


    }
}
