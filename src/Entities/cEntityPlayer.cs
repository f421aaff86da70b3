/*
 * Describes one player with club, personal and value strings, display colours, lists of countries
 * and positions, and an error flag.
 */
using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace TornMentEdition.Entities
{
    public class cEntityPlayer
    {
        public string clubeid { get; set; }
        public string clube { get; set; }
        public string nome { get; set; }
        public string idade { get; set; }
        public string imagem { get; set; }
        public string posicao { get; set; }
        public string valor { get; set; }
        public string pais { get; set; }
        public string linkjogador { get; set; }
        public string numero { get; set; }
        public string imagemclube { get; set; }
        public int playerid { get; set; }
        /// <summary>
        /// valorDecimal is a string despite its name, so it still needs parsing before arithmetic.
        /// </summary>
        public string valorDecimal { get; set; }

        public Color cBgColor { get; set; }
        public Color cFrColor { get; set; }

        /// <summary>
        /// Both lists start empty, so they can be filled or bound without null checks.
        /// </summary>
        public List<string> listapaises { get; set; } = new List<string>();
        public List<string> listaposicao { get; set; } = new List<string>();

        public bool cErro { get; set; }
        public string cerrodesc { get; set; }

    }
}
