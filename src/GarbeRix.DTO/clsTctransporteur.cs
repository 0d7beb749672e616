/*
 * Holds one transporteur row as text, with the vehicle types and zones linked to it through
 * ID_TRANSPORTEUR. Every scalar value, including dates, counts and maxima, is a string, so any
 * parsing is left to the code that reads it.
 */
using System.Collections.Generic;

namespace GarbeRix.DTO
{
    public class clsTctransporteur : clsEntityBase
    {
        public string ADRESSE_TRANSPORTEUR { get; set; }
        public string CONTACTNOM_TRANSPORTEUR { get; set; }
        public string CONTACTTELEPHONE_TRANSPORTEUR { get; set; }
        /// <summary>
        /// Both dates are plain strings; nothing here checks their format.
        /// </summary>
        public string DATEDERNIEREMAJ_TRANSPORTEUR { get; set; }
        public string DATESAISIE_TRANSPORTEUR { get; set; }
        public string EMAIL_TRANSPORTEUR { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_COMPAGNIETRANSPORT { get; set; }
        public string ID_TRANSPORTEUR { get; set; }
        public string ID_TYPEPIECE { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string MATRICULEVEHICULE_TRANSPORTEUR { get; set; }
        public string MISSIONCOMPLETEES_TRANSPORTEUR { get; set; }
        public string NOMPRENOMS_TRANSPORTEUR { get; set; }
        public string NUMEROPIECE_TRANSPORTEUR { get; set; }
        public string POIDSMAX_TRANSPORTEUR { get; set; }
        public string PONCTUALITE_TRANSPORTEUR { get; set; }
        public string SATISFACTION_TRANSPORTEUR { get; set; }
        public string SIRET_TRANSPORTEUR { get; set; }
        public string ST_CODESTATUTCLIENT { get; set; }
        public string TELEPHONE_TRANSPORTEUR { get; set; }
        public string VOLUMEMAX_TRANSPORTEUR { get; set; }
        /// <summary>
        /// clsOperationsGeneriques.pvgListe copies string properties only, so it does not fill
        /// these two lists; they stay null unless other code sets them.
        /// </summary>
        public List<clsTctransporteurtypevehicule> clsTctransporteurtypevehicules { get; set; }
        public List<clsTctransporteurzones> clsTctransporteurzoness { get; set; }
    }
}
