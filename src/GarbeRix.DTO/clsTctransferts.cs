/*
 * Holds one clsTctransferts record entirely as strings: client, sender and recipient details,
 * addresses and communes, package sizes, linked ids, dates, status, tracking code, cost and
 * payment URL. It also holds a clsCinetpay_transactions object and a transaction_id. Fields that
 * clsTctransfertsdemande types as decimal, such as HAUTEUR and POIDSCOLIS, are text here. Copying
 * between the two classes therefore needs parsing, for example decimal.Parse("2.5",
 * CultureInfo.InvariantCulture) gives 2.5.
 */
namespace GarbeRix.DTO
{
    public class clsTctransferts : clsEntityBase
    {
        public string ADRESSE_DEPART { get; set; }
        public string ADRESSE_LIVRAISON { get; set; }
        public string CL_CODECLIENT { get; set; }
        public string CL_EMAILCLIENT { get; set; }
        public string CL_IDCLIENT { get; set; }
        public string CL_NOMPRENOMSCLIENT { get; set; }
        public string CODETRACKING { get; set; }
        public string COMMENTAIRE_LIVRAISON { get; set; }
        public string COUT_TRANSFERT { get; set; }
        /// <summary>
        /// The arrival, departure, pickup and entry dates are strings, so comparing them needs
        /// parsing; as text, "10/01" sorts before "9/30".
        /// </summary>
        public string DATE_ARRIVEETRANSFERT { get; set; }
        public string DATE_DEPARTTRANSFERT { get; set; }
        public string DATE_RETRAITTRANSFERT { get; set; }
        public string DATE_SAISIETRANSFERT { get; set; }
        public string EMAILEXPEDITEUR { get; set; }
        public string HAUTEUR { get; set; }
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
        public string LARGEUR { get; set; }
        /// <summary>
        /// Stored as a copy beside ID_MODELIVRAISON, as NOMPRENOMS_TRANSPORTEUR is beside
        /// ID_TRANSPORTEUR; nothing here looks either label up.
        /// </summary>
        public string LIBELLE_MODELIVRAISON { get; set; }
        public string LONGUEUR { get; set; }
        public string NOMPRENOMSDESTINATAIRE { get; set; }
        public string NOMPRENOMSEXPEDITEUR { get; set; }
        public string NOMPRENOMS_TRANSPORTEUR { get; set; }
        public string POIDSCOLIS { get; set; }
        public string REFERENCE_TRANSFERT { get; set; }
        /// <summary>
        /// Sits beside ST_CODESTATUTTRANSFERT and ST_LIBELLESTATUTTRANSFERT; nothing in this class
        /// ties the three together.
        /// </summary>
        public string STATUT_TRANSFERT { get; set; }
        public string ST_CODESTATUTTRANSFERT { get; set; }
        public string ST_LIBELLESTATUTTRANSFERT { get; set; }
        public string TELEPHONEDESTINATAIRE { get; set; }
        public string TELEPHONEEXPEDITEUR { get; set; }
        public string URL_PAYEMENT { get; set; }
        public string VOLUMECOLIS { get; set; }
        /// <summary>
        /// Null until assigned; transaction_id is a separate string that nothing here keeps matched
        /// to this object.
        /// </summary>
        public clsCinetpay_transactions clsCinetpay_transactions { get; set; }
        public string transaction_id { get; set; }
    }
}
