/*
 * Plain data class for an accounting payment transaction: string keys and references, separate
 * double debit and credit amounts, and one DateTime entry date. It has no logic.
 */
using System;

namespace GarbeRix.BOJ
{
    public class clsTctransactionpaiement
    {
        public DateTime DATESAISIETRANSACTION { get; set; }
        public string ID_MOYENPAIEMENT { get; set; }
        public string ID_PLANCOMPTABLE { get; set; }
        public string ID_TRANSACTION { get; set; }
        public string ID_TRANSFERTS { get; set; }
        public string ID_TYPESCHEMACOMPTABLE { get; set; }
        public string ID_UTILISATEUR { get; set; }
        public string LIBELLE_TRANSACTION { get; set; }
        /// <summary>
        /// Credit and debit are separate doubles, each 0 when unset; nothing here requires one of
        /// them to be zero.
        /// </summary>
        public double MONTANTCREDITTRANSACTION { get; set; }
        public double MONTANTDEBITTRANSACTION { get; set; }
        public string NUMEROPIECETRANSACTION { get; set; }
        /// <summary>
        /// The piece and sequence numbers are strings, so they sort as text: "10" comes before "9".
        /// </summary>
        public string NUMEROSEQUENCETRANSACTION { get; set; }
        public string REFTRANSACTION { get; set; }
        public string STATUTTRANSACTION { get; set; }
        public string TYPEOPERATION { get; set; }
    }
}
