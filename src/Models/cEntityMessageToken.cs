/*
 * SQLite table model for message token rows, keyed by the token string, with a date string and
 * nullable integer fields for each message setting.
 */
using SQLite;

namespace TornMentEdition.Models
{
    using SQLite;

    public class cEntityMessageToken
    {
        [PrimaryKey]
        public string   MessageToken { get; set; }
        /// <summary>
        /// The date is kept as a string, so SQLite compares and sorts it as text.
        /// </summary>
        public string   MessageTokenDate { get; set; }
        public int?     MessageId { get; set; }
        public int?     MessageIsOn { get; set; }
        public int?     MessageGoals { get; set; }
        public int?     MessageStart { get; set; }
        public int?     MessageEnd { get; set; }
        public int?     MessageResume { get; set; }
        public int?     MessageHighLigts { get; set; }
        public int?     MessageOddType { get; set; }
    }
}
