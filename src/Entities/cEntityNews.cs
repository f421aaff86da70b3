/*
 * A news item with header, link, date, publisher, show text and error fields.
 */
using System;

namespace TornMentEdition.Entities
{
    public class cEntityNews
    {
        public string NewsHeader { get; set; }
        public string NewsLink { get; set; }
        public string NewsDate { get; set; }
        public string NewsPublisher { get; set; }
        public bool HasError { get; set; }
        public string HasErrorDesc { get; set; }
        /// <summary>
        /// Set separately from the NewsDate string; if never set, it holds DateTime.MinValue.
        /// </summary>
        public DateTime NewsDateDateFormat { get; set; }

        public string NewsShow { get; set; }  
    }
}
