/*
 * Carries one standings result: a book number, a table date, an error flag with its description,
 * and the competition, season and standings objects.
 */
namespace TornMentEdition.Entities
{
    public class cClassificacao
    {
        public string BookNr { get; set; }
        public string DateTable { get; set; }
        public bool HasError { get; set; }
        public string ErrorDescription { get; set; }
        public Competition competition { get; set; }
        public Season season { get; set; }
        public Standing standings { get; set; }
    }
}
