/*
 * Describes one banner: its image, text, app value and a short cId.
 */
namespace TornMentEdition.Entities
{
    public class cEntityBanner
    {
        public string cImage { get; set; }
        public string cText { get; set; }
        public string cApp { get; set; }
        public short cId { get; set; }
    }
}
