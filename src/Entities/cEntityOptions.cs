/*
 * A selectable option with an id, two name strings, two colours and error fields; cErro here is a
 * string, not a bool.
 */
using Microsoft.Maui.Graphics;

namespace TornMentEdition.Entities
{
    public class cEntityOptions
    {
        public int cId { get; set; }
        public string cNome { get; set; }
        public string cNome1 { get; set; }
        public string cErro { get; set; }
        public string cerrodesc { get; set; }
        public Color cBgColor { get; set; }
        public Color cFrColor { get; set; }
    }
}
