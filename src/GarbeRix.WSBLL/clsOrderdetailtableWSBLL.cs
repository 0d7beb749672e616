/*
 * Order lines: saves use the generic update keyed on OrderDetailID. The full list adds the product
 * header's title, information, image and SKU to each line of one order, or of all orders when
 * OE_PARAM[0] is empty.
 */
using System.Data;
using GarbeRix.BOJ;
using GarbeRix.WSTOOLS;

namespace GarbeRix.WSBLL
{
    public class clsOrderdetailtableWSBLL
    {
        public string pvgMiseajour(clsDonnee clsDonnee, clsOrderdetailtable clsOrderdetailtable, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgMiseajour("Orderdetailtable", "OrderDetailID", clsOrderdetailtable);
        }

        // OE_PARAM: [0] OrderHeaderID, empty for all.
        public DataSet pvgChargerDansDataSet(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            // The header comes from the line's own ProductHeaderID when that is set, otherwise
            // from its product detail: NULLIF turns an empty id into NULL so that COALESCE falls
            // back. The LEFT JOINs keep a line even when neither lookup finds a header, and the
            // header columns are then null.
            return clsDonnee.pvgChargerDansDataSet("SELECT D.OrderDetailID, D.OrderHeaderID, D.ProductDetailID, H.ProductHeaderID, H.ProductTitle, H.ProductInformation, H.ProductHeaderUrlImage, H.SKUCode, " +
                "D.UnitPrice, D.Quantity, D.DiscountID " +
                "FROM Orderdetailtable D LEFT JOIN Productdetailtable PD ON PD.ProductDetailID = D.ProductDetailID " +
                "LEFT JOIN Productheadertable H ON H.ProductHeaderID = COALESCE(NULLIF(D.ProductHeaderID, ''), PD.ProductHeaderID) " +
                "WHERE (@0 = '' OR D.OrderHeaderID = @0) ORDER BY D.OrderHeaderID, D.OrderDetailID",
                clsObjetEnvoi.OE_PARAM);
        }

        // OE_PARAM: [0] OrderHeaderID, empty for all.
        public DataSet pvgChargerDansDataSetPourCombo(clsDonnee clsDonnee, clsObjetEnvoi clsObjetEnvoi)
        {
            return clsDonnee.pvgChargerDansDataSet("SELECT OrderDetailID, UnitPrice FROM Orderdetailtable WHERE (@0 = '' OR OrderHeaderID = @0) ORDER BY OrderDetailID",
                clsObjetEnvoi.OE_PARAM);
        }
    }
}
