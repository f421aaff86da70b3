/*
 * Names a group and holds its own cClassificacao, created with the object and so not initially
 * null.
 */
namespace TornMentEdition.Entities
{
    public class cEntityGroups
    {
        public string Group { get; set; }
        public string GroupName { get; set; }
        public cClassificacao Classififica { get; set; } = new cClassificacao();
    }

    
}
