/*
 * Holds one game's data as a flat set of public properties on CommunityToolkit's ObservableObject.
 * Only Imagebutao and BoxisVisible go through SetProperty, so only changes to those two raise
 * PropertyChanged after a binding is attached. Every other property is a plain auto-property, so a
 * bound view shows its later changes only if the item is rebound. Several values exist both as
 * numbers and as strings, and nothing here keeps the two forms in step, so whoever fills the
 * object must set each form it needs.
 */
using SQLite;
using Newtonsoft.Json;
using Microsoft.Maui.Graphics;
using Color = Microsoft.Maui.Graphics.Color;


namespace TornMentEdition.Entities
{
    public class Fixture : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
    {
        public int idgame { get; set; }
        /// <summary>
        /// Both this and result are reference-typed and stay null until assigned, so readers must
        /// check before going through them.
        /// </summary>
        public cEntityGames.Links _links { get; set; }
        /// <summary>
        /// Date and time are kept as text with no parsing or validation here, so any format
        /// conversion falls to the caller.
        /// </summary>
        public string _date { get; set; }
        public string  _timeOriginal { get; set; }
        public int status { get; set; }
        public int matchday { get; set; }
        public string homeTeamName { get; set; }
        public string awayTeamName { get; set; }
        public string homeTeamName_Logo { get; set; }
        public string awayTeamName_Logo { get; set; }
        public string resultado { get; set; }
        public string previsaoAlfa { get; set; }

        /// <summary>
        /// This is a long while idgame is an int, so copying one into the other needs a cast that
        /// can overflow for large values.
        /// </summary>
        public long idExterno { get; set; }
        
        public cEntityGames.Result result { get; set; }
        /// <summary>
        /// This is a double while the Odd properties below are decimal, and C# has no implicit
        /// conversion between the two, so mixing them needs an explicit cast.
        /// </summary>
        public double odds { get; set; }

        public string leagueName { get; set; }

        public string _time { get; set; }
        public string casa { get; set;}
        public string fora { get; set; }
        public string jogoscasa { get; set; }
        public string jogosfora { get; set; }
        public string vitoriascasa { get; set; }
        public string empatescasa { get; set; }
        public string derrotascasa { get; set; }
        public string vitoriasfora { get; set; }
        public string empatesfora { get; set; }
        public string derrotasfora { get; set; }

        /// <summary>
        /// This is a string while the matching goal counts beside it are ints, so arithmetic across
        /// them needs parsing first.
        /// </summary>
        public string casagolosmarcados { get; set; }
        public int casagolossofridos { get; set; }
        public int foragolosmarcados { get; set; }
        public int foragolossofridos { get; set; }

        public int finalgolossofridos { get; set; }
        public int finalgolosmarcados { get; set; }

        public int idcasa { get; set; }
        public int idfora { get; set; }
       
        /// <summary>
        /// Unset ints default to 0, so an unloaded value can't be told apart from a real zero.
        /// </summary>
        public int casagolosmarcadoshalf { get; set; } 
        public int casagolossofridoshalf { get; set; }
        public int foragolosmarcadoshalf { get; set; }
        public int foragolossofridoshalf { get; set; } 

        public string prevgolosh { get; set; }
        public string prevgolosa { get; set; }

        public int prevstatus { get; set; }
        public string games_percentprev { get; set; }


        /// <summary>
        /// Backing field for Imagebutao; writing it directly skips change notification, so assign
        /// through the property.
        /// </summary>
        string _imagebutao;


            public string imagem { get; set; }
            /// <summary>
            /// Color properties are null until assigned, and bindings receive that null as is.
            /// </summary>
            public Microsoft.Maui.Graphics.Color cBgColor { get; set; }

            public Microsoft.Maui.Graphics.Color cFrColor { get; set; }

            public Microsoft.Maui.Graphics.Color cFr1Color { get; set; }

            public Microsoft.Maui.Graphics.Color cFrResultColor { get; set; }


            public string contry_img { get; set; }

            public string gameStatus { get; set; }

            public string gameResult { get; set; }

            public bool showVideo { get; set; }

            /// <summary>
            /// Five groups of three decimals, each defaulting to 0m until filled.
            /// </summary>
            public decimal Analise1V { get; set; } // Vitórias
            public decimal Analise1E { get; set; } // EmpateS
            public decimal Analise1D { get; set; }// Derrotas

