/*
 * Groups the fixture model and its helpers as nested types, so callers write cEntityGames.Fixture
 * or import them with a static using. Fixture is a wide, mostly plain record of one match: teams,
 * scores, odds, analysis values, display colours and texts. Only four of its properties notify
 * bindings when changed. cjogosdia wraps a fixture list with a count and a time frame, and
 * cOrdenaGrafico pairs a decimal with two strings. Links and Result use dynamic members, so their
 * shape is checked only at run time.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace TornMentEdition.Entities
{
    public class cEntityGames
    {
        /// <summary>
        /// Every member is dynamic, so access to members of these values is bound at run time. A
        /// misspelled member compiles and fails only when reached, and a null value fails on any
        /// member access.
        /// </summary>
        public class Links
        {
            public dynamic self { get; set; }
            public dynamic competition { get; set; }
            public dynamic homeTeam { get; set; }
            public dynamic awayTeam { get; set; }
        }

        public class Result
        {
            /// <summary>
            /// Goals are dynamic rather than numeric, so comparing or adding them relies on runtime
            /// binding against whatever type was stored.
            /// </summary>
            public dynamic goalsHomeTeam { get; set; }
            public dynamic goalsAwayTeam { get; set; }
            public dynamic halfTime { get; set; }
        }

        /// <summary>
        /// Derives from ObservableObject, so the four properties with backing fields raise
        /// PropertyChanged. All other properties are plain auto-properties, and changing them after
        /// a view has bound does not refresh that view.
        /// </summary>
        public class Fixture: ObservableObject
        {
            /// <summary>
            /// SetProperty writes the field and raises PropertyChanged only when the new value
            /// differs, so setting true twice notifies once.
            /// </summary>
            private bool _boxisvisible;
            public bool BoxisVisible
            {
                get { return _boxisvisible; }
                set { SetProperty(ref _boxisvisible, value); }
            }

             
            private Color _corbutao;
            /// <summary>
            /// This is a Color and is distinct from the string corbutao further down. C# treats the
            /// two names as separate properties, so bindings must use the exact case.
            /// </summary>
            public Color Corbutao
            {
                get { return _corbutao; }
                set { SetProperty(ref _corbutao, value); }
            }

            private string _imagebutao;

            public string Imagebutao
            {
                get { return _imagebutao; }
                set { SetProperty(ref _imagebutao, value); }
            }

            private Color _corlinha;
            public Color Corlinha
            {
                get { return _corlinha; }
                set { SetProperty(ref _corlinha, value); }
            }


            /// <summary>
            /// idgame (int) and idExterno (long) are separate identifiers, and nothing here links
            /// one to the other.
            /// </summary>
            public int idgame { get; set; }
            public Links _links { get; set; }
            public string _date { get; set; }

            public int status { get; set; }
            public int matchday { get; set; }


            public string homeTeamName { get; set; }
            public string awayTeamName { get; set; }
            public string homeTeamName_Logo { get; set; }
            public string awayTeamName_Logo { get; set; }



            public string resultado { get; set; }
            public long idExterno { get; set; }

            public Result result { get; set; }
            public double odds { get; set; }
            public string leagueName { get; set; }
            public string _time { get; set; }
            /// <summary>
            /// casa through casagolosmarcados are strings. casagolossofridos and the four goal
            /// counters after it are ints set explicitly to 0, which is already an int's default.
            /// </summary>
            public string casa { get; set; }
            public string fora { get; set; }
            public string jogoscasa { get; set; }
            public string jogosfora { get; set; }
            public string vitoriascasa { get; set; }
            public string empatescasa { get; set; }
            public string derrotascasa { get; set; }
            public string vitoriasfora { get; set; }
            public string empatesfora { get; set; }
            public string derrotasfora { get; set; }
            public string casagolosmarcados { get; set; }
            public int casagolossofridos { get; set; } = 0;
            public int foragolosmarcados { get; set; } = 0;
            public int foragolossofridos { get; set; } = 0;
            public int finalgolossofridos { get; set; } = 0;
            public int finalgolosmarcados { get; set; } = 0;

            public int idcasa { get; set; }
            public int idfora { get; set; }

            /// <summary>
            /// The half counters have no initialiser but still start at 0.
            /// </summary>
            public int casagolosmarcadoshalf { get; set; }
            public int casagolossofridoshalf { get; set; }
            public int foragolosmarcadoshalf { get; set; }
            public int foragolossofridoshalf { get; set; }
            public string prevgolosh { get; set; }
            public string prevgolosa { get; set; }
            /// <summary>
            /// prevstatus starts at 0, while prevgolosh and prevgolosa start null.
            /// </summary>
            public int prevstatus { get; set; } = 0;
            public string games_percentprev { get; set; }
            public string imagem { get; set; }
            public Color cBgColor { get; set; }
            public Color cFrColor { get; set; }
            public Color cBgBtnColor { get; set; }
            public Color cFrBtnColor { get; set; }
            public Color cFr1Color { get; set; }
            public Color cFrResultColor { get; set; }
            public string contry_img { get; set; }
            public string gameStatus { get; set; }
            public string gameResult { get; set; }
            /// <summary>
            /// There are fifteen analysis values in five groups of V, E and D, all decimal and
            /// defaulting to 0. Nothing here requires a group to sum to any total.
            /// </summary>
            public decimal Analise1V { get; set; }
            public decimal Analise1E { get; set; }
            public decimal Analise1D { get; set; }
            public decimal Analise2V { get; set; }
            public decimal Analise2E { get; set; }
            public decimal Analise2D { get; set; }
            public decimal Analise3V { get; set; }
            public decimal Analise3E { get; set; }
            public decimal Analise3D { get; set; }
            public decimal Analise4V { get; set; }
            public decimal Analise4E { get; set; }
            public decimal Analise4D { get; set; }
            public decimal Analise5V { get; set; }
            public decimal Analise5E { get; set; }
            public decimal Analise5D { get; set; }
            /// <summary>
            /// There are twelve decimal odds. The six match-result odds also have string copies
            /// (Odd1Str to Oddx2Str) and Bg/Fg string pairs, none derived from the decimals here,
            /// so each must be set separately.
            /// </summary>
            public decimal Odd1 { get; set; }
            public decimal Oddx { get; set; }
            public decimal Odd2 { get; set; }
            public decimal Odd1x { get; set; }
            public decimal Odd12 { get; set; }
            public decimal Oddx2 { get; set; }
            public decimal OddMore05 { get; set; }
            public decimal OddMore15 { get; set; }
            public decimal OddMore25 { get; set; }
            public decimal OddLess05 { get; set; }
            public decimal OddLess15 { get; set; }
            public decimal OddLess25 { get; set; }
            public string liga { get; set; }
            public string gameBet { get; set; }
            public string valueBet { get; set; }
            public string logohome { get; set; }
            public string logoaway { get; set; }
            public string textresult { get; set; }
            public string textperc { get; set; }
            public string textodd { get; set; }
            public string Odd1Str { get; set; }
            public string OddxStr { get; set; }
            public string Odd2Str { get; set; }
            public string Odd1xStr { get; set; }
            public string Odd12Str { get; set; }
            public string Oddx2Str { get; set; }

            public string BgOdd1 { get; set; }
            public string BgOddX { get; set; }
            public string BgOdd2 { get; set; }
            public string BgOdd1X { get; set; }
            public string BgOdd12 { get; set; }
            public string BgOddX2 { get; set; }

            public string FgOdd1 { get; set; }
            public string FgOddX { get; set; }
            public string FgOdd2 { get; set; }
            public string FgOdd1X { get; set; }
            public string FgOdd12 { get; set; }
            public string FgOddX2 { get; set; }

            public int isfavorite { get; set; }
            public string corbutao { get; set; }

            public string halftimescore { get; set; }
            public string fultimescore { get; set; }

            /// <summary>
            /// Starts false; ErrorDescription holds the text when it is set.
            /// </summary>
            public bool HasError { get; set; } = false;

            public Color corcasa { get; set; }
            public Color corfora { get; set; }
            public string previsao { get; set; }
            public string FgPrevisao { get; set; }
            /// <summary>
            /// These Alfa strings sit beside goal counters of similar name. They are set on their
            /// own and are not computed from those counters.
            /// </summary>
            public string casagolosmarcadosAlfa { get; set; }
            public string casagolossofridosAlfa { get; set; }
            public string betType { get; set; }
            public string ErrorDescription { get; set; }
            public string Linkvideo { get; set; }
            public string Linkfotovideo { get; set; }
            public string homeStadium { get; set; }
            public string finalgolossofridosalfa { get; set; }
            public string finalgolosmarcadosalfa { get; set; }
            public string LinkSumario { get; set; }
            public string LinkSumario2 { get; set; }
            public string TextoBtn1 { get; set; }
            public string TextoBtn2 { get; set; }
            public int isLoadHalf1 { get; set; }
            public int isLoadHalf2 { get; set; }
            public string games_stadium { get; set; }
            public string games_group { get; set; }
            public string textresume { get; set; }
            public string textprediction { get; set; }
        }

        /// <summary>
        /// Unlike the top-level cjogosdia, fixtures starts as an empty List&lt;Fixture&gt;, so
        /// items can be added without a null check. count is a separate property, and nothing ties
        /// it to fixtures.Count: adding three fixtures leaves count at 0 until it is set.
        /// </summary>
        public class cjogosdia
        {
            public dynamic timeFrameStart { get; set; }
            public dynamic timeFrameEnd { get; set; }

            public int count { get; set; }
            public IList<Fixture> fixtures { get; set; } = new List<Fixture>();

        }

        /// <summary>
        /// Holds a decimal value with two string labels and defines no comparison, so any sort must
        /// supply a key such as _Valor.
        /// </summary>
        public class cOrdenaGrafico
        {
            public decimal _Valor { get; set; }
            public string _Tipo { get; set; }
            public string _ColorHome { get; set; }

        }

    }
}
