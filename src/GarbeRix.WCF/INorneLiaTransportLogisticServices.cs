/*
 * Declares the JSON-over-HTTP contract of a WCF web service. Every operation is a POST whose
 * request and response bodies are wrapped JSON: arguments arrive as members named after the
 * parameters, and each result comes back under a member named after the operation plus "Result".
 * Most entities follow one triple. A Maj operation takes a list of that entity's DTO and returns a
 * single DTO. A Liste operation and a Combo operation both take a list of clsObjetEnvoiListe and
 * return a list of the entity. The exceptions are login, the admin dashboard, the tracking and
 * invoice loads, the QR code upload and the two mail senders. The interface holds no state; all
 * behaviour and any required call order live in the implementing class.
 */
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace GarbeRix.WCF
{
    /// <summary>
    /// The ServiceContract attribute makes WCF publish every OperationContract member below. Each
    /// WebInvoke UriTemplate becomes a path relative to the service's base address, so
    /// pvgListeEtablissement is reached by POSTing to base address plus "/pvgListeEtablissement".
    /// Each UriTemplate repeats its method name, but the two are independent. Renaming a method
    /// changes the response wrapper member even though the path stays, and renaming a parameter
    /// changes the request member clients must send, so either edit breaks existing callers.
    /// </summary>
    [ServiceContract]
    public interface INorneLiaTransportLogisticServices
    {
        // Etablissement

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajEtablissement", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsEtablissement pvgMajEtablissement(List<clsEtablissement> Objets);

        /// <summary>
        /// With the Wrapped body style, the single parameter must be sent as {"Objets":[...]},
        /// where each element is a clsObjetEnvoiListe. The list comes back as
        /// {"pvgListeEtablissementResult":[...]}. If the "Objets" member is left out, the
        /// serializer leaves the argument null rather than empty, so implementations see null and
        /// empty as distinct inputs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeEtablissement", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsEtablissement> pvgListeEtablissement(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This operation has the same input and output types as pvgListeEtablissement. Only the
        /// path and operation name tell the two apart, so any difference in which rows or members
        /// they fill lies in the implementation, not in the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeEtablissementCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsEtablissement> pvgListeEtablissementCombo(List<clsObjetEnvoiListe> Objets);

        // Antenne

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajAntenne", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsAntenne pvgMajAntenne(List<clsAntenne> Objets);

        /// <summary>
        /// This listing for clsAntenne uses the shared clsObjetEnvoiListe request list. Because one
        /// request type serves every listing in this contract, the meaning of its members for this
        /// entity is decided by the implementation alone.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeAntenne", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsAntenne> pvgListeAntenne(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo twin of pvgListeAntenne, with an identical signature. A client that
        /// swaps one path for the other still deserializes fine, because both return a list of
        /// clsAntenne under their own "&lt;operation&gt;Result" wrapper.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeAntenneCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsAntenne> pvgListeAntenneCombo(List<clsObjetEnvoiListe> Objets);

        // Exercice

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajExercice", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsExercice pvgMajExercice(List<clsExercice> Objets);

        /// <summary>
        /// This lists clsExercice rows. The response member is "pvgListeExerciceResult", so a
        /// client parsing the JSON must read that key rather than a bare array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeExercice", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsExercice> pvgListeExercice(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing of clsExercice and takes the same clsObjetEnvoiListe list as
        /// the plain listing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeExerciceCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsExercice> pvgListeExerciceCombo(List<clsObjetEnvoiListe> Objets);

        // Journeetravail

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajJourneeTravail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsJourneetravail pvgMajJourneeTravail(List<clsJourneetravail> Objets);

        /// <summary>
        /// The path is spelled "pvgListeJourneeTravail" with capital letters, while the DTO type is
        /// clsJourneetravail. The path and member names come from the method name, not from the DTO
        /// type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeJourneeTravail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsJourneetravail> pvgListeJourneeTravail(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsJourneetravail. Its request body is {"Objets":[...]} of
        /// clsObjetEnvoiListe, like every listing here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeJourneeTravailCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsJourneetravail> pvgListeJourneeTravailCombo(List<clsObjetEnvoiListe> Objets);

        // Tcsociete

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcsociete", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcsociete pvgMajTcsociete(List<clsTcsociete> Objets);

        /// <summary>
        /// This lists clsTcsociete rows through the shared request list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcsociete", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcsociete> pvgListeTcsociete(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcsociete, with the same signature as the plain
        /// listing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcsocieteCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcsociete> pvgListeTcsocieteCombo(List<clsObjetEnvoiListe> Objets);

        // STTlogistique

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcagence", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcagence pvgMajTcagence(List<clsTcagence> Objets);

        /// <summary>
        /// This lists clsTcagence rows. Its update counterpart, pvgMajTcagence, takes
        /// List&lt;clsTcagence&gt; and returns one clsTcagence, the shape every Maj operation here
        /// shares.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcagence", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcagence> pvgListeTcagence(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcagence.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcagenceCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcagence> pvgListeTcagenceCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// Like the other Maj operations, this one accepts a list but declares a single clsTcpays
        /// as its result. A caller sending several elements therefore gets back one object, not one
        /// per element, under "pvgMajTcpaysResult".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcpays", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcpays pvgMajTcpays(List<clsTcpays> Objets);

        /// <summary>
        /// This lists clsTcpays rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcpays", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcpays> pvgListeTcpays(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcpays.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcpaysCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcpays> pvgListeTcpaysCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the update operation for clsTcville. The body must be {"Objets":[{...}]};
        /// sending a bare object or bare array instead of the wrapped member will not bind to the
        /// parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcville", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcville pvgMajTcville(List<clsTcville> Objets);

        /// <summary>
        /// This lists clsTcville rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcville", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcville> pvgListeTcville(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcville.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcvilleCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcville> pvgListeTcvilleCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the update operation for clsTccommune. It returns a single clsTccommune from a
        /// list input.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTccommune", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTccommune pvgMajTccommune(List<clsTccommune> Objets);

        /// <summary>
        /// This lists clsTccommune rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTccommune", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTccommune> pvgListeTccommune(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTccommune.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTccommuneCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTccommune> pvgListeTccommuneCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the update operation for clsTctypepiece.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctypepiece", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctypepiece pvgMajTctypepiece(List<clsTctypepiece> Objets);

        /// <summary>
        /// This lists clsTctypepiece rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctypepiece", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctypepiece> pvgListeTctypepiece(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctypepiece.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctypepieceCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctypepiece> pvgListeTctypepieceCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the update operation for clsTcmodelivraison.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcmodelivraison", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcmodelivraison pvgMajTcmodelivraison(List<clsTcmodelivraison> Objets);

        /// <summary>
        /// This lists clsTcmodelivraison rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcmodelivraison", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcmodelivraison> pvgListeTcmodelivraison(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcmodelivraison.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcmodelivraisonCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcmodelivraison> pvgListeTcmodelivraisonCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the update operation for clsTcmoyenpaiement.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcmoyenpaiement", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcmoyenpaiement pvgMajTcmoyenpaiement(List<clsTcmoyenpaiement> Objets);

        /// <summary>
        /// This lists clsTcmoyenpaiement rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcmoyenpaiement", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcmoyenpaiement> pvgListeTcmoyenpaiement(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcmoyenpaiement.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcmoyenpaiementCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcmoyenpaiement> pvgListeTcmoyenpaiementCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the update operation for clsTccontacte. It returns one clsTccontacte wrapped as
        /// "pvgMajTccontacteResult".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTccontacte", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTccontacte pvgMajTccontacte(List<clsTccontacte> Objets);

        /// <summary>
        /// This lists clsTccontacte rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTccontacte", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTccontacte> pvgListeTccontacte(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTccontacte.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTccontacteCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTccontacte> pvgListeTccontacteCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the update operation for clsTcplancomptable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcplancomptable", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcplancomptable pvgMajTcplancomptable(List<clsTcplancomptable> Objets);

        /// <summary>
        /// This lists clsTcplancomptable rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcplancomptable", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcplancomptable> pvgListeTcplancomptable(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcplancomptable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcplancomptableCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcplancomptable> pvgListeTcplancomptableCombo(List<clsObjetEnvoiListe> Objets);

        // Utilisateursqrcodeoperateur

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcutilisateursqrcodeoperateur", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcutilisateursqrcodeoperateur pvgMajTcutilisateursqrcodeoperateur(List<clsTcutilisateursqrcodeoperateur> Objets);

        /// <summary>
        /// This lists clsTcutilisateursqrcodeoperateur rows. The DTO name and the path share the
        /// same long identifier, which clients must match exactly, since UriTemplate paths are
        /// compared literally apart from case.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcutilisateursqrcodeoperateur", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcutilisateursqrcodeoperateur> pvgListeTcutilisateursqrcodeoperateur(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcutilisateursqrcodeoperateur.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcutilisateursqrcodeoperateurCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcutilisateursqrcodeoperateur> pvgListeTcutilisateursqrcodeoperateurCombo(List<clsObjetEnvoiListe> Objets);

        //Tcutilisateurs

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcutilisateursqrcode", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcutilisateursqrcode pvgMajTcutilisateursqrcode(List<clsTcutilisateursqrcode> Objets);

        /// <summary>
        /// This lists clsTcutilisateursqrcode rows, which the update and upload operations nearby
        /// also return.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcutilisateursqrcode", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcutilisateursqrcode> pvgListeTcutilisateursqrcode(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcutilisateursqrcode.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcutilisateursqrcodeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcutilisateursqrcode> pvgListeTcutilisateursqrcodeCombo(List<clsObjetEnvoiListe> Objets);


        /// <summary>
        /// This operation declares no parameters, so nothing in a JSON request body is bound to an
        /// argument. Any content the implementation uses must be read from the request by other
        /// means than parameter binding. It returns one clsTcutilisateursqrcode, wrapped as
        /// "pvgUPloadQRCODEFileResult".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgUPloadQRCODEFile", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcutilisateursqrcode pvgUPloadQRCODEFile();
        //------------------
        // TCUTILISATEURS
        //------------------
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcutilisateurs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcutilisateurs pvgMajTcutilisateurs(List<clsTcutilisateurs> Objets);

        /// <summary>
        /// This lists clsTcutilisateurs rows through the shared request list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcutilisateurs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcutilisateurs> pvgListeTcutilisateurs(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcutilisateurs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcutilisateursCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcutilisateurs> pvgListeTcutilisateursCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The login operation uses the generic clsObjetEnvoiListe list as input and returns a list
        /// of clsTcutilisateurs, not a single user. Clients must read the "pvgLoginResult" array
        /// and handle zero, one or several entries as the implementation fills it. The contract
        /// itself carries no credential-specific type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgLogin", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcutilisateurs> pvgLogin(List<clsObjetEnvoiListe> Objets);

        // Tableaudeboradmin

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgTableaudeBordAdmin", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcTableaudebordAdmin> pvgTableaudeBordAdmin(List<clsObjetEnvoiListe> Objets);

        // Tccompagnietransport

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTccompagnietransport", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTccompagnietransport pvgMajTccompagnietransport(List<clsTccompagnietransport> Objets);

        /// <summary>
        /// This lists clsTccompagnietransport rows. The update counterpart above returns a single
        /// clsTccompagnietransport.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTccompagnietransport", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTccompagnietransport> pvgListeTccompagnietransport(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTccompagnietransport.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTccompagnietransportCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTccompagnietransport> pvgListeTccompagnietransportCombo(List<clsObjetEnvoiListe> Objets);

        // Tctransporteur

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctransporteur", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctransporteur pvgMajTctransporteur(List<clsTctransporteur> Objets);

        /// <summary>
        /// This lists clsTctransporteur rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransporteur", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransporteur> pvgListeTctransporteur(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctransporteur.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransporteurCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransporteur> pvgListeTctransporteurCombo(List<clsObjetEnvoiListe> Objets);

        // Tctarification

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctarification", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctarification pvgMajTctarification(List<clsTctarification> Objets);

        /// <summary>
        /// This lists clsTctarification rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctarification", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctarification> pvgListeTctarification(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctarification.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctarificationCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctarification> pvgListeTctarificationCombo(List<clsObjetEnvoiListe> Objets);

        // Gpstracker

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcgpstracker", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcgpstracker pvgMajTcgpstracker(List<clsTcgpstracker> Objets);

        /// <summary>
        /// This lists clsTcgpstracker rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcgpstracker", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcgpstracker> pvgListeTcgpstracker(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcgpstracker.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcgpstrackerCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcgpstracker> pvgListeTcgpstrackerCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This operation returns clsTcgpstrackingStatus rather than clsTcgpstracker. Tracking
        /// results therefore have their own DTO shape, separate from the tracker list, although the
        /// request is the same clsObjetEnvoiListe list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgChargerDansDataSetTracking", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcgpstrackingStatus> pvgChargerDansDataSetTracking(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This history variant returns clsTcgpstrackingStatusHistorique, a separate type from the
        /// current-status operation above. Clients need a distinct model for each, even though both
        /// share one request shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgChargerDansDataSetTrackingHistorique", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcgpstrackingStatusHistorique> pvgChargerDansDataSetTrackingHistorique(List<clsObjetEnvoiListe> Objets);

        // Tctransferts

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctransferts", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctransferts pvgMajTctransferts(List<clsTctransferts> Objets);

        /// <summary>
        /// This has exactly the same signature as pvgMajTctransferts: a list of clsTctransferts in,
        /// one clsTctransferts out. The path alone selects this variant, so posting to the wrong
        /// path still deserializes and will not be caught by the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctransfertsSimplifier", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctransferts pvgMajTctransfertsSimplifier(List<clsTctransferts> Objets);

        /// <summary>
        /// This is a third clsTctransferts update path, with an identical signature to the other
        /// two. Whatever distinguishes the validation step is decided inside the implementation for
        /// this path.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctransfertsSimplifierValidationExpeditionsLivraison", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctransferts pvgMajTctransfertsSimplifierValidationExpeditionsLivraison(List<clsTctransferts> Objets);

        /// <summary>
        /// This lists clsTctransferts rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransferts", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransferts> pvgListeTctransferts(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This reuses clsTctransferts as its row type rather than a dedicated invoice DTO. Its
        /// results can be deserialized with the same client model as pvgListeTctransferts.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgChargerDansDataSetFactureAPayer", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransferts> pvgChargerDansDataSetFactureAPayer(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctransferts.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransfertsCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransferts> pvgListeTctransfertsCombo(List<clsObjetEnvoiListe> Objets);

        // Transfertsdemande

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctransfertsdemande", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctransfertsdemande pvgMajTctransfertsdemande(List<clsTctransfertsdemande> Objets);

        /// <summary>
        /// This lists clsTctransfertsdemande rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransfertsdemande", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransfertsdemande> pvgListeTctransfertsdemande(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctransfertsdemande.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransfertsdemandeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransfertsdemande> pvgListeTctransfertsdemandeCombo(List<clsObjetEnvoiListe> Objets);

        // Transfertsuivie

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcsuivietransfert", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcsuivietransfert pvgMajTcsuivietransfert(List<clsTcsuivietransfert> Objets);

        /// <summary>
        /// This lists clsTcsuivietransfert rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcsuivietransfert", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcsuivietransfert> pvgListeTcsuivietransfert(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcsuivietransfert.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcsuivietransfertCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcsuivietransfert> pvgListeTcsuivietransfertCombo(List<clsObjetEnvoiListe> Objets);

        // SuivieTctransfertstatut

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgChargerDansDataSetPourComboTransfertSuivieStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSuivieTctransfertstatut> pvgChargerDansDataSetPourComboTransfertSuivieStatus(List<clsObjetEnvoiListe> Objets);

        // Tctransactionpaiement

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctransactionpaiement", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctransactionpaiement pvgMajTctransactionpaiement(List<clsTctransactionpaiement> Objets);

        /// <summary>
        /// This lists clsTctransactionpaiement rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransactionpaiement", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransactionpaiement> pvgListeTctransactionpaiement(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctransactionpaiement.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransactionpaiementCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransactionpaiement> pvgListeTctransactionpaiementCombo(List<clsObjetEnvoiListe> Objets);

        //CINETPAY

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCinetpay", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCinetpay pvgMajCinetpay(List<clsCinetpay> Objets);

        /// <summary>
        /// This lists clsCinetpay rows. The update counterpart above takes and returns clsCinetpay
        /// in the usual Maj shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpay", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay> pvgListeCinetpay(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsCinetpay.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpayCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay> pvgListeCinetpayCombo(List<clsObjetEnvoiListe> Objets);

        //CINETPAYSUCCESS

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCinetpaySuccess", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCinetpay_success pvgMajCinetpaySuccess(List<clsCinetpay_success> Objets);

        /// <summary>
        /// This lists clsCinetpay_success rows. The C# method name drops the underscore, so the
        /// response wrapper is "pvgListeCinetpaySuccessResult".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpaySuccess", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay_success> pvgListeCinetpaySuccess(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsCinetpay_success.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpaySuccessCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay_success> pvgListeCinetpaySuccessCombo(List<clsObjetEnvoiListe> Objets);

        //CINETPAYTRANSACTIONS

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCinetpayTransactions", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCinetpay_transactions pvgMajCinetpayTransactions(List<clsCinetpay_transactions> Objets);

        /// <summary>
        /// This lists clsCinetpay_transactions rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpayTransactions", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay_transactions> pvgListeCinetpayTransactions(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsCinetpay_transactions.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpayTransactionsCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay_transactions> pvgListeCinetpayTransactionsCombo(List<clsObjetEnvoiListe> Objets);

        // Tctypeclients

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctypeclients", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctypeclients pvgMajTctypeclients(List<clsTctypeclients> Objets);

        /// <summary>
        /// This lists clsTctypeclients rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctypeclients", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctypeclients> pvgListeTctypeclients(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctypeclients.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctypeclientsCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctypeclients> pvgListeTctypeclientsCombo(List<clsObjetEnvoiListe> Objets);

        // Tcstatutclient

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcstatutclient", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcstatutclient pvgMajTcstatutclient(List<clsTcstatutclient> Objets);

        /// <summary>
        /// This lists clsTcstatutclient rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcstatutclient", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcstatutclient> pvgListeTcstatutclient(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcstatutclient.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcstatutclientCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcstatutclient> pvgListeTcstatutclientCombo(List<clsObjetEnvoiListe> Objets);

        // Tcclients

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTcclients", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTcclients pvgMajTcclients(List<clsTcclients> Objets);

        /// <summary>
        /// This lists clsTcclients rows through the shared request list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcclients", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcclients> pvgListeTcclients(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This returns the same clsTcclients type as pvgListeTcclients. Any added figure it
        /// reports must travel in members that clsTcclients already declares, and changing that DTO
        /// affects both operations.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcclientsPlusChiffreAffaire", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcclients> pvgListeTcclientsPlusChiffreAffaire(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTcclients.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTcclientsCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTcclients> pvgListeTcclientsCombo(List<clsObjetEnvoiListe> Objets);

        // Tctypevehicule

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctypevehicule", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctypevehicule pvgMajTctypevehicule(List<clsTctypevehicule> Objets);

        /// <summary>
        /// This lists clsTctypevehicule rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctypevehicule", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctypevehicule> pvgListeTctypevehicule(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctypevehicule.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctypevehiculeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctypevehicule> pvgListeTctypevehiculeCombo(List<clsObjetEnvoiListe> Objets);

        // Tczones

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTczones", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTczones pvgMajTczones(List<clsTczones> Objets);

        /// <summary>
        /// This lists clsTczones rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTczones", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTczones> pvgListeTczones(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTczones.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTczonesCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTczones> pvgListeTczonesCombo(List<clsObjetEnvoiListe> Objets);

        // Tctransfertstatut

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTctransfertstatut", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTctransfertstatut pvgMajTctransfertstatut(List<clsTctransfertstatut> Objets);

        /// <summary>
        /// This lists clsTctransfertstatut rows.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransfertstatut", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransfertstatut> pvgListeTctransfertstatut(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo listing for clsTctransfertstatut.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTctransfertstatutCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTctransfertstatut> pvgListeTctransfertstatutCombo(List<clsObjetEnvoiListe> Objets);


        /// <summary>
        /// With the Wrapped style, the five strings arrive as separate JSON members named exactly
        /// txt_name, txt_message, txt_email, mp and Template; a missing member leaves that argument
        /// null. The operation returns void, so the client gets no result payload and cannot tell
        /// from the body whether sending succeeded. The mail sender below instead returns a list of
        /// clsParams, a type declared inside NorneLiaTransportLogisticServices, so that contract
        /// depends on the implementing side's type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "SendEmail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        void SendEmail(string txt_name, string txt_message, string txt_email, string mp, string Template);


        //------------------
        // SendEmailMessage
        //------------------
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "SendEmailMessage", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<NorneLiaTransportLogisticServices.clsParams> SendEmailMessage(string SL_MESSAGECLIENT, string SL_MESSAGEOBJET, string EMAIL);
    }
}
