/*
 * Sends French-language HTML notification emails over SMTP for appointments, consultations,
 * messages, documents, projects and transfer requests. Every public method works the same way: it
 * forces TLS 1.2, reads the Host, EnableSsl, UserName, Password and Port app settings, builds its
 * own SmtpClient, fills an HTML template with HTML-encoded caller values, and sends the result
 * with the UserName setting as the From address. The methods share no fields, so each call stands
 * alone and callers may use them in any order. Configuration and address errors are thrown to the
 * caller, while send errors are caught and only written to the console. Three methods send an
 * admin message first and then a client message, and only SendConsultationEmails changes the
 * thread culture.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace GarbeRix.WCF.Utilities
{
    /// <summary>
    /// Stateless helper with no fields or constructor logic, so one instance can serve many calls.
    /// Each method rebuilds its SMTP client from configuration, which means a change to the app
    /// settings takes effect on the next call, as far as the configuration system reloads them. A
    /// failure reading settings or building a MailMessage escapes the method. A failure inside
    /// SmtpClient.Send is swallowed, and the method returns normally with only a console line as
    /// evidence.
    /// </summary>
    public class EmailService
    {
        /// <summary>
        /// Notifies the admin of a new appointment request and confirms it to the client with a
        /// second message. Both bodies list the same subject, date and type, and only the client
        /// copy greets clientName. The subjects are fixed English strings while the bodies are
        /// French. The date uses whatever culture the calling thread has at that moment, so the
        /// month name can change if SendConsultationEmails ran earlier on the same thread.
        /// </summary>
        public void SendAppointmentEmails(string adminEmail, string clientEmail, string clientName, string subject, DateTime dateTime, string type)
        {
            // ServicePointManager.SecurityProtocol is process-wide, so this assignment replaces
            // the allowed protocol set for every later outbound connection in the application, not
            // just this send. Only TLS 1.2 is allowed after it runs, so a server that offers only
            // older versions fails the handshake, and that failure surfaces inside the try block
            // below.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // AppSettings returns null for a missing key rather than throwing. A null host is
            // accepted by the SmtpClient constructor, and the error only appears at Send, where
            // the catch block below swallows it.
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Convert.ToBoolean returns false for a missing (null) setting and accepts "true" or
            // "false" in any letter case. Any other text throws a FormatException here, before the
            // try block, so that exception reaches the caller.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This one setting serves as both the SMTP login name and the From address of every
            // message built below. It therefore has to be a well-formed email address, or the
            // MailMessage constructor throws.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // int.Parse throws when the Port key is missing (ArgumentNullException) or not a whole
            // number (FormatException). Both happen outside the try block and propagate to the
            // caller. A negative value is rejected by the SmtpClient constructor on the next line.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]); 

            // A new client is created per call with explicit credentials, so no default Windows
            // credentials are sent. EnableSsl turns on STARTTLS or SSL for this connection only,
            // while the protocol version was fixed process-wide above.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // Email to Admin
            string adminSubject = "New Appointment Request Received";
            // The verbatim interpolated string would need every double quote doubled, so the HTML
            // attributes use single quotes instead. Caller text passes through
            // WebUtility.HtmlEncode, so a subject such as "A<B & C" appears literally instead of
            // being read as markup. The date hole uses the thread's current culture: 5 March 2025
            // 14:30 renders as "05 March 2025 14:30" under en-US and "05 mars 2025 14:30" under
            // fr-FR. HH gives 24-hour time.
            string adminBody = $@"
                <html>
                  <body style='font-family: Arial, sans-serif; color: #333;'>
                    <h2 style='color:#2c3e50;'>Nouvelle demande de rendez-vous</h2>
                    <p>Bonjour,</p>
                    <p>Vous avez reçu une nouvelle demande de rendez-vous.</p>
                    <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f9f9f9;'>
                      <p><b>📌 Détails de la demande :</b></p>
                      <ul>
                        <li><b>Sujet :</b> {WebUtility.HtmlEncode(subject)}</li>
                        <li><b>Date et heure :</b> {dateTime:dd MMMM yyyy HH:mm}</li>
                        <li><b>Type :</b> {WebUtility.HtmlEncode(type)}</li>
                      </ul>
                    </div>
                    <p>Veuillez vous connecter au panneau d’administration pour traiter cette demande.</p>
                    <p>Cordialement,<br/>Votre système de gestion de rendez-vous</p>
                  </body>
                </html>
            ";

            // The MailMessage constructor checks both addresses. A null address throws
            // ArgumentNullException, an empty one throws ArgumentException, and a malformed one
            // throws FormatException. All of these occur before the try block, so a bad adminEmail
            // aborts the call before anything is sent.
            var adminMail = new MailMessage(username, adminEmail, adminSubject, adminBody);
            // Without this flag the recipient would see the raw tags as plain text.
            adminMail.IsBodyHtml = true;

            // Email to Client


            string clientSubject = "Your Appointment Request Has Been Received";
            // This body is the only place clientName appears in this method. The subject, date and
            // type are encoded and formatted the same way as in the admin body, so both recipients
            // see identical details.
            string clientBody = $@"
            <html>
              <body style='font-family: Arial, sans-serif; color: #333;'>
                <h2 style='color:#27ae60;'>Confirmation de votre demande de rendez-vous</h2>
                <p>Bonjour {WebUtility.HtmlEncode(clientName)},</p>
                <p>Nous avons bien reçu votre demande de rendez-vous. Voici les détails que vous avez soumis :</p>
                <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f9f9f9;'>
                  <ul>
                    <li><b>Sujet :</b> {WebUtility.HtmlEncode(subject)}</li>
                    <li><b>Date et heure :</b> {dateTime:dd MMMM yyyy HH:mm}</li>
                    <li><b>Type :</b> {WebUtility.HtmlEncode(type)}</li>
                  </ul>
                </div>
                <p>Votre demande est actuellement en cours de traitement.<br/>
                Vous recevrez un autre email une fois votre rendez-vous confirmé.</p>
                <p>Merci pour votre confiance.<br/>Cordialement,<br/>L’équipe de support</p>
              </body>
            </html>
            ";

            // A malformed clientEmail throws here, after the admin message has been built but
            // before either message is sent.
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody);
            // Marks the client body as HTML, the same as the admin message.
            clientMail.IsBodyHtml = true;
            // The try block covers only the network sends. Setting parsing and message
            // construction above it are outside the block and can still throw to the caller.
            try
            {
                // The admin message goes first. If it throws, for example because of an
                // authentication or connection failure, control jumps to the catch block and the
                // client never receives a confirmation.
                smtp.Send(adminMail);
                // This runs only after the admin send has succeeded. If this call fails, the admin
                // has been notified but the client has not, and the caller is not told which send
                // failed.
                smtp.Send(clientMail);
                // The only success signal is console output, because the method returns void and
                // has no return value or log sink.
                Console.WriteLine("Emails sent successfully.");
            }
            catch (Exception ex)
            {
                // Only ex.Message is written, so inner exceptions and the stack trace are lost.
                // The exception is not rethrown, so callers cannot tell a failed send from a
                // successful one.
                Console.WriteLine("Error sending emails: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles a consultation request: the admin gets the full details, including the client's
        /// name and email address, and the client gets a fixed French acknowledgement with the
        /// studio's contact block. The client body uses none of subject, dateTime or type. This is
        /// the only method in the class that changes the thread culture before formatting dates.
        /// </summary>
        public void SendConsultationEmails(string adminEmail, string clientEmail, string clientName, string subject, DateTime dateTime, string type)
        {

        
            // Builds the en-US culture so that "MMMM" below yields English month names. For
            // example, 14 June 2025 10:00 renders as "14 June 2025 10:00" in the admin body, even
            // though the rest of the text is French.
            var culture = new System.Globalization.CultureInfo("en-US");
            // The culture is set on the current thread and never restored. Any later date or
            // number formatting on this thread uses en-US, including the other methods of this
            // class when they run afterwards on the same thread, such as the FCFA amount grouping
            // in SendLienPaiementTransfertEmail. CurrentUICulture is left unchanged.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;


            // This is the same process-wide TLS 1.2 switch as in every other method of this class.
            // It runs after the culture change, and the two settings are independent.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // A missing key yields null, and the error then appears at Send, inside the catch
            // block.
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Invalid text throws before the try block, and a missing key reads as false.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // Serves as both the login name and the sender address for both messages.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // Passed unchanged into NetworkCredential, and a missing value becomes a null
            // password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A missing or non-numeric Port throws to the caller before any mail is built.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // Built per call with explicit credentials, and the instance is used only within this
            // method.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // Email to Admin
            string adminSubject = "Nouvelle demande de consultation reçue";
            // Unlike the appointment template, this admin body also lists the client's name and
            // email address, each HTML-encoded. The date is formatted under en-US because of the
            // culture set at the top of the method.
            string adminBody = $@"
            <html>
              <body style='font-family: Arial, sans-serif; color: #333;'>
                <h2 style='color:#2c3e50;'>Nouvelle demande de consultation</h2>
                <p>Bonjour,</p>
                <p>Vous avez reçu une nouvelle demande de consultation.</p>
                <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f9f9f9;'>
                  <p><b>📌 Détails de la demande :</b></p>
                  <ul>
                    <li><b>Sujet :</b> {WebUtility.HtmlEncode(subject)}</li>
                    <li><b>Client :</b> {WebUtility.HtmlEncode(clientName)}</li>
                    <li><b>Email :</b> {WebUtility.HtmlEncode(clientEmail)}</li>
                    <li><b>Date et heure :</b> {dateTime:dd MMMM yyyy HH:mm}</li>
                    <li><b>Type :</b> {WebUtility.HtmlEncode(type)}</li>
                  </ul>
                </div>
                <p>Veuillez vous connecter au panneau d’administration pour traiter cette demande.</p>
                <p>Cordialement,<br/>Votre système de gestion de rendez-vous</p>
              </body>
            </html>";


            // Address validation for adminEmail happens here, outside the try block.
            var adminMail = new MailMessage(username, adminEmail, adminSubject, adminBody);
            adminMail.IsBodyHtml = true;

            // Email to Client

            string clientSubject = "Confirmation de demande de consultation – Atelier Nova Création";
            // The client body only interpolates clientName. The rest is fixed text, including the
            // promised response window and the contact block, so this body stays the same whatever
            // subject, date or type the caller passed.
            string clientBody = $@"
            <html>
                <body style='font-family: Arial, sans-serif; color: #333;'>
                <h2 style='color:#27ae60;'>Confirmation de demande de consultation – Atelier Nova Création</h2>
                <p>Cher {WebUtility.HtmlEncode(clientName)},</p>
                <p>Merci d’avoir sollicité une consultation avec <b>Atelier Nova Création</b>. Votre demande a été reçue avec succès.</p>
                <p>
                    Un membre de notre équipe examinera votre demande et vous contactera dans un délai de <b>24 à 48 heures ouvrables</b> pour confirmer la date, l’heure et les détails du service.
                    Si l’horaire que vous avez choisi n’est pas disponible, nous vous proposerons l’alternative la plus proche.
                </p>
                <p>
                    Si vous avez des questions urgentes, veuillez nous appeler directement au <b>+225 0000000000</b> ou répondre à cet email.
                </p>
                <p>Nous vous remercions pour votre confiance et avons hâte de vous parler bientôt.</p>

                <p>Cordialement,</p>
                <p><b>L’équipe Atelier Nova Création</b><br/>
                Téléphone : +225 0000000000<br/>
                Email : contact@nova-creation.example<br/>
                Site web : <a href='http://www.nova-creation.example'>http://www.nova-creation.example</a></p>

                <p>🎬 Partenaire créatif pour donner vie à vos projets audiovisuels<br/>
                📹 Production vidéo | 🎨 Motion design | 📷 Photographie | 💡 Stratégie créative</p>

                </body>
            </html>";

            // A malformed clientEmail throws here, before either message is sent.
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody);
            clientMail.IsBodyHtml = true;
            // Only the two sends are guarded by this block.
            try
            {
                // The admin message goes first, and a failure here skips the client message
                // entirely.
                smtp.Send(adminMail);
                // Reached only if the admin send succeeded.
                smtp.Send(clientMail);
                Console.WriteLine("Emails sent successfully.");
            }
            catch (Exception ex)
            {
                // The error is logged to the console and swallowed, so the caller sees a normal
                // return either way.
                Console.WriteLine("Error sending emails: " + ex.Message);
            }
        }

        /// <summary>
        /// Forwards a contact-form message to the admin and acknowledges it to the client. The
        /// structure matches SendConsultationEmails, except that this method does not set the
        /// thread culture, so the admin date's month name depends on the calling thread's culture
        /// or on an earlier SendConsultationEmails call on that thread.
        /// </summary>
        public void SendMessageEmails(string adminEmail, string clientEmail, string clientName, string subject, DateTime dateTime, string type)
        {
            // Process-wide TLS 1.2, set before any connection is opened.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // A null host from a missing key shows up only when Send runs.
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // A missing key reads as false, and any text other than true or false throws here.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This account name doubles as the From address.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // This value is the SMTP password paired with UserName.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // Parsing errors escape the method here, before the try block.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]); 

            // A fresh client is built for this call.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // Email to Admin
            string adminSubject = "Nouveau message reçu";
            // Lists the subject, the client name and email, the date and the type, each caller
            // string HTML-encoded. The date format "dd MMMM yyyy HH:mm" gives, for example, "02
            // January 2025 09:05" under en-US.
            string adminBody = $@"
            <html>
              <body style='font-family: Arial, sans-serif; color: #333;'>
                <h2 style='color:#2c3e50;'>Nouveau message</h2>
                <p>Bonjour,</p>
                <p>Vous avez reçu un nouveau message.</p>
                <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f9f9f9;'>
                  <p><b>📌 Détails du message :</b></p>
                  <ul>
                    <li><b>Sujet :</b> {WebUtility.HtmlEncode(subject)}</li>
                    <li><b>Client :</b> {WebUtility.HtmlEncode(clientName)}</li>
                    <li><b>Email :</b> {WebUtility.HtmlEncode(clientEmail)}</li>
                    <li><b>Date et heure :</b> {dateTime:dd MMMM yyyy HH:mm}</li>
                    <li><b>Type :</b> {WebUtility.HtmlEncode(type)}</li>
                  </ul>
                </div>
                <p>Veuillez vous connecter au panneau d’administration pour traiter cette demande.</p>
                <p>Cordialement,<br/>Votre système de gestion de rendez-vous</p>
              </body>
            </html>";


            // The From address is the UserName setting, and the To address is adminEmail. Both are
            // validated here.
            var adminMail = new MailMessage(username, adminEmail, adminSubject, adminBody);
            adminMail.IsBodyHtml = true;

            // Email to Client

            string clientSubject = "Message reçu – Atelier Nova Création";
            // The client body interpolates only the encoded clientName. The message subject and
            // details are not echoed back to the client.
            string clientBody = $@"
                <html>
                  <body style='font-family: Arial, sans-serif; color: #333;'>
                    <h2 style='color:#27ae60;'>Message reçu – Atelier Nova Création</h2>
                    <p>Cher {WebUtility.HtmlEncode(clientName)},</p>
                    <p>Merci de contacter <b>Atelier Nova Création</b>. Nous avons bien reçu votre message et notre équipe l’examinera sous peu.</p>
                    <p>Un membre de notre personnel répondra à votre demande dans un délai de <b>24 à 48 heures ouvrables</b>.  
                    Si votre demande nécessite une attention urgente, n’hésitez pas à nous appeler directement au <b>+225 0000000000</b>.</p>
                    <p>Nous vous remercions pour votre confiance et avons hâte de vous répondre.</p>
                    <p>Cordialement,<br/><b>L’équipe Atelier Nova Création</b></p>
                    <p>
                      Téléphone : +225 0000000000<br/>
                      Email : <a href='mailto:contact@nova-creation.example'>contact@nova-creation.example</a><br/>
                      Site web : <a href='http://www.nova-creation.example'>http://www.nova-creation.example</a>
                    </p>
                        <p>🎬 Partenaire créatif pour donner vie à vos projets audiovisuels<br/>
                        📹 Production vidéo | 🎨 Motion design | 📷 Photographie | 💡 Stratégie créative</p>

                  </body>
                </html>";

            // Constructed before the sends so that address errors surface before anything goes
            // out.
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody);
            clientMail.IsBodyHtml = true;

            // Guards the two sends only.
            try
            {
                // The admin copy goes first, and a failure here means the client copy is never
                // attempted.
                smtp.Send(adminMail);
                smtp.Send(clientMail);
                Console.WriteLine("Emails sent successfully.");
            }
            catch (Exception ex)
            {
                // Swallowed after logging the message text, with no rethrow.
                Console.WriteLine("Error sending emails: " + ex.Message);
            }
        }

        /// <summary>
        /// Sends one client-only message announcing a new status for a request. newStatus and
        /// subject are HTML-encoded. lastUpdate is the only date shown in the mail and is formatted
        /// with the thread's current culture.
        /// </summary>
        public void SendRequestStatusUpdateEmail(  string clientEmail,   string clientName,   string subject,   string newStatus,   DateTime lastUpdate)
        {
            // The same process-wide TLS 1.2 switch as in every other method here.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;






            string dateString = "09/30/2025 09:00"; 

            DateTime dateTime = DateTime.ParseExact(dateString, "MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);

            string format1 = dateTime.ToString("MMMM dd, yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture); 
            string format2 = dateTime.ToString("MM/dd/yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);   

            Console.WriteLine("Format anglais long : " + format1);
            Console.WriteLine("Format anglais court : " + format2);







            // Settings are read after the console output above. A bad EnableSsl or Port value
            // therefore throws only after those lines have been printed.
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Strict true or false parse, with a missing key read as false.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This account name is the sender of the status email.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // This value is the SMTP password for that account.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A non-numeric or missing Port throws to the caller here.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // One client is built per call and used for a single send.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

          
            // Email to Client

            string clientSubject = "Mise à jour de votre demande – Atelier Nova Création";
            // The status box shows the encoded subject and newStatus, plus lastUpdate in "dd MMMM
            // yyyy HH:mm" form. For example, 30 September 2025 09:00 renders as "30 September 2025
            // 09:00" under en-US.
            string clientBody = $@"
                <html>
                  <body style='font-family: Arial, sans-serif; color: #333;'>
                    <h2 style='color:#2980b9;'>Mise à jour du statut de votre demande – Atelier Nova Création</h2>
                    <p>Cher {WebUtility.HtmlEncode(clientName)},</p>
                    <p>Nous souhaitons vous informer que le statut de votre demande a été mis à jour par notre administrateur :</p>
                    <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f0f8ff;'>
                      <p><b>📌 Détails de la demande :</b></p>
                      <ul>
                        <li><b>Sujet :</b> {WebUtility.HtmlEncode(subject)}</li>
                        <li><b>Nouveau statut :</b> {WebUtility.HtmlEncode(newStatus)}</li>
                        <li><b>Dernière mise à jour :</b> {lastUpdate:dd MMMM yyyy HH:mm}</li>
                      </ul>
                    </div>
                    <p>Cette mise à jour reflète l’avancement de votre demande au sein de notre système.  
                    Notre équipe continuera à suivre votre dossier jusqu’à son achèvement.</p>
                    <p>Si vous avez des questions ou souhaitez des précisions supplémentaires, n’hésitez pas à nous contacter au <b>+225 0000000000</b> ou à répondre directement à cet email.</p>
                    <p>Merci de votre confiance en <b>Atelier Nova Création</b>. Nous restons à votre service.</p>
                    <p>Cordialement,<br/><b>L’équipe Atelier Nova Création</b></p>
                    <p>
                      Téléphone : +225 0000000000<br/>
                      Email : <a href='mailto:contact@nova-creation.example'>contact@nova-creation.example</a><br/>
                      Site web : <a href='http://www.nova-creation.example'>http://www.nova-creation.example</a>
                    </p>
                    <p>🎬 Partenaire créatif pour donner vie à vos projets audiovisuels<br/>
                    📹 Production vidéo | 🎨 Motion design | 📷 Photographie | 💡 Stratégie créative</p>

                  </body>
                </html>";

            // clientEmail is validated by the constructor here, outside the try block.
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody);
            clientMail.IsBodyHtml = true;

            // Only the send is inside the try block.
            try
            {
                // The only network call in this method.
                smtp.Send(clientMail);
                Console.WriteLine("Status update email sent successfully.");
            }
            catch (Exception ex)
            {
                // Failure is reported on the console alone, and the method still returns normally.
                Console.WriteLine("Error sending status update email: " + ex.Message);
            }
        }


        /// <summary>
        /// Tells a client that one of their documents has a new status. The layout mirrors
        /// SendRequestStatusUpdateEmail, but shows the document name in place of a subject and uses
        /// a different accent colour.
        /// </summary>
        public void SendDocumentStatusUpdateEmail(
         string clientEmail,
         string clientName,
         string documentName,
         string newStatus,
         DateTime lastUpdate)
        {
            // Forces TLS 1.2 for the whole process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // A missing Host surfaces only at Send.
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Invalid text throws here, and a missing key reads as false.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is both the login and the From address.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password, paired with UserName.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // Parse failures propagate before any mail is built.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // A fresh client is built for each call.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // Email vers le client
            string clientSubject = "Mise à jour du statut du document – Atelier Nova Création";
            // documentName and newStatus are encoded, so a name such as "Plan <v2>.pdf" appears
            // verbatim. lastUpdate includes both the date and the 24-hour time.
            string clientBody = $@"
                <html>
                  <body style='font-family: Arial, sans-serif; color: #333;'>
                    <h2 style='color:#8e44ad;'>Mise à jour du statut du document – Atelier Nova Création</h2>
                    <p>Cher {WebUtility.HtmlEncode(clientName)},</p>
                    <p>Nous souhaitons vous informer que le statut de votre document a été mis à jour par notre administrateur :</p>
                    <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#fdf6ff;'>
                      <p><b>📄 Détails du document :</b></p>
                      <ul>
                        <li><b>Nom du document :</b> {WebUtility.HtmlEncode(documentName)}</li>
                        <li><b>Nouveau statut :</b> {WebUtility.HtmlEncode(newStatus)}</li>
                        <li><b>Dernière mise à jour :</b> {lastUpdate:dd MMMM yyyy HH:mm}</li>
                      </ul>
                    </div>
                    <p>Cette modification reflète l’avancement de votre dossier dans notre système.  
                    Notre équipe continuera de suivre et de monitorer votre demande jusqu’à sa finalisation.</p>
                    <p>Si vous avez des questions ou souhaitez plus de précisions, veuillez nous contacter au <b>+225 0000000000</b> ou répondre directement à cet email.</p>
                    <p>Merci d’avoir choisi <b>Atelier Nova Création</b>. Nous nous engageons à vous accompagner à chaque étape.</p>
                    <p>Cordialement,<br/><b>L’équipe Atelier Nova Création</b></p>
                    <p>
                      Téléphone : +225 0000000000<br/>
                      Email : <a href='mailto:contact@nova-creation.example'>contact@nova-creation.example</a><br/>
                      Site web : <a href='http://www.nova-creation.example'>http://www.nova-creation.example</a>
                    </p>
                        <p>🎬 Partenaire créatif pour donner vie à vos projets audiovisuels<br/>
                        📹 Production vidéo | 🎨 Motion design | 📷 Photographie | 💡 Stratégie créative</p>

                  </body>
                </html>";

            // A malformed clientEmail throws here, to the caller.
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody);
            clientMail.IsBodyHtml = true;

            try
            {
                // A single send, guarded by the try block.
                smtp.Send(clientMail);
                Console.WriteLine("Document status update email sent successfully.");
            }
            catch (Exception ex)
            {
                // Swallowed after logging only the exception message.
                Console.WriteLine("Error sending document status update email: " + ex.Message);
            }
        }

        /// <summary>
        /// Confirms to a client that a document they submitted has been recorded. It shows the
        /// encoded document name and creationDate with its time, in the current thread culture.
        /// </summary>
        public void SendNewDocumentNotificationEmail(
          string clientEmail,
         string clientName,
          string documentName,
         DateTime creationDate)
        {
            // Process-wide TLS 1.2, as in every other method of this class.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // A null Host from a missing key fails later, inside Send.
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // This Boolean setting throws on text other than true or false.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value serves as the sender address and the login name.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password for that login.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A Port parse failure escapes to the caller.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // A client is built for this one message.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // A fixed French subject line with no caller values in it.
            string clientSubject = "Document reçu – Atelier Nova Création";
            // The reception date is creationDate formatted as "dd MMMM yyyy HH:mm". For example, 3
            // February 2025 16:45 renders as "03 February 2025 16:45" under en-US.
            string clientBody = $@"
                <html>
                  <body style='font-family: Arial, sans-serif; color: #333;'>
                    <h2 style='color:#16a085;'>Document reçu – Atelier Nova Création</h2>
                    <p>Cher {WebUtility.HtmlEncode(clientName)},</p>
                    <p>Nous vous confirmons la bonne réception de votre document. Celui-ci a été enregistré avec succès dans notre système et sera traité dans les plus brefs délais par notre équipe.</p>
                    <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f9f9f9;'>
                      <p><b>📄 Détails du document :</b></p>
                      <ul>
                        <li><b>Nom du document :</b> {WebUtility.HtmlEncode(documentName)}</li>
                        <li><b>Date de réception :</b> {creationDate:dd MMMM yyyy HH:mm}</li>
                      </ul>
                    </div>
                    <p>Nous vous informerons dès que le traitement de votre document sera terminé.  
                    Si vous avez des questions ou besoin d’assistance, n’hésitez pas à contacter notre équipe support.</p>
                    <p>Merci de votre confiance en <b>Atelier Nova Création</b>. Nous restons à votre entière disposition.</p>
                    <p>Cordialement,<br/><b>L’équipe Atelier Nova Création</b></p>
                    <p>
                      Téléphone : +225 0000000000<br/>
                      Email : <a href='mailto:contact@nova-creation.example'>contact@nova-creation.example</a><br/>
                      Site web : <a href='http://www.nova-creation.example'>www.nova-creation.example</a>
                    </p>
                    <p>🎬 Partenaire créatif pour donner vie à vos projets audiovisuels<br/>
                    📹 Production vidéo | 🎨 Motion design | 📷 Photographie | 💡 Stratégie créative</p>
                  </body>
                </html>";

            // The address check for clientEmail happens here, outside the try block.
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody);
            clientMail.IsBodyHtml = true;

            try
            {
                // The only send, and its failure is caught just below.
                smtp.Send(clientMail);
                Console.WriteLine("New document notification email sent successfully.");
            }
            catch (Exception ex)
            {
                // The error text goes to the console, and the caller is not informed.
                Console.WriteLine("Error sending new document notification email: " + ex.Message);
            }
        }

        /// <summary>
        /// Alerts the admin that a client uploaded a document. The body lists only the client's
        /// name, the document name and the upload date, and it omits the client's email address.
        /// Only the admin address receives a message, and no client copy is sent.
        /// </summary>
        public void SendAdminNewDocumentAlertEmail(
            string adminEmail,
            string clientName,
            string documentName,
            DateTime creationDate)
        {
            // Process-wide TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // A missing key gives null, and the failure then happens inside Send.
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Throws outside the try block on text other than true or false.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is the From address of the admin alert.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A missing or non-numeric value throws before any mail is built.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // This client is used only for the alert below.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // A fixed subject with no caller values, so every alert shares the same subject line.
            string adminSubject = "Nouveau document téléchargé par un client – Atelier Nova Création";
            // clientName and documentName are HTML-encoded, and creationDate shows both the date
            // and the time. The closing block is shorter than in the client templates and carries
            // only a site link.
            string adminBody = $@"
                <html>
                  <body style='font-family: Arial, sans-serif; color: #333;'>
                    <h2 style='color:#c0392b;'>📢 Nouveau document téléchargé par un client</h2>
                    <p>Bonjour Administrateur,</p>
                    <p>Un client vient de télécharger un nouveau document dans le système. Voici les détails :</p>
                    <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#fff6f6;'>
                      <p><b>👤 Informations sur le client :</b></p>
                      <ul>
                        <li><b>Nom :</b> {WebUtility.HtmlEncode(clientName)}</li>
                      </ul>
                      <p><b>📄 Détails du document :</b></p>
                      <ul>
                        <li><b>Nom du document :</b> {WebUtility.HtmlEncode(documentName)}</li>
                        <li><b>Date de téléchargement :</b> {creationDate:dd MMMM yyyy HH:mm}</li>
                      </ul>
                    </div>
                    <p>Veuillez vous connecter au portail administrateur pour examiner et traiter ce document.</p>
                    <p>Cordialement,<br/><b>Système Atelier Nova Création</b></p>
                    <p>
                      Site web : <a href='http://www.nova-creation.example'>http://www.nova-creation.example</a>
                    </p>
                  </body>
                </html>";

            // A bad adminEmail throws here, to the caller.
            var adminMail = new MailMessage(username, adminEmail, adminSubject, adminBody);
            adminMail.IsBodyHtml = true;

            try
            {
                // A single guarded send.
                smtp.Send(adminMail);
                Console.WriteLine("Admin alert email sent successfully.");
            }
            catch (Exception ex)
            {
                // Logged to the console and swallowed.
                Console.WriteLine("Error sending admin alert email: " + ex.Message);
            }
        }











        /// <summary>
        /// Tells a client that work on their project has started. Both the inline sentence and the
        /// summary box show startDate as a date without a time, "dd MMMM yyyy". projectTitle is
        /// encoded in both places, so the same text appears twice.
        /// </summary>
        public void SendProcessingStartedEmail(
          string clientEmail,
        string clientName,
        string projectTitle,
        DateTime startDate)
        {
            // Process-wide TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // 🔧 Configuration SMTP
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Invalid text throws before the try block.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is the login and the sender.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A Port parse failure reaches the caller.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // A new client is built per call.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // 💬 Sujet et contenu
            string clientSubject = "🚀 Démarrage du traitement de votre demande – Atelier Nova Création";
            // startDate drops its time part through the "dd MMMM yyyy" format. For example, 7
            // April 2025 08:30 renders as "07 April 2025" under en-US. The title is wrapped in
            // French guillemets after encoding, and encoding leaves those guillemets as they are.
            string clientBody = $@"
        <html>
          <body style='font-family: Arial, sans-serif; color: #333;'>
            <h2 style='color:#8e44ad;'>Démarrage du traitement de votre demande</h2>
            <p>Cher {WebUtility.HtmlEncode(clientName)},</p>
            <p>
              Nous avons le plaisir de vous informer que le traitement de votre demande relative à votre projet 
              <b>« {WebUtility.HtmlEncode(projectTitle)} »</b> a officiellement démarré ce jour (<b>{startDate:dd MMMM yyyy}</b>).
            </p>
            <p>
              Notre équipe créative est à pied d’œuvre pour donner vie à votre vision.
              Vous recevrez des mises à jour à chaque étape importante du processus.
            </p>
            
            <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#fdf6ff;'>
              <p><b>📄 Informations du projet :</b></p>
              <ul>
                <li><b>Nom du client :</b> {WebUtility.HtmlEncode(clientName)}</li>
                <li><b>Titre du projet :</b> {WebUtility.HtmlEncode(projectTitle)}</li>
                <li><b>Date de début :</b> {startDate:dd MMMM yyyy}</li>
              </ul>
            </div>

            <p>
              Si vous avez des questions ou souhaitez suivre l’avancement de votre projet, 
              n’hésitez pas à nous contacter à tout moment au <b>+225 0000000000</b> ou à répondre à ce courriel.
            </p>

            <p>Merci pour votre confiance en <b>Atelier Nova Création</b>.  
            Nous avons hâte de réaliser ensemble un projet exceptionnel.</p>

            <p>Cordialement,<br/><b>L’équipe Atelier Nova Création</b></p>

            <p>
              📞 Téléphone : +225 0000000000<br/>
              📧 Email : <a href='mailto:contact@nova-creation.example'>contact@nova-creation.example</a><br/>
              🌐 Site web : <a href='http://www.nova-creation.example'>www.nova-creation.example</a>
            </p>

            <p>🎬 Votre partenaire créatif pour donner vie à vos projets audiovisuels<br/>
            📹 Production vidéo | 🎨 Motion design | 📷 Photographie | 💡 Stratégie créative</p>
          </body>
        </html>";

            // 📧 Construction du message
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody)
            {
                IsBodyHtml = true
            };

            // 🚀 Envoi
            try
            {
                // The only network call. A failure here lands in the catch block below.
                smtp.Send(clientMail);
                // Success is reported on the console only.
                Console.WriteLine("✅ Email de démarrage du traitement envoyé avec succès.");
            }
            catch (Exception ex)
            {
                // Only the message text is kept, and the exception is not rethrown.
                Console.WriteLine("❌ Erreur lors de l’envoi de l’email : " + ex.Message);
            }
        }



        /// <summary>
        /// Tells a client that their project is finished. The structure matches
        /// SendProcessingStartedEmail, and completionDate is likewise shown without a time.
        /// </summary>
        public void SendProcessingCompletedEmail(
         string clientEmail,
        string clientName,
        string projectTitle,
        DateTime completionDate)
        {
            // Process-wide TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // 🔧 Configuration SMTP
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // A missing key reads as false, and other text throws.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is the sender address and the login name.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A parse failure escapes before any mail is built.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // A client is built for this call only.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // 💬 Sujet et contenu de l’email
            string clientSubject = "✅ Traitement de votre demande terminé – Atelier Nova Création";
            // clientName and projectTitle are each encoded twice, once in the greeting or sentence
            // and once in the summary box. completionDate uses "dd MMMM yyyy", so 30 June 2025
            // renders as "30 June 2025" under en-US.
            string clientBody = $@"
    <html>
      <body style='font-family: Arial, sans-serif; color: #333;'>
        <h2 style='color:#27ae60;'>Finalisation de votre projet – Atelier Nova Création</h2>
        <p>Cher {WebUtility.HtmlEncode(clientName)},</p>

        <p>
          Nous avons le plaisir de vous informer que le traitement de votre demande concernant le projet 
          <b>« {WebUtility.HtmlEncode(projectTitle)} »</b> est désormais <b>terminé</b>.
        </p>

        <p>
          Notre équipe a mis tout son savoir-faire et sa créativité au service de votre projet afin d’en garantir la qualité et la réussite.
          Vous pouvez dès à présent consulter le résultat final ou télécharger les livrables associés via votre espace client.
        </p>

        <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f9fff9;'>
          <p><b>📄 Informations du projet :</b></p>
          <ul>
            <li><b>Nom du client :</b> {WebUtility.HtmlEncode(clientName)}</li>
            <li><b>Titre du projet :</b> {WebUtility.HtmlEncode(projectTitle)}</li>
            <li><b>Date de finalisation :</b> {completionDate:dd MMMM yyyy}</li>
          </ul>
        </div>

        <p>
          Nous espérons que le résultat est à la hauteur de vos attentes.
          Si vous souhaitez apporter des ajustements ou obtenir un suivi post-projet, notre équipe reste disponible pour vous accompagner.
        </p>

        <p>
          Merci d’avoir fait confiance à <b>Atelier Nova Création</b>.  
          Votre satisfaction est notre plus belle récompense.
        </p>

        <p>Cordialement,<br/><b>L’équipe Atelier Nova Création</b></p>

        <p>
          📞 Téléphone : +225 0000000000<br/>
          📧 Email : <a href='mailto:contact@nova-creation.example'>contact@nova-creation.example</a><br/>
          🌐 Site web : <a href='http://www.nova-creation.example'>www.nova-creation.example</a>
        </p>

        <p>🎬 Votre partenaire créatif pour donner vie à vos projets audiovisuels<br/>
        📹 Production vidéo | 🎨 Motion design | 📷 Photographie | 💡 Stratégie créative</p>
      </body>
    </html>";

            // 📧 Construction du message
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody)
            {
                IsBodyHtml = true
            };

            // 🚀 Envoi
            try
            {
                // A single send, guarded by the try block.
                smtp.Send(clientMail);
                // A console message only, with no return value.
                Console.WriteLine("✅ Email de fin de traitement envoyé avec succès.");
            }
            catch (Exception ex)
            {
                // The failure is logged and then swallowed.
                Console.WriteLine("❌ Erreur lors de l’envoi de l’email : " + ex.Message);
            }
        }


        /// <summary>
        /// Tells a client that a closed project has been reopened. reopenDate appears twice, both
        /// times as a date without a time.
        /// </summary>
        public void SendProjectReopenedEmail(
             string clientEmail,
             string clientName,
             string projectTitle,
             DateTime reopenDate)
        {
            // Process-wide TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // 🔧 Configuration SMTP
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Invalid text throws outside the try block.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is the login and the From address.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A missing or non-numeric Port throws to the caller.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // One client per call.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // 💬 Sujet et contenu de l'email
            string clientSubject = "🔄 Réouverture de votre projet – Atelier Nova Création";
            // The sentence and the summary box both format reopenDate as "dd MMMM yyyy". Encoding
            // covers clientName and projectTitle, and the remaining text is fixed.
            string clientBody = $@"
    <html>
      <body style='font-family: Arial, sans-serif; color: #333;'>
        <h2 style='color:#2980b9;'>Votre projet a été rouvert – Atelier Nova Création</h2>
        <p>Cher {WebUtility.HtmlEncode(clientName)},</p>

        <p>
          Nous vous informons que votre projet <b>« {WebUtility.HtmlEncode(projectTitle)} »</b> a été <b>rouvert</b> 
          ce <b>{reopenDate:dd MMMM yyyy}</b> par notre équipe.
        </p>

        <p>
          Cette réouverture fait suite à votre demande de reprise ou à la nécessité 
          d’effectuer des ajustements complémentaires. 
          Notre équipe se remet immédiatement au travail pour assurer la continuité et la qualité du projet.
        </p>

        <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f0f8ff;'>
          <p><b>📄 Informations du projet :</b></p>
          <ul>
            <li><b>Nom du client :</b> {WebUtility.HtmlEncode(clientName)}</li>
            <li><b>Titre du projet :</b> {WebUtility.HtmlEncode(projectTitle)}</li>
            <li><b>Date de réouverture :</b> {reopenDate:dd MMMM yyyy}</li>
          </ul>
        </div>

        <p>
          Vous serez tenu informé de chaque étape de l’avancement.  
          Si vous avez des précisions ou des documents à nous transmettre, 
          vous pouvez le faire directement via votre espace client ou en répondant à cet email.
        </p>

        <p>
          Merci pour votre confiance renouvelée envers <b>Atelier Nova Création</b>.  
          Nous restons déterminés à vous offrir un service d’excellence.
        </p>

        <p>Cordialement,<br/><b>L’équipe Atelier Nova Création</b></p>

        <p>
          📞 Téléphone : +225 0000000000<br/>
          📧 Email : <a href='mailto:contact@nova-creation.example'>contact@nova-creation.example</a><br/>
          🌐 Site web : <a href='http://www.nova-creation.example'>www.nova-creation.example</a>
        </p>

        <p>🎬 Votre partenaire créatif pour donner vie à vos projets audiovisuels<br/>
        📹 Production vidéo | 🎨 Motion design | 📷 Photographie | 💡 Stratégie créative</p>
      </body>
    </html>";

            // 📧 Construction du message
            var clientMail = new MailMessage(username, clientEmail, clientSubject, clientBody)
            {
                IsBodyHtml = true
            };

            // 🚀 Envoi
            try
            {
                // The only network call. A failure here reaches the catch block.
                smtp.Send(clientMail);
                // Success is written to the console.
                Console.WriteLine("✅ Email de réouverture du projet envoyé avec succès.");
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the caller always sees a normal return after
                // construction has succeeded.
                Console.WriteLine("❌ Erreur lors de l’envoi de l’email : " + ex.Message);
            }
        }



        /// <summary>
        /// Emails an admin's written reply to a client. The client's original subject appears in
        /// both the mail subject and the body, and the reply text is shown with its line breaks
        /// intact.
        /// </summary>
        public void SendAdminReplyToClientEmail(
             string clientEmail,
            string clientName,
            string subject,
            string adminResponse,
            DateTime responseDate)
        {
            // Process-wide TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // 🔧 Configuration SMTP
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Invalid text throws here, and a missing key reads as false.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is the sender and the login.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A Port parse failure reaches the caller.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // One client per call.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // 🎯 Sujet
            string mailSubject = $"📬 Réponse à votre message – {subject}";

            // 💬 Contenu du mail
            string htmlBody = $@"
    <html>
      <body style='font-family: Arial, sans-serif; color: #333;'>
        <h2 style='color:#2980b9;'>Réponse à votre message</h2>
        <p>Cher {WebUtility.HtmlEncode(clientName)},</p>
        <p>
          Merci de nous avoir contactés. Nous avons bien pris connaissance de votre message concernant
          <b>« {WebUtility.HtmlEncode(subject)} »</b>.
        </p>

        <p>
          Voici la réponse de notre équipe :
        </p>

        <div style='border-left:4px solid #2980b9; padding:10px; margin:15px 0; background:#f3f8ff; border-radius:5px;'>
          <p style='white-space:pre-line; color:#2c3e50;'>{WebUtility.HtmlEncode(adminResponse)}</p>
        </div>

        <p>
          Date de la réponse : <b>{responseDate:dd MMMM yyyy à HH:mm}</b>
        </p>

        <p>
          Si vous avez d'autres questions ou besoin d’éclaircissements supplémentaires,
          n’hésitez pas à répondre directement à ce message.
        </p>

        <p>Cordialement,<br/>
        <b>L’équipe Atelier Nova Création</b></p>

        <hr style='border:none; border-top:1px solid #ccc; margin:20px 0;'>

        <p>
          📞 Téléphone : +225 0000000000<br/>
          📧 Email : <a href='mailto:contact@nova-creation.example'>contact@nova-creation.example</a><br/>
          🌐 Site web : <a href='http://www.nova-creation.example'>www.nova-creation.example</a>
        </p>

        <p style='font-size:12px; color:#888;'>Merci pour votre confiance en Atelier Nova Création.</p>
      </body>
    </html>";

            // ✉️ Construction du message
            var mailMessage = new MailMessage(username, clientEmail, mailSubject, htmlBody)
            {
                IsBodyHtml = true
            };

            // 🚀 Envoi
            try
            {
                // Sends the reply built above. In the subject line, the caller's subject is
                // inserted without HTML encoding, because mail headers are plain text. In the
                // body, the reply is HTML-encoded and shown in a pre-line paragraph, so its
                // newlines still break lines. The date format contains a literal "à", which is
                // copied as text: 7 October 2025 16:05 renders as "07 October 2025 à 16:05" under
                // en-US.
                smtp.Send(mailMessage);
                // A console message only.
                Console.WriteLine("✅ Réponse au client envoyée avec succès.");
            }
            catch (Exception ex)
            {
                // The exception message is logged, and the exception is not rethrown.
                Console.WriteLine("❌ Erreur lors de l’envoi de la réponse au client : " + ex.Message);
            }
        }




        // ------------------ Alerte demandes de transfert  -> team member
        public void SendAlertDemandeTransfertEmail(
      string teamMemberEmail,
      string teamMemberName,
      string clientName,
      DateTime assignedDate)
        {
            // Alerts a team member that a new transfer request needs handling. The body greets
            // teamMemberName, names the client, and shows assignedDate without a time, under a
            // transport and logistics signature. Only the team member's address receives a
            // message. The TLS 1.2 switch here is process-wide, as in the other methods.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // 🔧 Configuration SMTP depuis AppSettings
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Invalid text throws before the try block.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is the login and the From address.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // Parse failures escape to the caller.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // One client per call.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // 📩 Sujet du mail
            string subject = "🚛 Nouvelle demande de transfert à traiter – Orbis Fret Transport & Logistic";

            // 📄 Corps du mail
            string body = $@"
    <html>
    <body style='font-family: Arial, sans-serif; color: #333;'>
        <h2 style='color:#2980b9;'>Nouvelle demande de transfert reçue</h2>

        <p>Bonjour {WebUtility.HtmlEncode(teamMemberName)},</p>

        <p>
            Une nouvelle <b>demande de transfert logistique</b> vient d’être enregistrée et nécessite votre prise en charge.
            Merci d'y accorder une attention prioritaire.
        </p>

        <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#eef7ff;'>
            <p><b>📄 Détails de la demande :</b></p>
            <ul>
                <li><b>Type :</b> Demande de transfert</li>
                <li><b>Client :</b> {WebUtility.HtmlEncode(clientName)}</li>
                <li><b>Date de soumission :</b> {assignedDate:dd MMMM yyyy}</li>
            </ul>
        </div>

        <p>
            Merci de procéder au traitement de cette demande dans les meilleurs délais afin d’assurer
            la continuité et la fluidité des opérations logistiques.
        </p>

        <p>Cordialement,<br/>
        <b>L’équipe Orbis Fret – Transport & Logistic</b></p>

        <p>
            📞 Téléphone : +225 00 00 00 00 00<br/>
            📧 Email : <a href='mailto:info@orbis-fret.example'>info@orbis-fret.example</a><br/>
            🌐 Site web : 
            <a href='https://logistique.orbis-fret.example'>www.logistique.orbis-fret.example</a>
        </p>

        <p style='color:#555;'>
            🚛 Spécialistes en transport, logistique et gestion de flotte<br/>
            📦 Livraison | 📍 Suivi des colis | ⚙️ Opérations logistiques
        </p>
    </body>
    </html>";

            // 📦 Construction du message
            var mailMessage = new MailMessage(username, teamMemberEmail, subject, body)
            {
                IsBodyHtml = true
            };

            // ✉️ Envoi
            try
            {
                // The only send. Invalid teamMemberEmail values have already thrown earlier, in
                // the MailMessage constructor.
                smtp.Send(mailMessage);
                // Success is written to the console.
                Console.WriteLine("✅ Email d'alerte envoyé avec succès.");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                Console.WriteLine("❌ Erreur lors de l'envoi de l'email : " + ex.Message);
            }
        }


        // email vers le client  pour alerter l reception de la demande




        public void SendAlertclientReceptionDemandeTransfertEmail(
      string teamMemberEmail,
      string teamMemberName,
      string clientName,
      DateTime assignedDate)
        {
            // Sends a transfer-request reception confirmation to the address passed as
            // teamMemberEmail. The body greets clientName and shows assignedDate as the submission
            // date without a time. Its subject line is the same fixed string used by
            // SendAlertDemandeTransfertEmail. TLS 1.2 is set process-wide here as well.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // 🔧 Configuration SMTP depuis AppSettings
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Invalid text throws outside the try block.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is the sender address and the login.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A missing or non-numeric Port throws to the caller.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // One client per call.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // 📩 Sujet du mail
            string subject = "🚛 Nouvelle demande de transfert à traiter – Orbis Fret Transport & Logistic";

            // 📄 Corps du mail
            string body = $@"
            <html>
            <body style='font-family: Arial, sans-serif; color: #333;'>
            <h2 style='color:#27ae60;'>Confirmation de réception de votre demande</h2>

            <p>Bonjour <b>{WebUtility.HtmlEncode(clientName)}</b>,</p>

            <p>
            Nous vous confirmons la <b>bonne réception de votre demande de transfert</b>.  
            Celle-ci a été enregistrée avec succès et est actuellement <b>en cours de traitement</b> par notre équipe.
            </p>

            <div style='border:1px solid #ccc; padding:10px; border-radius:8px; background:#f4fff4;'>
            <p><b>📄 Récapitulatif :</b></p>
            <ul>
            <li><b>Type :</b> Demande de transfert</li>
            <li><b>Date de soumission :</b> {assignedDate:dd MMMM yyyy}</li>
            </ul>
            </div>

            <p>
            Vous serez informé(e) dès que votre demande passera à l’étape suivante.  
            Nous vous remercions pour votre confiance et restons à votre disposition pour toute information complémentaire.
            </p>

            <p>
            Cordialement,<br/>
            <b>L’équipe Orbis Fret – Transport & Logistic</b>
            </p>

            <p>
            📞 Téléphone : +225 00 00 00 00 00<br/>
            📧 Email : <a href='mailto:info@orbis-fret.example'>info@orbis-fret.example</a><br/>
            🌐 Site web : <a href='https://logistique.orbis-fret.example'>www.logistique.orbis-fret.example</a>
            </p>

            <p style='color:#555;'>
            🚛 Spécialistes en transport, logistique et gestion de flotte<br/>
            📦 Livraison | 📍 Suivi des colis | ⚙️ Opérations logistiques
            </p>
            </body>
            </html>
            ";

            // 📦 Construction du message
            var mailMessage = new MailMessage(username, teamMemberEmail, subject, body)
            {
                IsBodyHtml = true
            };

            // ✉️ Envoi
            try
            {
                // A single guarded send.
                smtp.Send(mailMessage);
                // The console message is identical to the one in SendAlertDemandeTransfertEmail,
                // so the log alone does not show which method sent the mail.
                Console.WriteLine("✅ Email d'alerte envoyé avec succès.");
            }
            catch (Exception ex)
            {
                // Logged and swallowed.
                Console.WriteLine("❌ Erreur lors de l'envoi de l'email : " + ex.Message);
            }
        }












        // -----------Envoi lien paiement au client -- lien vers la page de paiement

        public void SendLienPaiementTransfertEmail(
            string clientEmail,
    string clientName,
            string numeroFacture,
             double montant,
    string lienPaiement)
        {
            // Sends a client an invoice notice with a payment button and a plain link to the same
            // address. The amount is formatted with no decimals, and the link is encoded before it
            // is placed in the attributes and text. As in the other methods, TLS 1.2 is set
            // process-wide first.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // 🔧 Configuration SMTP depuis AppSettings
            string host = System.Configuration.ConfigurationManager.AppSettings["Host"];
            // Invalid text throws before the try block.
            bool enableSsl = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["EnableSsl"]);
            // This value is the login and the From address.
            string username = System.Configuration.ConfigurationManager.AppSettings["UserName"];
            // The SMTP password.
            string password = System.Configuration.ConfigurationManager.AppSettings["Password"];
            // A parse failure escapes to the caller.
            int port = int.Parse(System.Configuration.ConfigurationManager.AppSettings["Port"]);

            // One client per call.
            var smtp = new SmtpClient(host, port)
            {
                Credentials = new NetworkCredential(username, password),
                EnableSsl = enableSsl
            };

            // A fixed subject, so the invoice number appears only in the body.
            string subject = "💳 Paiement de votre facture de transfert – Orbis Fret";

            // {montant:N0} rounds to whole units and adds group separators from the current
            // culture. For example, 75000.75 renders as "75,001" and 125000.4 as "125,000" under
            // en-US. HtmlEncode turns & into &amp; and ' into &#39;, so a link such as "?a=1&b=2"
            // is written as "?a=1&amp;b=2". A mail client reads that back as "?a=1&b=2", and a
            // quote in the link cannot end the single-quoted href attribute.
            string body = $@"
    <html>
    <body style='font-family: Arial, sans-serif; color: #333;'>

        <h2 style='color:#27ae60;'>Paiement de votre facture</h2>

        <p>Bonjour {WebUtility.HtmlEncode(clientName)},</p>

        <p>
            Nous vous remercions pour votre confiance.  
            Votre <b>facture de transfert</b> est prête et nécessite un règlement afin de finaliser le traitement.
        </p>

        <div style='border:1px solid #ccc; padding:12px; border-radius:8px; background:#f4fff4;'>
            <p><b>📄 Détails de la facture :</b></p>
            <ul>
                <li><b>Numéro de facture :</b> {WebUtility.HtmlEncode(numeroFacture)}</li>
                <li><b>Montant :</b> {montant:N0} FCFA</li>
            </ul>
        </div>

        <p>
            Cliquez sur le bouton ci-dessous pour procéder au paiement sécurisé :
        </p>

        <p style='text-align:center; margin-top:20px;'>
            <a href='{WebUtility.HtmlEncode(lienPaiement)}' 
               style='background:#27ae60; color:white; padding:12px 20px; 
                      text-decoration:none; border-radius:6px; font-size:16px;'>
                💳 Payer maintenant
            </a>
        </p>

        <p style='margin-top:25px;'>
            Si le bouton ne fonctionne pas, vous pouvez aussi utiliser ce lien :<br/>
            <a href='{WebUtility.HtmlEncode(lienPaiement)}'>{WebUtility.HtmlEncode(lienPaiement)}</a>
        </p>

        <p>
            Une fois le paiement validé, notre équipe procédera immédiatement  
            à la planification et l’exécution du transfert.
        </p>

        <p>Cordialement,<br/>
        <b>L’équipe Orbis Fret – Transport & Logistic</b></p>

        <p>
            📞 Téléphone : +225 00 00 00 00 00<br/>
            📧 Email : <a href='mailto:info@orbis-fret.example'>info@orbis-fret.example</a><br/>
            🌐 Site web : <a href='https://logistique.orbis-fret.example'>
                www.logistique.orbis-fret.example
            </a>
        </p>

        <p style='color:#555;'>
            🚛 Spécialistes en transport, logistique et gestion de flotte<br/>
            📦 Livraison | 📍 Suivi des colis | ⚙️ Opérations logistiques
        </p>

    </body>
    </html>";

            // The constructor validates clientEmail and the sender here, outside the try block.
            var mailMessage = new MailMessage(username, clientEmail, subject, body)
            {
                IsBodyHtml = true
            };

            // Only the send is guarded by this block.
            try
            {
                // The only network call in the method.
                smtp.Send(mailMessage);
                Console.WriteLine("✅ Email de lien de paiement envoyé avec succès.");
            }
            catch (Exception ex)
            {
                // The error message is logged, and the caller gets a normal return.
                Console.WriteLine("❌ Erreur lors de l'envoi de l'email : " + ex.Message);
            }
        }






    }
}
