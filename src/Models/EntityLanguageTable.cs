/*
 * SQLite table model that stores language ids, with each row keyed by its string id.
 */
using SQLite;

namespace TornMentEdition.Models
{
    public class EntityLanguageTable
    {
        [PrimaryKey]
        public string? LangId { get; set; }
    }
}
