/*
 * Declares a WCF service contract that exposes the e-commerce data as JSON endpoints, all of them
 * POST routes whose literal UriTemplate matches the C# method name. Most entities get three
 * operations. A pvgMaj* operation takes a list of that entity's DTOs and returns one DTO of the
 * same type. A pvgListe* operation and its *Combo twin both take a list of clsObjetEnvoiListe
 * filter objects and return a list of the entity. Every operation except SendEmail takes exactly
 * one list parameter named Objets. Wrapped body style makes that parameter name, and each method
 * name plus "Result", the JSON keys clients exchange.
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
    /// Any class implementing this interface must supply every member declared here, so adding an
    /// operation also means adding the matching method to that class. Each UriTemplate here is a
    /// fixed string with no {variables}, so nothing is read from the URL path or query string;
    /// every input comes from the JSON body.
    /// </summary>
    [ServiceContract]
    public interface INorneLiaEcomServices
    {

        // Etablissement
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajEtablissement", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsEtablissement pvgMajEtablissement(List<clsEtablissement> Objets);

        /// <summary>
        /// For pvgListeEtablissement the request body is {"Objets":[...]} holding
        /// clsObjetEnvoiListe entries. The reply is {"pvgListeEtablissementResult":[...]}, an array
        /// of clsEtablissement. The Result key is built from the method name, so renaming the
        /// method changes what clients read even though the route stays the same.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeEtablissement", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsEtablissement> pvgListeEtablissement(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The parameter and return types match pvgListeEtablissement exactly. Only the route
        /// string separates the two operations, so any difference in the rows or fields returned
        /// comes entirely from the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeEtablissementCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsEtablissement> pvgListeEtablissementCombo(List<clsObjetEnvoiListe> Objets);

        // Antenne
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajAntenne", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsAntenne pvgMajAntenne(List<clsAntenne> Objets);

        /// <summary>
        /// Reads of clsAntenne travel as POST just like writes. A GET to this route does not match,
        /// because WebInvoke with Method "POST" binds only that verb to the template.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeAntenne", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsAntenne> pvgListeAntenne(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The Combo route reuses the full clsAntenne DTO as its result element rather than a
        /// smaller type. Clients therefore receive whatever members that DTO serializes, not a
        /// reduced pair of fields.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeAntenneCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsAntenne> pvgListeAntenneCombo(List<clsObjetEnvoiListe> Objets);

        // Exercice
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajExercice", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsExercice pvgMajExercice(List<clsExercice> Objets);

        /// <summary>
        /// clsObjetEnvoiListe is the filter type for every read operation in this contract.
        /// Changing its members changes the accepted JSON for all of them at once.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeExercice", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsExercice> pvgListeExercice(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The JSON key for the argument must be spelled exactly "Objets". With the wrapped style
        /// the serializer matches body members to parameter names, so a body using another key does
        /// not fill this list.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeExerciceCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsExercice> pvgListeExerciceCombo(List<clsObjetEnvoiListe> Objets);


        // JourneeTravail
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajJourneeTravail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsJourneetravail pvgMajJourneeTravail(List<clsJourneetravail> Objets);

        /// <summary>
        /// The route spells JourneeTravail while the DTO is clsJourneetravail. Clients see only the
        /// route and the JSON member names, so the class name's casing has no effect on the wire.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeJourneeTravail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsJourneetravail> pvgListeJourneeTravail(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply is a JSON array, so an empty result is sent as [] inside the
        /// pvgListeJourneeTravailComboResult wrapper rather than as a missing key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeJourneeTravailCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsJourneetravail> pvgListeJourneeTravailCombo(List<clsObjetEnvoiListe> Objets);

        // AddressType
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajAddressType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsAddresstypetable pvgMajAddressType(List<clsAddresstypetable> Objets);

        /// <summary>
        /// The route says AddressType but the element type is clsAddresstypetable. The route
        /// strings and type names are chosen independently, so searching by one will not find the
        /// other.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeAddressType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsAddresstypetable> pvgListeAddressType(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the same shape as every other *Combo operation: a clsObjetEnvoiListe list in
        /// and a list of the entity out. A client helper written for one Combo route works for this
        /// one by changing only the route and the Result key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeAddressTypeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsAddresstypetable> pvgListeAddressTypeCombo(List<clsObjetEnvoiListe> Objets);

        // Status
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsStatustable pvgMajStatus(List<clsStatustable> Objets);

        /// <summary>
        /// Because BodyStyle is Wrapped on both request and response, the returned list is never a
        /// bare top-level array. It always sits under the pvgListeStatusResult key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsStatustable> pvgListeStatus(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// RequestFormat and ResponseFormat are both set to Json here. A client posting XML to this
        /// route is not read as Json, so callers must send a JSON content type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeStatusCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsStatustable> pvgListeStatusCombo(List<clsObjetEnvoiListe> Objets);

        // Brand
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajBrand", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsBrandtable pvgMajBrand(List<clsBrandtable> Objets);
        /// <summary>
        /// The Brand group has no blank line between its Maj and Liste declarations, but that is
        /// only layout. Each attribute pair still applies only to the method declared directly
        /// after it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeBrand", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsBrandtable> pvgListeBrand(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// For a clsObjetEnvoiListe list of length zero the contract still accepts the call, since
        /// nothing here requires any filter entry. How an empty filter list is treated is left to
        /// the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeBrandCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsBrandtable> pvgListeBrandCombo(List<clsObjetEnvoiListe> Objets);

        // Userstatus
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajUserStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsUserstatustable pvgMajUserStatus(List<clsUserstatustable> Objets);

        /// <summary>
        /// The route is pvgListeUserStatus with a capital S, while the DTO is clsUserstatustable.
        /// Renaming either one leaves the other untouched.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUserStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUserstatustable> pvgListeUserStatus(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The route string, the method name and the Result key pvgListeUserStatusComboResult all
        /// match here. Changing the C# name without the UriTemplate keeps the URL but renames the
        /// response key.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUserStatusCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUserstatustable> pvgListeUserStatusCombo(List<clsObjetEnvoiListe> Objets);

        // Profil
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProfilCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUserProfil> pvgListeProfilCombo(List<clsObjetEnvoiListe> Objets);
        // Usertype
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajUserType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsUsertypetable pvgMajUserType(List<clsUsertypetable> Objets);

        /// <summary>
        /// The Profil group above it declares only pvgListeProfilCombo, returning clsUserProfil. No
        /// Maj or full Liste route exists for that type in this contract, unlike the groups around
        /// it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUserType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUsertypetable> pvgListeUserType(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This returns clsUsertypetable elements. It is unrelated to the Profil combo just above,
        /// which uses clsUserProfil, even though both sit in the user-related part of the contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUserTypeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUsertypetable> pvgListeUserTypeCombo(List<clsObjetEnvoiListe> Objets);

        // Gender
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajGender", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsGendertable pvgMajGender(List<clsGendertable> Objets);

        /// <summary>
        /// The request for pvgListeGender is shaped like every other list read: {"Objets":[
        /// clsObjetEnvoiListe, ... ]}. The reply is {"pvgListeGenderResult":[ clsGendertable, ...
        /// ]}.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeGender", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsGendertable> pvgListeGender(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The *Combo and full Liste routes for gender share their signature. A client can switch
        /// between them by changing only the route and the Result key it reads.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeGenderCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsGendertable> pvgListeGenderCombo(List<clsObjetEnvoiListe> Objets);

        // User
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajUser", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsUsertable pvgMajUser(List<clsUsertable> Objets);

        /// <summary>
        /// The user list reuses clsUsertable, the same type accepted by pvgMajUser. Whatever
        /// members that DTO serializes go out in list replies as well as being accepted in updates.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUser", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUsertable> pvgListeUser(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// clsUsertable is also the return element of pvgLogin below. Any member added to that DTO
        /// therefore appears in the user list, the user combo and the login reply alike.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUserCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUsertable> pvgListeUserCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// Login takes the same clsObjetEnvoiListe filter list as the read operations and returns a
        /// list of clsUsertable, not a single user or a flag. Credentials therefore travel inside
        /// the filter objects, and callers must inspect the returned list, possibly empty, to know
        /// the outcome.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgLogin", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUsertable> pvgLogin(List<clsObjetEnvoiListe> Objets);

        //////////////PaymentType table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajPaymentType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsPaymenttypetable pvgMajPaymentType(List<clsPaymenttypetable> Objets);

        /// <summary>
        /// The PaymentType reads return clsPaymenttypetable. This type is distinct from
        /// clsPaymentstatustable and clsPayment further down, although the route names are close.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListePaymentType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsPaymenttypetable> pvgListePaymentType(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// POST is used even for this read-only combo list, so intermediaries that cache only GET
        /// responses will not cache these replies.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListePaymentTypeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsPaymenttypetable> pvgListePaymentTypeCombo(List<clsObjetEnvoiListe> Objets);

        //////////////BankAccount table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajBankAccount", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsBankaccounttable pvgMajBankAccount(List<clsBankaccounttable> Objets);

        /// <summary>
        /// The bank account list returns clsBankaccounttable elements, with its filter criteria
        /// taken only from the clsObjetEnvoiListe entries in the Objets array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeBankAccount", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsBankaccounttable> pvgListeBankAccount(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature. The reply key is pvgListeBankAccountComboResult,
        /// derived from the method name rather than from the UriTemplate.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeBankAccountCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsBankaccounttable> pvgListeBankAccountCombo(List<clsObjetEnvoiListe> Objets);

        //////////////SizeType table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajSizeType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsSizetypetable pvgMajSizeType(List<clsSizetypetable> Objets);

        /// <summary>
        /// Size types are managed separately from size levels (clsSizeleveltable) and from the
        /// combined clsSizetypebyleveltable further down. Each has its own three routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSizeType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSizetypetable> pvgListeSizeType(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply is a list of clsSizetypetable under pvgListeSizeTypeComboResult. An empty
        /// match still produces the wrapper with an empty array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSizeTypeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSizetypetable> pvgListeSizeTypeCombo(List<clsObjetEnvoiListe> Objets);

        //////////////Unit table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajUnit", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsUnittable pvgMajUnit(List<clsUnittable> Objets);

        /// <summary>
        /// The Unit group mirrors the others. The Maj route returns one clsUnittable, while this
        /// route returns a JSON array of them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUnit", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUnittable> pvgListeUnit(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// No blank line separates this declaration from the Tag group comment below, but the
        /// attributes bind only to pvgListeUnitCombo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUnitCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUnittable> pvgListeUnitCombo(List<clsObjetEnvoiListe> Objets);
        //////////////Tag table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTag", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTagtable pvgMajTag(List<clsTagtable> Objets);

        /// <summary>
        /// The Tag list returns clsTagtable. The product-to-tag link is a different type,
        /// clsProducttagtable, with its own routes further down.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTag", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTagtable> pvgListeTag(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// These are the standard combo shape and wrapper. The element type is clsTagtable, the
        /// same type pvgMajTag accepts.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTagCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTagtable> pvgListeTagCombo(List<clsObjetEnvoiListe> Objets);


        //Category table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCategory", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCategoryTable pvgMajCategory(List<clsCategoryTable> Objets);

        /// <summary>
        /// Category is the only entity here with three read routes: pvgListeCategory,
        /// pvgListeCategoryList and pvgListeCategoryCombo. All three share one signature.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCategory", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCategoryTable> pvgListeCategory(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// pvgListeCategoryList differs from pvgListeCategory only by route and Result key
        /// (pvgListeCategoryListResult). Callers must pick the route whose server-side query they
        /// need, because the types give no hint.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCategoryList", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCategoryTable> pvgListeCategoryList(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The element type is clsCategoryTable with a capital T, unlike the lower-case "table"
        /// suffix on most other DTOs. The exact identifier matters when referencing it in code.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCategoryCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCategoryTable> pvgListeCategoryCombo(List<clsObjetEnvoiListe> Objets);

        //////////////Subcategory table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajSubCategory", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsSubcategorytable pvgMajSubCategory(List<clsSubcategorytable> Objets);

        /// <summary>
        /// Subcategories return clsSubcategorytable. The route capitalizes SubCategory while the
        /// type does not.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSubCategory", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSubcategorytable> pvgListeSubCategory(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature. No Category parameter appears in the contract, so
        /// any parent filter must travel inside the clsObjetEnvoiListe entries.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSubCategoryCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSubcategorytable> pvgListeSubCategoryCombo(List<clsObjetEnvoiListe> Objets);
        //////////////Sizelevel table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajSizeLevel", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsSizeleveltable pvgMajSizeLevel(List<clsSizeleveltable> Objets);

        /// <summary>
        /// Size levels return clsSizeleveltable through the same POST and JSON wrapping as every
        /// other list operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSizeLevel", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSizeleveltable> pvgListeSizeLevel(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This declaration sits directly above the Season group comment without a blank line. The
        /// attributes still belong only to pvgListeSizeLevelCombo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSizeLevelCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSizeleveltable> pvgListeSizeLevelCombo(List<clsObjetEnvoiListe> Objets);
        //////////////Season table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajSeason", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsSeasontable pvgMajSeason(List<clsSeasontable> Objets);

        /// <summary>
        /// Season reads return clsSeasontable. Season-specific discounts use
        /// clsSeasondiscounttable, declared further down.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSeason", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSeasontable> pvgListeSeason(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply is wrapped under pvgListeSeasonComboResult. A client reading the bare array at
        /// the top level will find an object instead.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSeasonCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSeasontable> pvgListeSeasonCombo(List<clsObjetEnvoiListe> Objets);

        //PaymentStatus table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajPaymentStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsPaymentstatustable pvgMajPaymentStatus(List<clsPaymentstatustable> Objets);

        /// <summary>
        /// Payment status reads return clsPaymentstatustable, a separate type from
        /// clsOrderstatustable even though both describe statuses.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListePaymentStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsPaymentstatustable> pvgListePaymentStatus(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature, and its route and method name are identical
        /// strings.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListePaymentStatusCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsPaymentstatustable> pvgListePaymentStatusCombo(List<clsObjetEnvoiListe> Objets);

        //PasswordRecoveryTable
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajPasswordRecovery", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsPasswordrecoverytable pvgMajPasswordRecovery(List<clsPasswordrecoverytable> Objets);

        /// <summary>
        /// Password recovery rows are listed through the same generic filter as any other entity.
        /// Nothing in the contract narrows this route to a single user.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListePasswordRecovery", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsPasswordrecoverytable> pvgListePasswordRecovery(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The combo variant for clsPasswordrecoverytable shares the Liste signature. As with every
        /// pair here, only the route distinguishes the two calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListePasswordRecoveryCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsPasswordrecoverytable> pvgListePasswordRecoveryCombo(List<clsObjetEnvoiListe> Objets);

        //OrderStatus table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajOrderStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsOrderstatustable pvgMajOrderStatus(List<clsOrderstatustable> Objets);

        /// <summary>
        /// Order statuses return clsOrderstatustable. Order headers, declared further down, are a
        /// separate type with their own routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderStatus", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderstatustable> pvgListeOrderStatus(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply key is pvgListeOrderStatusComboResult. The array elements carry whatever
        /// members clsOrderstatustable serializes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderStatusCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderstatustable> pvgListeOrderStatusCombo(List<clsObjetEnvoiListe> Objets);

        //MainCategroy table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajMainCategory", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsMaincategorytable pvgMajMainCategory(List<clsMaincategorytable> Objets);

        /// <summary>
        /// The group comment spells "Categroy", but the route and method both use "MainCategory",
        /// and those are the only names clients ever see.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeMainCategory", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsMaincategorytable> pvgListeMainCategory(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo shape for clsMaincategorytable. It is separate from
        /// clsCategoryTable and clsSubcategorytable, which have their own routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeMainCategoryCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsMaincategorytable> pvgListeMainCategoryCombo(List<clsObjetEnvoiListe> Objets);

        //Discount table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajDiscount", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsDiscounttable pvgMajDiscount(List<clsDiscounttable> Objets);

        /// <summary>
        /// Discounts return clsDiscounttable. Season-bound discounts are a distinct type with
        /// separate routes further down.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeDiscount", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsDiscounttable> pvgListeDiscount(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The signature matches the other combos, and the reply is wrapped under
        /// pvgListeDiscountComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeDiscountCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsDiscounttable> pvgListeDiscountCombo(List<clsObjetEnvoiListe> Objets);

        //Country table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCountry", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCountrytable pvgMajCountry(List<clsCountrytable> Objets);

        /// <summary>
        /// Country reads return clsCountrytable. Any link to cities is not expressed here and must
        /// come through the filter objects.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCountry", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCountrytable> pvgListeCountry(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature. The route is identical to the method name, as for
        /// every operation in this contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCountryCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCountrytable> pvgListeCountryCombo(List<clsObjetEnvoiListe> Objets);

        //City table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCity", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCitytable pvgMajCity(List<clsCitytable> Objets);

        /// <summary>
        /// City reads return clsCitytable. The filter list is the only input, so restricting by
        /// country depends on what the clsObjetEnvoiListe entries carry.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCity", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCitytable> pvgListeCity(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply is a JSON array of clsCitytable under pvgListeCityComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCityCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCitytable> pvgListeCityCombo(List<clsObjetEnvoiListe> Objets);

        //Shippingfee table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajShippingFee", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsShippingfeetable pvgMajShippingFee(List<clsShippingfeetable> Objets);

        /// <summary>
        /// Shipping fees return clsShippingfeetable. Shipping types and shipping pricing later in
        /// the file are separate types with their own routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeShippingFee", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsShippingfeetable> pvgListeShippingFee(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo shape for clsShippingfeetable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeShippingFeeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsShippingfeetable> pvgListeShippingFeeCombo(List<clsObjetEnvoiListe> Objets);

        //Useraddress table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajUserAddress", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsUseraddresstable pvgMajUserAddress(List<clsUseraddresstable> Objets);

        /// <summary>
        /// User addresses return clsUseraddresstable. No user identifier appears in the signature,
        /// so scoping to one user relies on the filter entries.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUserAddress", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUseraddresstable> pvgListeUserAddress(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply key is pvgListeUserAddressComboResult. Renaming the method would change it,
        /// even if the UriTemplate were kept.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeUserAddressCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsUseraddresstable> pvgListeUserAddressCombo(List<clsObjetEnvoiListe> Objets);

        //Orderheader table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajOrderHeader", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsOrderheadertable pvgMajOrderHeader(List<clsOrderheadertable> Objets);
        /// <summary>
        /// pvgMajOrderHeaderSimple has exactly the same parameter and return types as
        /// pvgMajOrderHeader. The two write paths differ only by route and Result key
        /// (pvgMajOrderHeaderSimpleResult), so any difference in what gets written lies in the
        /// implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajOrderHeaderSimple", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsOrderheadertable pvgMajOrderHeaderSimple(List<clsOrderheadertable> Objets);
        /// <summary>
        /// Order headers have three read routes besides the combo: this one and
        /// pvgListeOrderHeaderSuivi below, each returning clsOrderheadertable from the same filter
        /// type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderHeader", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderheadertable> pvgListeOrderHeader(List<clsObjetEnvoiListe> Objets);
        /// <summary>
        /// Suivi shares the signature of pvgListeOrderHeader. Clients reach its separate behaviour
        /// only through the route pvgListeOrderHeaderSuivi, and read the reply under
        /// pvgListeOrderHeaderSuiviResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderHeaderSuivi", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderheadertable> pvgListeOrderHeaderSuivi(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the fourth route returning clsOrderheadertable. Any member added to that DTO
        /// shows up in all four replies.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderHeaderCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderheadertable> pvgListeOrderHeaderCombo(List<clsObjetEnvoiListe> Objets);

        //TableauDeBord
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgTableauDeBords", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTableaudeBord> pvgTableauDeBords(List<clsObjetEnvoiListe> Objets);

        //Colortype table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajColorType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsColortypetable pvgMajColorType(List<clsColortypetable> Objets);

        /// <summary>
        /// Color types return clsColortypetable through the usual POST and wrapped-JSON list shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeColorType", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsColortypetable> pvgListeColorType(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature for clsColortypetable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeColorTypeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsColortypetable> pvgListeColorTypeCombo(List<clsObjetEnvoiListe> Objets);

        //Sizetypebylevel table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajSizeTypeByLevel", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsSizetypebyleveltable pvgMajSizeTypeByLevel(List<clsSizetypebyleveltable> Objets);

        /// <summary>
        /// Reads return clsSizetypebyleveltable, the combined size-type and size-level type. It is
        /// distinct from clsSizetypetable and clsSizeleveltable, which each have their own routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSizeTypeByLevel", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSizetypebyleveltable> pvgListeSizeTypeByLevel(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply key is pvgListeSizeTypeByLevelComboResult, following the method name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSizeTypeByLevelCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSizetypebyleveltable> pvgListeSizeTypeByLevelCombo(List<clsObjetEnvoiListe> Objets);

        //Productheader table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajProductHeader", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsProductheadertable pvgMajProductHeader(List<clsProductheadertable> Objets);

        /// <summary>
        /// Product headers have the most read routes of any entity: Liste, Dashboard, Tendances,
        /// ProductList and Combo. All five take clsObjetEnvoiListe and return
        /// clsProductheadertable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductHeader", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductheadertable> pvgListeProductHeader(List<clsObjetEnvoiListe> Objets);
        /// <summary>
        /// The Dashboard route returns clsProductheadertable, not clsTableaudeBord. It is unrelated
        /// in type to pvgTableauDeBords above.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductHeaderDashboard", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductheadertable> pvgListeProductHeaderDashboard(List<clsObjetEnvoiListe> Objets);
        /// <summary>
        /// The Tendances route has the same signature as its siblings. Its reply sits under
        /// pvgListeProductHeaderTendancesResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductHeaderTendances", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductheadertable> pvgListeProductHeaderTendances(List<clsObjetEnvoiListe> Objets);
        /// <summary>
        /// The ProductList route is one more read with the shared signature. Because the types are
        /// identical across the five routes, a client calling the wrong one still deserializes fine
        /// and simply gets a different result set.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductHeaderProductList", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductheadertable> pvgListeProductHeaderProductList(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This is the Combo variant for product headers and the last of the five routes returning
        /// clsProductheadertable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductHeaderCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductheadertable> pvgListeProductHeaderCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// pvgCalculePanier is the only operation besides the Maj routes whose input list holds a
        /// non-filter type. It takes a list of clsPanierCalcules and returns a single
        /// clsPanierCalcules, wrapped under pvgCalculePanierResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgCalculePanier", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsPanierCalcules pvgCalculePanier(List<clsPanierCalcules> Objets);

        //Productheaderimage table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajProductHeaderImage", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsProductheaderimagetable pvgMajProductHeaderImage(List<clsProductheaderimagetable> Objets);

        /// <summary>
        /// Product header images return clsProductheaderimagetable. The link to a product header is
        /// not in the signature and must travel in the filter entries.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductHeaderImage", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductheaderimagetable> pvgListeProductHeaderImage(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo shape for clsProductheaderimagetable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductHeaderImageCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductheaderimagetable> pvgListeProductHeaderImageCombo(List<clsObjetEnvoiListe> Objets);

        //Productdetail table

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajProductDetail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsProductdetailtable pvgMajProductDetail(List<clsProductdetailtable> Objets);

        /// <summary>
        /// Product details return clsProductdetailtable, a separate type from clsProductheadertable
        /// with its own Maj and list routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductDetail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductdetailtable> pvgListeProductDetail(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply is wrapped under pvgListeProductDetailComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductDetailCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductdetailtable> pvgListeProductDetailCombo(List<clsObjetEnvoiListe> Objets);

        //Cart table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCart", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCarttable pvgMajCart(List<clsCarttable> Objets);
        /// <summary>
        /// Cart reads return clsCarttable. The Cart group has no blank lines between declarations,
        /// but each attribute pair still binds only to the method right after it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCart", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCarttable> pvgListeCart(List<clsObjetEnvoiListe> Objets);
        /// <summary>
        /// This has the standard combo signature for clsCarttable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCartCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCarttable> pvgListeCartCombo(List<clsObjetEnvoiListe> Objets);


        //Compare table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCompare", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsComparetable pvgMajCompare(List<clsComparetable> Objets);

        /// <summary>
        /// Compare entries return clsComparetable through the usual wrapped list reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCompare", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsComparetable> pvgListeCompare(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The route and method name pvgListeCompareCombo are identical. The reply key is
        /// pvgListeCompareComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCompareCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsComparetable> pvgListeCompareCombo(List<clsObjetEnvoiListe> Objets);

        //Customerreviewimage table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCustomerReviewImage", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCustomerreviewimagetable pvgMajCustomerReviewImage(List<clsCustomerreviewimagetable> Objets);

        /// <summary>
        /// Review images are their own type, clsCustomerreviewimagetable, separate from
        /// clsCustomerreviewtable below, and are listed independently.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCustomerReviewImage", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCustomerreviewimagetable> pvgListeCustomerReviewImage(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature for clsCustomerreviewimagetable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCustomerReviewImageCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCustomerreviewimagetable> pvgListeCustomerReviewImageCombo(List<clsObjetEnvoiListe> Objets);

        //Customerreview table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCustomerReview", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCustomerreviewtable pvgMajCustomerReview(List<clsCustomerreviewtable> Objets);

        /// <summary>
        /// Customer reviews return clsCustomerreviewtable from the shared filter type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCustomerReview", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCustomerreviewtable> pvgListeCustomerReview(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply is a JSON array under pvgListeCustomerReviewComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCustomerReviewCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCustomerreviewtable> pvgListeCustomerReviewCombo(List<clsObjetEnvoiListe> Objets);

        //Orderdetail table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajOrderDetail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsOrderdetailtable pvgMajOrderDetail(List<clsOrderdetailtable> Objets);

        /// <summary>
        /// Order details return clsOrderdetailtable. Their tie to clsOrderheadertable is not
        /// expressed in this contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderDetail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderdetailtable> pvgListeOrderDetail(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo shape for clsOrderdetailtable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderDetailCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderdetailtable> pvgListeOrderDetailCombo(List<clsObjetEnvoiListe> Objets);

        //Orderpayment table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajOrderPayment", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsOrderpaymenttable pvgMajOrderPayment(List<clsOrderpaymenttable> Objets);

        /// <summary>
        /// Order payments return clsOrderpaymenttable. clsPayment, clsPaymenttypetable and
        /// clsPaymentstatustable each have separate routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderPayment", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderpaymenttable> pvgListeOrderPayment(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply key is pvgListeOrderPaymentComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeOrderPaymentCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsOrderpaymenttable> pvgListeOrderPaymentCombo(List<clsObjetEnvoiListe> Objets);


        //Productfeature table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajProductFeature", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsProductfeaturetable pvgMajProductFeature(List<clsProductfeaturetable> Objets);

        /// <summary>
        /// Product features return clsProductfeaturetable through the usual list reply.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductFeature", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductfeaturetable> pvgListeProductFeature(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature for clsProductfeaturetable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductFeatureCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProductfeaturetable> pvgListeProductFeatureCombo(List<clsObjetEnvoiListe> Objets);

        //Producttag table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajProductTag", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsProducttagtable pvgMajProductTag(List<clsProducttagtable> Objets);

        /// <summary>
        /// Product tags return clsProducttagtable, separate from the clsTagtable routes earlier in
        /// the file.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductTag", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProducttagtable> pvgListeProductTag(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply is wrapped under pvgListeProductTagComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeProductTagCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsProducttagtable> pvgListeProductTagCombo(List<clsObjetEnvoiListe> Objets);

        //Seasondiscount table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajSeasonDiscount", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsSeasondiscounttable pvgMajSeasonDiscount(List<clsSeasondiscounttable> Objets);

        /// <summary>
        /// Season discounts return clsSeasondiscounttable, separate from both clsSeasontable and
        /// clsDiscounttable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSeasonDiscount", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSeasondiscounttable> pvgListeSeasonDiscount(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature for clsSeasondiscounttable.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeSeasonDiscountCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsSeasondiscounttable> pvgListeSeasonDiscountCombo(List<clsObjetEnvoiListe> Objets);

        //Wishlist table
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajWishList", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsWishlisttable pvgMajWishList(List<clsWishlisttable> Objets);
        /// <summary>
        /// Wish list reads return clsWishlisttable. The route spells WishList with a capital L.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeWishList", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsWishlisttable> pvgListeWishList(List<clsObjetEnvoiListe> Objets);
        /// <summary>
        /// The reply key is pvgListeWishListComboResult, taken from the method name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeWishListCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsWishlisttable> pvgListeWishListCombo(List<clsObjetEnvoiListe> Objets);

        //Cinetpay
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCinetpay", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCinetpay pvgMajCinetpay(List<clsCinetpay> Objets);

        /// <summary>
        /// The route and method use "Cinetpay" in that exact casing, and the list returns
        /// clsCinetpay elements.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpay", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay> pvgListeCinetpay(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature for clsCinetpay.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpayCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay> pvgListeCinetpayCombo(List<clsObjetEnvoiListe> Objets);

        //Cinetpay_success
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCinetpaySuccess", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCinetpay_success pvgMajCinetpaySuccess(List<clsCinetpay_success> Objets);

        /// <summary>
        /// The DTO name clsCinetpay_success contains an underscore, but the route drops it
        /// (pvgListeCinetpaySuccess). Clients use the route form.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpaySuccess", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay_success> pvgListeCinetpaySuccess(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply is wrapped under pvgListeCinetpaySuccessComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpaySuccessCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay_success> pvgListeCinetpaySuccessCombo(List<clsObjetEnvoiListe> Objets);

        //Cinetpay_transactions
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajCinetpayTransactions", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsCinetpay_transactions pvgMajCinetpayTransactions(List<clsCinetpay_transactions> Objets);

        /// <summary>
        /// The element type is clsCinetpay_transactions, while the route is
        /// pvgListeCinetpayTransactions without an underscore.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpayTransactions", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay_transactions> pvgListeCinetpayTransactions(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo shape for clsCinetpay_transactions.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeCinetpayTransactionsCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsCinetpay_transactions> pvgListeCinetpayTransactionsCombo(List<clsObjetEnvoiListe> Objets);
        //Transaction_scheme_type
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTransactionschemetype", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTransaction_scheme_type pvgMajTransactionschemetype(List<clsTransaction_scheme_type> Objets);

        /// <summary>
        /// The DTO is clsTransaction_scheme_type, but the route collapses it to
        /// pvgListeTransactionschemetype in lower case after "Transaction".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTransactionschemetype", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTransaction_scheme_type> pvgListeTransactionschemetype(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply key is pvgListeTransactionschemetypeComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTransactionschemetypeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTransaction_scheme_type> pvgListeTransactionschemetypeCombo(List<clsObjetEnvoiListe> Objets);

        //Transaction_scheme
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajTransactionscheme", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsTransaction_scheme pvgMajTransactionscheme(List<clsTransaction_scheme> Objets);

        /// <summary>
        /// This returns clsTransaction_scheme, a different type from clsTransaction_scheme_type
        /// above, under the route pvgListeTransactionscheme.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTransactionscheme", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTransaction_scheme> pvgListeTransactionscheme(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature for clsTransaction_scheme.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeTransactionschemeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsTransaction_scheme> pvgListeTransactionschemeCombo(List<clsObjetEnvoiListe> Objets);

        //Shippingtype
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajShippingtype", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsShippingtypetable pvgMajShippingtype(List<clsShippingtypetable> Objets);

        /// <summary>
        /// The route uses a lower-case t in Shippingtype, unlike ShippingFee and ShippingPricing.
        /// Clients must use the exact string declared here.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeShippingtype", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsShippingtypetable> pvgListeShippingtype(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo shape for clsShippingtypetable. No blank line separates it
        /// from the Shippingpricing group below.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeShippingtypeCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsShippingtypetable> pvgListeShippingtypeCombo(List<clsObjetEnvoiListe> Objets);
        //Shippingpricing
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajShippingPricing", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsShippingpricingtable pvgMajShippingPricing(List<clsShippingpricingtable> Objets);

        /// <summary>
        /// Shipping pricing returns clsShippingpricingtable, separate from both shipping fees and
        /// shipping types.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeShippingPricing", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsShippingpricingtable> pvgListeShippingPricing(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// The reply key is pvgListeShippingPricingComboResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListeShippingPricingCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsShippingpricingtable> pvgListeShippingPricingCombo(List<clsObjetEnvoiListe> Objets);


        //payment
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgMajpayment", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        clsPayment pvgMajpayment(List<clsPayment> Objets);

        /// <summary>
        /// The routes pvgMajpayment and pvgListepayment use a lower-case p. The list returns
        /// clsPayment elements.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListepayment", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsPayment> pvgListepayment(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// This has the standard combo signature for clsPayment.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "pvgListepaymentCombo", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        List<clsPayment> pvgListepaymentCombo(List<clsObjetEnvoiListe> Objets);

        /// <summary>
        /// SendEmail is the only operation whose parameters are plain strings and the only one
        /// returning void. With several body parameters the wrapped style is required, so the body
        /// is one JSON object with the keys txt_name, txt_message, txt_email, mp and Template, each
        /// matched to a parameter by its exact name. No result value is returned to the caller.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, UriTemplate = "SendEmail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        void SendEmail(string txt_name, string txt_message, string txt_email, string mp, string Template);

    }
}