            public decimal Analise2V { get; set; } // Vitórias
            public decimal Analise2E { get; set; } // EmpateS
            public decimal Analise2D { get; set; }// Derrotas

            public decimal Analise3V { get; set; } // Vitórias
            public decimal Analise3E { get; set; } // EmpateS
            public decimal Analise3D { get; set; }// Derrotas

            public decimal Analise4V { get; set; } // Vitórias
            public decimal Analise4E { get; set; } // EmpateS
            public decimal Analise4D { get; set; }// Derrotas

            public decimal Analise5V { get; set; } // Vitórias
            public decimal Analise5E { get; set; } // EmpateS
            public decimal Analise5D { get; set; }// Derrotas

            /// <summary>
            /// Decimal odds default to 0m; nothing here derives the matching Str text from them.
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

                /// <summary>
                /// These strings are set independently of the decimal odds above, so changing one
                /// form leaves the other stale.
                /// </summary>
                public string Odd1Str { get; set; }
                public string OddxStr { get; set; }
                public string Odd2Str { get; set; }
                public string Odd1xStr { get; set; }
                public string Odd12Str { get; set; }
                public string Oddx2Str { get; set; }

                public Microsoft.Maui.Graphics.Color BgOdd1 { get; set; }
                public Microsoft.Maui.Graphics.Color BgOddX { get; set; }
                public Microsoft.Maui.Graphics.Color BgOdd2 { get; set; }
                public Microsoft.Maui.Graphics.Color BgOdd1X { get; set; }
                public Microsoft.Maui.Graphics.Color BgOdd12 { get; set; }
            public Microsoft.Maui.Graphics.Color BgOddX2 { get; set; }


            /// <summary>
            /// SetProperty compares old and new values with the default equality comparer, stores
            /// the value and raises change events only when they differ, so assigning the same
            /// value again raises nothing.
            /// </summary>
            public string Imagebutao
            {
                get  { return _imagebutao; }
                set { SetProperty(ref _imagebutao, value); }
        }



        bool _boxisvisible;
            /// <summary>
            /// Same notify-on-change pattern as Imagebutao, so a bound view follows changes made
            /// after display.
            /// </summary>
            public bool BoxisVisible
        {
            get { return _boxisvisible; }
            set { SetProperty(ref _boxisvisible, value); }
        }

        /// <summary>
        /// Unlike the Bg colours, these are plain strings without notification.
        /// </summary>
        public string FgOdd1 { get; set; }

            public string FgOddX { get; set; }

            public string FgOdd2 { get; set; }

            public string FgOdd1X { get; set; }

            public string FgOdd12 { get; set; }

            public string FgOddX2 { get; set; }

            /// <summary>
            /// Flags kept as ints rather than bools, so any nonzero value is left to the caller to
            /// interpret.
            /// </summary>
            public int isfavorite { get; set; }

            public int isLoadHalf1 { get; set; }

            public int isLoadHalf2 { get; set; }


            public string corbutao { get; set; }

            public string halftimescore { get; set; }

            public string fultimescore { get; set; }


        /// <summary>
        /// HasError and ErrorDescription are independent, so setting one does not set or clear the
        /// other.
        /// </summary>
        public bool HasError { get; set; }


            public string corcasa { get; set; }

            public string corfora { get; set; }

            public string previsao { get; set; }

            public Microsoft.Maui.Graphics.Color FgPrevisao { get; set; }


            public string casagolosmarcadosAlfa { get; set; }

            public string casagolossofridosAlfa { get; set; }

            public string betType { get; set; }

            public string ErrorDescription { get; set; }

             /// <summary>
             /// The link strings are separate from showVideo, and nothing here ties the flag to
             /// whether a link is present.
             /// </summary>
             public string Linkvideo { get; set; }

            public string Linkfotovideo { get; set; }

            public string homeStadium { get; set; }

        public string finalgolossofridosalfa { get; set; }

        public string finalgolosmarcadosalfa { get; set; }

        public string LinkSumario { get; set; }

        /// <summary>
        /// Plain text properties, so a view sees their changes only if the item is rebound.
        /// </summary>
        public string TextoBtn1 { get; set; }

        public string TextoBtn2 { get; set; }


    }
}
