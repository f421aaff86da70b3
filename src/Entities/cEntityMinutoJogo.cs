/*
 * One game event: game id, side, action, half, minute and description, all strings except the id,
 * plus a credentials string.
 */
namespace TornMentEdition.Entities
{
    public class cEntityMinutoJogo
    {
        public int games_id { get; set; }
        public string homeaway { get; set; }
        public string action { get; set; }
        public string half { get; set; }
        public string minute { get; set; }
        public string description { get; set; }
        public string _Credencials { get; set; }
    }
}
