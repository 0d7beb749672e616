/*
 * Holds one tracking history entry: ID_TRANSFERTS and its reference, the addresses and commune,
 * LATITUDE and LONGITUDE as strings, a description and a status label.
 */
using System;

namespace GarbeRix.DTO
{
    public class clsTcgpstrackingStatusHistorique : clsEntityBase
    {
        public string ADRESSE_DEPART { get; set; }
        public string ADRESSE_LIVRAISON { get; set; }
        public string DATESAISIE { get; set; }
        public string DATE_DEPARTTRANSFERT { get; set; }
        /// <summary>
        /// The only DateTime in this class. It reads 0001-01-01 until set, while DATESAISIE and
        /// DATE_DEPARTTRANSFERT are strings.
        /// </summary>
        public DateTime DATE_LIVRAISON_PREVUE_TRANSFERT { get; set; }
        public string DESCRIPTION_SUIVIE { get; set; }
        public string ID_TRANSFERTS { get; set; }
        public string LATITUDE { get; set; }
        public string LIBELLE_COMMUNE { get; set; }
        public string LONGITUDE { get; set; }
        public string REFERENCE_TRANSFERT { get; set; }
        public string ST_LIBELLESTATUTSUIVIETRANSFERT { get; set; }
    }
}
