using System;

namespace GarbeRix.BOJ
{
    /// <summary>
    /// Plain data class for a parcel transfer: string identifiers, addresses, names and phones, a
    /// double cost, decimal size and weight, and four DateTime milestones. It has no logic or
    /// validation.
    /// </summary>
    public class clsTctransferts
    {
        public string ADRESSE_DEPART { get; set; }
        public string ADRESSE_LIVRAISON { get; set; }
        public string CL_IDCLIENT { get; set; }
        public string CODETRACKING { get; set; }
        public string COMMENTAIRE_LIVRAISON { get; set; }
        /// <summary>
        /// COUT_TRANSFERT is a double, while the dimensions below are decimal.
        /// </summary>
        public double COUT_TRANSFERT { get; set; }
        /// <summary>
        /// Each DateTime reads DateTime.MinValue when unset, so a milestone not yet reached cannot
        /// be null.
        /// </summary>
        public DateTime DATE_ARRIVEETRANSFERT { get; set; }
        public DateTime DATE_DEPARTTRANSFERT { get; set; }
        public DateTime DATE_RETRAITTRANSFERT { get; set; }
        public DateTime DATE_SAISIETRANSFERT { get; set; }
        /// <summary>
        /// Height, width, length, weight and volume are independent decimals. Nothing here keeps
        /// VOLUMECOLIS equal to HAUTEUR × LARGEUR × LONGUEUR, e.g. 2 × 3 × 4 = 24.
        /// </summary>
        public decimal HAUTEUR { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_COMMUNEARRIVEE { get; set; }
        public string ID_COMMUNEDEPART { get; set; }
        public string ID_DEVICE { get; set; }
        public string ID_MODELIVRAISON { get; set; }
        public string ID_TRANSFERTS { get; set; }
        public string ID_TRANSPORTEUR { get; set; }
        public string ID_TYPEPIECEDESTINATAIRE { get; set; }
        public string ID_TYPEPIECEEXPEDITEUR { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public decimal LARGEUR { get; set; }
        public decimal LONGUEUR { get; set; }
        public string NOMPRENOMSDESTINATAIRE { get; set; }
        public string NOMPRENOMSEXPEDITEUR { get; set; }
        public decimal POIDSCOLIS { get; set; }
        public string REFERENCE_TRANSFERT { get; set; }
        /// <summary>
        /// STATUT_TRANSFERT and ST_CODESTATUTTRANSFERT are two separate strings, set independently.
        /// </summary>
        public string STATUT_TRANSFERT { get; set; }
        public string ST_CODESTATUTTRANSFERT { get; set; }
        public string TELEPHONEDESTINATAIRE { get; set; }
        public string TELEPHONEEXPEDITEUR { get; set; }
        public decimal VOLUMECOLIS { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
