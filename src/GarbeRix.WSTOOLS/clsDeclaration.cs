using System.Configuration;
using System.Web;

namespace GarbeRix.WSTOOLS
{
    public class clsDeclaration
    {
        // Folder of the e-mail templates (setting PATHhtmlTemplate, from the program's folder), ending with a separator.
        public static string PATHhtmlTemplate = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["PATHhtmlTemplate"] ?? "");
        // The form's id_qr and uploaded file of the current pvgUPloadQRCODEFile call.
        [System.ThreadStatic] public static string[] id_qr;
        [System.ThreadStatic] public static HttpPostedFileBase DOCUMENT_FICHIER;
    }
}
