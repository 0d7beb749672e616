using System;
using System.Globalization;

namespace WEB.WSTOOLS.clsDate
{
    public static class ClasseDate
    {
        // A stored date shown as dd/MM/yyyy; what is not a date is given back as it came.
        public static string pvgFormaterDate(string vppDate)
        {
            DateTime vlDate;
            if (DateTime.TryParse(vppDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out vlDate))
                return vlDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            return vppDate;
        }
    }
}

namespace GarbeRix.WSTOOLS
{
    public static class clsNombreMontant
    {
        public static class ClasseNombre
        {
            // An amount ("M") with its thousands grouped by spaces: "1250000" gives "1 250 000".
            public static string pvgFormatageEnMillier(string vppMontant, string vppType)
            {
                decimal vlMontant;
                if (!decimal.TryParse(vppMontant, NumberStyles.Any, CultureInfo.CurrentCulture, out vlMontant)) return vppMontant;
                var vlFormat = new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalSeparator = "," };
                return vlMontant.ToString("#,0.##", vlFormat);
            }
        }
    }

    public static class Enumerator
    {
        public enum enumAppConfig { OE_D, OE_X }
    }
}
