/*
 * SQLite table model with one row per team id, keyed by that nullable id.
 */
using SQLite;
using TornMentEdition.Resources.Strings;

namespace TornMentEdition.Models
{
    public class EntityFavorites
    {
        [PrimaryKey]
        public int? TeamId { get; set; }
    }
}
