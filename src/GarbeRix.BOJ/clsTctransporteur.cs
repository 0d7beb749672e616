/*
 * Holds one clsTctransporteur record as auto-properties with no behaviour: identity, contact,
 * vehicle and capacity fields, and the ids that link it to agency, company, user, piece type and
 * client status.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsTctransporteur
    {
        public string ADRESSE_TRANSPORTEUR { get; set; }
        public string CONTACTNOM_TRANSPORTEUR { get; set; }
        public string CONTACTTELEPHONE_TRANSPORTEUR { get; set; }
        /// <summary>
        /// Reads as DateTime.MinValue until it is set.
        /// </summary>
        public DateTime DATESAISIE_TRANSPORTEUR { get; set; }
        public string EMAIL_TRANSPORTEUR { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_COMPAGNIETRANSPORT { get; set; }
        public string ID_TRANSPORTEUR { get; set; }
        public string ID_TYPEPIECE { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string MATRICULEVEHICULE_TRANSPORTEUR { get; set; }
        public string NOMPRENOMS_TRANSPORTEUR { get; set; }
        public string NUMEROPIECE_TRANSPORTEUR { get; set; }
        /// <summary>
        /// POIDSMAX_TRANSPORTEUR and VOLUMEMAX_TRANSPORTEUR are double, while
        /// clsTctransfertsdemande uses decimal for weight and volume. C# converts between the two
        /// only with an explicit cast, for example (double)demande.POIDSCOLIS.
        /// </summary>
        public double POIDSMAX_TRANSPORTEUR { get; set; }
        public string SIRET_TRANSPORTEUR { get; set; }
        public string ST_CODESTATUTCLIENT { get; set; }
        public string TELEPHONE_TRANSPORTEUR { get; set; }
        public double VOLUMEMAX_TRANSPORTEUR { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
