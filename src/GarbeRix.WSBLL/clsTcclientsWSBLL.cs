/*
 * Reads and saves clients, joining country, city, commune, type and status labels onto each row.
 * The column list and the FROM-with-WHERE text are kept apart so that the revenue read can place
 * two computed columns between them. One more read finds a client id from an agency and a phone
 * number.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsTcclientsWSBLL
    {
        /// <summary>
        /// Has no trailing space or comma, so extra columns must be appended starting with ", " and
        /// vapJointures must follow last.
        /// </summary>
        private const string vapSelection =
            "SELECT CL.CL_IDCLIENT, CL.CL_CODECLIENT, CL.ID_AGENCE, CL.CL_NOMPRENOMSCLIENT, CL.CL_EMAILCLIENT, CL.CL_TELEPHONECLIENT, " +
            "CL.CL_ADRESSECLIENT, CL.ID_PAYS, CL.ID_VILLE, CL.ID_COMMUNE, CL.CL_DATESAISIE, CL.CL_CODEPOSTALCLIENT, CL.TY_CODETYPECLIENT, " +
            "CL.ST_CODESTATUTCLIENT, CL.ID_UTILISATEUR, P.LIBELLE_PAYS, V.LIBELLE_VILLE, C.LIBELLE_COMMUNE, TY.TY_LIBELLETYPECLIENT, " +
            "ST.ST_LIBELLESTATUTCLIENT";
        /// <summary>
        /// Starts with a space so it joins cleanly after a column name, and already holds both
        /// optional filters, so callers only append ORDER BY; left joins keep clients whose label
        /// rows are missing.
        /// </summary>
        private const string vapJointures =
            " FROM Tcclients CL " +
            "LEFT JOIN Tcpays P ON P.ID_PAYS = CL.ID_PAYS " +
            "LEFT JOIN Tcville V ON V.ID_VILLE = CL.ID_VILLE " +
            "LEFT JOIN Tccommune C ON C.ID_COMMUNE = CL.ID_COMMUNE " +
            "LEFT JOIN Tctypeclients TY ON TY.TY_CODETYPECLIENT = CL.TY_CODETYPECLIENT " +
            "LEFT JOIN Tcstatutclient ST ON ST.ST_CODESTATUTCLIENT = CL.ST_CODESTATUTCLIENT " +
            "WHERE (@0 = '' OR CL.ID_AGENCE = @0) AND (@1 = '' OR CL.CL_IDCLIENT = @1)";

        public string pvgMiseajour(clsDonnee clsDonnee, clsTcclients clsTcclients, clsObjetEnvoi clsObjetEnvoi)
        {
            // Passes the table and CL_IDCLIENT as key column to clsDonnee.
            return clsDonnee.pvgMiseajour("Tcclients", "CL_IDCLIENT", clsTcclients);
        }

        // OE_PARAM: [0] ID_AGENCE, [1] CL_IDCLIENT, each empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Both filters are independent: ['', ''] returns every client, [agency, ''] that
            // agency's clients, and ['', id] one client whatever its agency.
            return clsDonnee.pvgChargerDansDataSet(vapSelection + vapJointures + " ORDER BY CL.CL_NOMPRENOMSCLIENT", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE, [1] CL_IDCLIENT, each empty for all. With the sum of the costs and the number of the client's transfers.
        public DataSet pvgChargerDansDataSetPlusChiffreAffaire(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // SUM over no transfers yields NULL, which COALESCE turns into 0; for example costs 10
            // and 15 give 25 and a count of 2, while a client without transfers gets 0 and 0.
            return clsDonnee.pvgChargerDansDataSet(vapSelection +
                ", CAST((SELECT COALESCE(SUM(T.COUT_TRANSFERT), 0) FROM Tctransferts T WHERE T.CL_IDCLIENT = CL.CL_IDCLIENT) AS REAL) AS CHIFFREAFFAIRES" +
                ", (SELECT COUNT(*) FROM Tctransferts T WHERE T.CL_IDCLIENT = CL.CL_IDCLIENT) AS NOMBREEXPEDITION" +
                vapJointures + " ORDER BY CL.CL_NOMPRENOMSCLIENT", clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Only the agency filter applies here; rows are id and name sorted by name.
            return clsDonnee.pvgChargerDansDataSet(
                "SELECT CL_IDCLIENT, CL_NOMPRENOMSCLIENT FROM Tcclients WHERE (@0 = '' OR ID_AGENCE = @0) ORDER BY CL_NOMPRENOMSCLIENT",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] ID_AGENCE, [1] CL_TELEPHONECLIENT. The client of the agency with that phone number;
        // CL_IDCLIENT is empty when there is none.
        public clsTcclients pvgTableLibelleSelonNumeroTelephone(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // Both conditions are plain equalities, so an empty value matches only an empty stored
            // value; when several clients share the phone, ORDER BY with LIMIT 1 picks the lowest
            // CL_IDCLIENT, and only that field of the returned object is set.
            return new clsTcclients
            {
                CL_IDCLIENT = clsDonnee.pvgValeur("SELECT CL_IDCLIENT FROM Tcclients WHERE ID_AGENCE = @0 AND CL_TELEPHONECLIENT = @1 ORDER BY CL_IDCLIENT LIMIT 1",
                    clsObjetEnvoi.OE_PARAM)
            };
        }
    }
}
