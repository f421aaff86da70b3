/*
 * Carries one match's statistics for display: mirrored counters prefixed Casa and Fora, the two
 * team names and logos, the result strings, the date and hour, and an error flag. Every statistic,
 * score and date is held as a string, so any arithmetic or sorting must parse first, and an unset
 * field reads null rather than zero.
 */
namespace TornMentEdition.Entities
{
    public class cEntityGameStatistics
    {
        public int games_id { get; set; }
        public string _ParteJogo { get; set; }

        /// <summary>
        /// The Casa block has two extra goal fields, _CasaGolosPparte and _CasaGolosSparte, with no
        /// Fora counterpart. Otherwise the two blocks mirror each other field for field, though the
        /// card fields put the side after Cartao.
        /// </summary>
        public string _CasaGolosGeral  { get; set; }
        public string _CasaGolosPparte { get; set; }
        public string _CasaGolosSparte { get; set; }
        public string _CasaPosseGeral { get; set; }
        public string _CasaPassesGeral { get; set; }
        public string _CasaPassesCertosGeral { get; set; }
        public string _CasaPassesCertosGeralPercent { get; set; }
        public string _CasaTentativaDeGoloGeral { get; set; }
        public string _CasaAtaquesPerigososGeral { get; set; }
        public string _CasaRemateencuadradoGeral { get; set; }
        public string _CartaoAmareloCasaGeral { get; set; }
        public string _CartaoVermelhoCasaGeral { get; set; }
        public string _CasaAtaquesGeral { get; set; }
        public string _CasaDefesasGeral { get; set; }

        public string _ForaGolosGeral { get; set; }
        public string _ForaPosseGeral { get; set; }
        public string _ForaPassesGeral { get; set; }
        public string _ForaPassesCertosGeral { get; set; }
        public string _ForaPassesCertosGeralPercent { get; set; }
        public string _ForaTentativaDeGoloGeral { get; set; }
        public string _ForaAtaquesPerigososGeral { get; set; }
        public string _ForaRemateencuadradoGeral { get; set; }
        public string _CartaoAmareloForaGeral { get; set; }
        public string _CartaoVermelhoForaGeral { get; set; }
        public string _ForaAtaquesGeral { get; set; }
        public string _ForaDefesasGeral { get; set; }
        /// <summary>
        /// Starts false, so an object built without touching it reads as no error; cerrodesc holds
        /// the text when it is set.
        /// </summary>
        public bool cErro { get; set; } = false;
        public string cerrodesc { get; set; }

        public string cTeamHomeName { get; set; }
        public string cTeamAwayName { get; set; }
        public string cTeamHomeLogo { get; set; }
        public string cTeamAwayLogo { get; set; }
        /// <summary>
        /// The results are kept as strings separate from the goal fields above, and nothing here
        /// keeps the two in agreement.
        /// </summary>
        public string cGameResult { get; set; }
        public string cGameResultHalf { get; set; }
        public string cGameDate { get; set; }
        public string cGameHour { get; set; }

        public string cGameMatchDay { get; set; }
    }
}
