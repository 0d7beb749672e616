namespace GarbeRix.BOJ
{
    public class clsTctransfertsdemande
    {
        public string ADRESSE_DEPART { get; set; }
        public string ADRESSE_LIVRAISON { get; set; }
        public string COMMENTAIRE_SPECIAL { get; set; }
        public string DATE_SAISIETRANSFERTSDEMANDE { get; set; }
        public string EMAILEXPEDITEUR { get; set; }
        public string HAUTEUR { get; set; }
        public string ID_AGENCE { get; set; }
        public string ID_TRANSFERTSDEMANDE { get; set; }
        public string LARGEUR { get; set; }
        public string LONGUEUR { get; set; }
        public string NBRECOLOIS { get; set; }
        public string NOMPRENOMSDESTINATAIRE { get; set; }
        public string NOMPRENOMSEXPEDITEUR { get; set; }
        public string POIDSCOLIS { get; set; }
        public string TELEPHONEDESTINATAIRE { get; set; }
        public string TELEPHONEEXPEDITEUR { get; set; }
        public string TYPEDECOLIS { get; set; }
        public string VOLUMECOLIS { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
