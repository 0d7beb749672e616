namespace GarbeRix.BOJ
{
    public class clsTctransactionpaiement
    {
        public string DATESAISIETRANSACTION { get; set; }
        public string ID_MOYENPAIEMENT { get; set; }
        public string ID_PLANCOMPTABLE { get; set; }
        public string ID_TRANSACTION { get; set; }
        public string ID_TRANSFERTS { get; set; }
        public string ID_TYPESCHEMACOMPTABLE { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string LIBELLE_TRANSACTION { get; set; }
        public string MONTANTCREDITTRANSACTION { get; set; }
        public string MONTANTDEBITTRANSACTION { get; set; }
        public string NUMEROPIECETRANSACTION { get; set; }
        public string NUMEROSEQUENCETRANSACTION { get; set; }
        public string REFTRANSACTION { get; set; }
        public string STATUTTRANSACTION { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
