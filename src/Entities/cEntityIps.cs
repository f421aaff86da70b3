/*
 * Holds an IP range record with its country, an app id, advert settings, a set of int opc_
 * options, a ban marker and error fields.
 */
namespace TornMentEdition.Entities
{
    public class cEntityIps
    {
        public string ipfrom { get; set; }
        public string ipto { get; set; }
        public string ipcountry { get; set; }
        public string ipcountryname { get; set; }
        public string appid { get; set; }

        public int hasadds { get; set; }
        public int haslocalads { get; set; }
        public string adsimage { get; set; }
        public string adslink { get; set; }

        /// <summary>
        /// ipnumber is a long, unlike the int fields, so values above 2,147,483,647 fit.
        /// </summary>
        public long ipnumber { get; set; }
        public string _SendCredentials { get; set; }

        public int opc_previsao { get; set; }
        public int opc_proximosjogos { get; set; }
        public int opc_classifica { get; set; }
        public int opc_equipas { get; set; }
        public int opc_calendario { get; set; }
        public int opc_basedados { get; set; }
        public int opc_marcadores { get; set; }
        public int opc_melhores { get; set; }
        public int opc_golos { get; set; }
        /// <summary>
        /// Starts at 0 as an int; cErro below starts false.
        /// </summary>
        public int isBannned { get; set; } = 0;

    
        public bool cErro { get; set; } = false;
        public string cerrodesc { get; set; }
        public int recordId { get; set; }

    }
}
