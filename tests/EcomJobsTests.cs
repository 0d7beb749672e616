/*
 * Exercises the NorneLiaEcomServices operations end to end: each test writes rows through a
 * pvgMaj… call, reads them back through the matching pvgListe… and …Combo calls, and asserts on
 * what comes back. Rows stay in the store after each call, so tests keep their rows apart from all
 * others by using values from U or random six-digit keys, which lets a lookup expect a single
 * match. Refusals are checked on the returned entity's clsResultat, where SL_RESULTAT is "FALSE"
 * and SL_MESSAGE names the cause. Private helpers create the cities, categories, sub-categories,
 * products and users that later tests chain together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarbeRix.DTO;
using GarbeRix.DTO.Common;
using Xunit;
using static GarbeRix.WCF.Tests.clsRequetes;
using clsObjetEnvoi = GarbeRix.BOJ.clsObjetEnvoi;

namespace GarbeRix.WCF.Tests
{
    public class EcomJobsTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// service object and shares nothing with other tests except the stored data.
        /// </summary>
        private readonly NorneLiaEcomServices S = new NorneLiaEcomServices();

        /// <summary>
        /// Turns the arguments into a List&lt;T&gt;, the shape each pvgMaj… call takes; L(a, b)
        /// gives a batch of two items.
        /// </summary>
        private static List<T> L<T>(params T[] vppObjets) => vppObjets.ToList();
        /// <summary>
        /// Returns the 32 hexadecimal characters of a fresh Guid, with no dashes. Tests use it as a
        /// title or code, so a Single() lookup by that value finds only the row this test wrote.
        /// </summary>
        private static string U() => Guid.NewGuid().ToString("N");
        /// <summary>
        /// Checks a refused call: SL_RESULTAT on the returned entity must be "FALSE" and SL_MESSAGE
        /// must match the given text exactly.
        /// </summary>
        private static void Faux(clsEntityBase vppRetour, string vppMessage) { Assert.Equal("FALSE", vppRetour.clsResultat.SL_RESULTAT); Assert.Equal(vppMessage, vppRetour.clsResultat.SL_MESSAGE); }

        // ---- B1 reference tables: add then list ----
        [Fact]
        public void BrandAddChangeDelete()
        {
            // Two distinct titles, so the list can show whether the rename took effect.
            string t = U(), t2 = U();
            // No BrandID is given, so the key comes from the service and has to be read back by
            // title on the next line.
            Ok(S.pvgMajBrand(L(new clsBrandtable { BrandTitle = t, StatusID = "1", BrandDescription = "d", clsObjetEnvoi = Op() })));
            // The list asked for with P("") must contain the new brand; Single() also fails if the
            // same title were somehow stored twice.
            var b = S.pvgListeBrand(P("")).Single(x => x.BrandTitle == t);
            Assert.Equal("d", b.BrandDescription);
            // The combo list must expose the same BrandID as the full list.
            Assert.Contains(S.pvgListeBrandCombo(P("")), x => x.BrandID == b.BrandID);
            // Same BrandID, Op("1") and a new title: the next line shows the row was renamed in
            // place rather than added as a second one.
            Ok(S.pvgMajBrand(L(new clsBrandtable { BrandID = b.BrandID, BrandTitle = t2, StatusID = "1", clsObjetEnvoi = Op("1") })));
            // Listing with the key as the parameter gives exactly one row, and it now carries the
            // second title.
            Assert.Equal(t2, S.pvgListeBrand(P(b.BrandID)).Single().BrandTitle);
            // Only the key and Op("2") are sent, with no title or status, and that is enough to
            // remove the brand.
            Ok(S.pvgMajBrand(L(new clsBrandtable { BrandID = b.BrandID, clsObjetEnvoi = Op("2") })));
            // After the delete, the full list no longer holds that BrandID.
            Assert.DoesNotContain(S.pvgListeBrand(P("")), x => x.BrandID == b.BrandID);
        }

        /// <summary>
        /// Same add-then-list pattern as the other reference tables: the unique title must appear
        /// in both the full list and the combo list.
        /// </summary>
        [Fact] public void AddressType() { string t = U(); Ok(S.pvgMajAddressType(L(new clsAddresstypetable { AddressType = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeAddressType(P("")), x => x.AddressType == t);
            Assert.Contains(S.pvgListeAddressTypeCombo(P("")), x => x.AddressType == t); }
        /// <summary>
        /// Only the title is sent; no other status field is required for the add to succeed.
        /// </summary>
        [Fact] public void Status() { string t = U(); Ok(S.pvgMajStatus(L(new clsStatustable { StatusTitle = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeStatus(P("")), x => x.StatusTitle == t);
            Assert.Contains(S.pvgListeStatusCombo(P("")), x => x.StatusTitle == t); }
        /// <summary>
        /// Gender rows need nothing but a title to be accepted.
        /// </summary>
        [Fact] public void Gender() { string t = U(); Ok(S.pvgMajGender(L(new clsGendertable { GenderTitle = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeGender(P("")), x => x.GenderTitle == t);
            Assert.Contains(S.pvgListeGenderCombo(P("")), x => x.GenderTitle == t); }
        /// <summary>
        /// Checks that a user status added with only its label is listed in both the full and the
        /// combo lists.
        /// </summary>
        [Fact] public void UserStatus() { string t = U(); Ok(S.pvgMajUserStatus(L(new clsUserstatustable { UserStatus = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeUserStatus(P("")), x => x.UserStatus == t);
            Assert.Contains(S.pvgListeUserStatusCombo(P("")), x => x.UserStatus == t); }
        /// <summary>
        /// Checks that a user type added with only its label is listed in both the full and the
        /// combo lists.
        /// </summary>
        [Fact] public void UserType() { string t = U(); Ok(S.pvgMajUserType(L(new clsUsertypetable { UserType = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeUserType(P("")), x => x.UserType == t);
            Assert.Contains(S.pvgListeUserTypeCombo(P("")), x => x.UserType == t); }
        /// <summary>
        /// Profiles are never added by these tests. Once sorted, the labels must be exactly
        /// Administrator and Customer, so a third profile in the store makes this test fail.
        /// </summary>
        [Fact] public void ProfilCombo() { Assert.Equal(new[] { "Administrator", "Customer" }, S.pvgListeProfilCombo(P("")).Select(x => x.UserProfilLabel).OrderBy(x => x)); }
        /// <summary>
        /// Payment types need only their label.
        /// </summary>
        [Fact] public void PaymentType() { string t = U(); Ok(S.pvgMajPaymentType(L(new clsPaymenttypetable { PaymentType = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListePaymentType(P("")), x => x.PaymentType == t);
            Assert.Contains(S.pvgListePaymentTypeCombo(P("")), x => x.PaymentType == t); }
        /// <summary>
        /// Payment statuses need only their label.
        /// </summary>
        [Fact] public void PaymentStatus() { string t = U(); Ok(S.pvgMajPaymentStatus(L(new clsPaymentstatustable { PaymentStatus = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListePaymentStatus(P("")), x => x.PaymentStatus == t);
            Assert.Contains(S.pvgListePaymentStatusCombo(P("")), x => x.PaymentStatus == t); }
        /// <summary>
        /// Unlike most labels here, an order status is sent with StatusID "1".
        /// </summary>
        [Fact] public void OrderStatus() { string t = U(); Ok(S.pvgMajOrderStatus(L(new clsOrderstatustable { OrderStatusTitle = t, StatusID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeOrderStatus(P("")), x => x.OrderStatusTitle == t);
            Assert.Contains(S.pvgListeOrderStatusCombo(P("")), x => x.OrderStatusTitle == t); }
        /// <summary>
        /// Checks that a size type added with only its label is listed in both the full and the
        /// combo lists.
        /// </summary>
        [Fact] public void SizeType() { string t = U(); Ok(S.pvgMajSizeType(L(new clsSizetypetable { SizeType = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeSizeType(P("")), x => x.SizeType == t);
            Assert.Contains(S.pvgListeSizeTypeCombo(P("")), x => x.SizeType == t); }
        /// <summary>
        /// Checks that a size level added with only its label is listed in both the full and the
        /// combo lists.
        /// </summary>
        [Fact] public void SizeLevel() { string t = U(); Ok(S.pvgMajSizeLevel(L(new clsSizeleveltable { SizeLevel = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeSizeLevel(P("")), x => x.SizeLevel == t);
            Assert.Contains(S.pvgListeSizeLevelCombo(P("")), x => x.SizeLevel == t); }
        /// <summary>
        /// Checks that a unit added with only its title is listed in both the full and the combo
        /// lists.
        /// </summary>
        [Fact] public void Unit() { string t = U(); Ok(S.pvgMajUnit(L(new clsUnittable { UnitTitle = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeUnit(P("")), x => x.UnitTitle == t);
            Assert.Contains(S.pvgListeUnitCombo(P("")), x => x.UnitTitle == t); }
        /// <summary>
        /// Uses the clsTagtable row, which has only TagID and TagTitle; the key is left for the
        /// service to assign.
        /// </summary>
        [Fact] public void Tag() { string t = U(); Ok(S.pvgMajTag(L(new clsTagtable { TagTitle = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeTag(P("")), x => x.TagTitle == t);
            Assert.Contains(S.pvgListeTagCombo(P("")), x => x.TagTitle == t); }
        /// <summary>
        /// Checks that a country added with only its title is listed in both the full and the combo
        /// lists.
        /// </summary>
        [Fact] public void Country() { string t = U(); Ok(S.pvgMajCountry(L(new clsCountrytable { CountryTitle = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeCountry(P("")), x => x.CountryTitle == t);
            Assert.Contains(S.pvgListeCountryCombo(P("")), x => x.CountryTitle == t); }
        /// <summary>
        /// Cities are listed per country: the parameter "1" matches the CountryID given on the add,
        /// so both lists are asked for that country only.
        /// </summary>
        [Fact] public void City() { string t = U(); Ok(S.pvgMajCity(L(new clsCitytable { CityName = t, CountryID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeCity(P("1")), x => x.CityName == t);
            Assert.Contains(S.pvgListeCityCombo(P("1")), x => x.CityName == t); }
        /// <summary>
        /// A colour is sent with a code string and a status alongside its title.
        /// </summary>
        [Fact] public void ColorType() { string t = U(); Ok(S.pvgMajColorType(L(new clsColortypetable { ColorTitle = t, ColorCode = "#fff", StatusID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeColorType(P("")), x => x.ColorTitle == t);
            Assert.Contains(S.pvgListeColorTypeCombo(P("")), x => x.ColorTitle == t); }
        /// <summary>
        /// Season dates are sent as dd/MM/yyyy strings, with the start date before the end date.
        /// </summary>
        [Fact] public void Season() { string t = U(); Ok(S.pvgMajSeason(L(new clsSeasontable { SeasonTitle = t, SeasonStartDate = "01/01/2026", SeasonEndDate = "31/03/2026", CreatedBy_UserID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeSeason(P("")), x => x.SeasonTitle == t);
            // The combo list must also show the new season before it is deleted below.
            Assert.Contains(S.pvgListeSeasonCombo(P("")), x => x.SeasonTitle == t);
            // A delete needs only the key.
            Ok(S.pvgMajSeason(L(new clsSeasontable { SeasonID = S.pvgListeSeason(P("")).Single(x => x.SeasonTitle == t).SeasonID, clsObjetEnvoi = Op("2") }))); Assert.DoesNotContain(S.pvgListeSeason(P("")), x => x.SeasonTitle == t); }
        /// <summary>
        /// Checks that a shipping type added with only its label is listed in both the full and the
        /// combo lists.
        /// </summary>
        [Fact] public void Shippingtype() { string t = U(); Ok(S.pvgMajShippingtype(L(new clsShippingtypetable { St_LabelShippingType = t, clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeShippingtype(P("")), x => x.St_LabelShippingType == t);
            Assert.Contains(S.pvgListeShippingtypeCombo(P("")), x => x.St_LabelShippingType == t); }
        /// <summary>
        /// A fresh city from Ville means the fee list for that city holds only this test's rows, so
        /// matching on "1500" cannot pick up a fee written by another test.
        /// </summary>
        [Fact] public void ShippingFee() { string c = Ville(); Ok(S.pvgMajShippingFee(L(new clsShippingfeetable { CityID = c, ShippingFee = "1500", DeliveryTimeinDays = "3", StatusID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeShippingFee(P(c)), x => x.ShippingFee == "1500");
            // The combo list for the same city must show the same fee.
            Assert.Contains(S.pvgListeShippingFeeCombo(P(c)), x => x.ShippingFee == "1500");
            // A batch whose second fee is written with a point is refused whole.
            string c2 = Ville(); Faux(S.pvgMajShippingFee(L(new clsShippingfeetable { CityID = c2, ShippingFee = "1500", DeliveryTimeinDays = "3", StatusID = "1", clsObjetEnvoi = Op() },
                new clsShippingfeetable { CityID = c2, ShippingFee = "1500.5", DeliveryTimeinDays = "3", StatusID = "1", clsObjetEnvoi = Op() })), "Input string was not in a correct format.");
            // The second city c2 has no fee of "1500", so the first item, which parses on its own,
            // left no row behind. The expected message is the text of .NET's FormatException,
            // returned in SL_MESSAGE instead of being thrown to the caller.
            Assert.DoesNotContain(S.pvgListeShippingFee(P(c2)), x => x.ShippingFee == "1500"); }
        /// <summary>
        /// Uses another fresh city, so the pricing list for that city can only hold the "2500"
        /// amount sent here.
        /// </summary>
        [Fact] public void ShippingPricing() { string c = Ville(); Ok(S.pvgMajShippingPricing(L(new clsShippingpricingtable { CityID = c, St_IdShippingType = "1", Sh_AmountShippingPricing = "2500", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeShippingPricing(P(c)), x => x.Sh_AmountShippingPricing == "2500");
            // The combo list for that city must show the same amount.
            Assert.Contains(S.pvgListeShippingPricingCombo(P(c)), x => x.Sh_AmountShippingPricing == "2500"); }
        /// <summary>
        /// SizeLevelValue is unique per run; both lists are asked for with parameter "1", the same
        /// id used for the size type, size level and gender.
        /// </summary>
        [Fact] public void SizeTypeByLevel() { string v = U(); Ok(S.pvgMajSizeTypeByLevel(L(new clsSizetypebyleveltable { SizeTypeID = "1", SizeLevelID = "1", SizeLevelValue = v, StatusID = "1", GenderID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeSizeTypeByLevel(P("1")), x => x.SizeLevelValue == v);
            // The combo list for "1" must hold the same value.
            Assert.Contains(S.pvgListeSizeTypeByLevelCombo(P("1")), x => x.SizeLevelValue == v); }
        /// <summary>
        /// A discount of 10 percent under a constant coupon code "C"; only the title tells this row
        /// apart from earlier runs.
        /// </summary>
        [Fact] public void Discount() { string t = U(); Ok(S.pvgMajDiscount(L(new clsDiscounttable { DiscountTitle = t, CouponCode = "C", DiscountDescription = "d", Discount_Percent = "10", StatusID = "1", CreatedBy_UserID = "1", UpdatedBy_UserID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeDiscount(P("")), x => x.DiscountTitle == t);
            // The combo list must show the new discount as well.
            Assert.Contains(S.pvgListeDiscountCombo(P("")), x => x.DiscountTitle == t); }

        /// <summary>
        /// Adds a city with a unique name under country "1" and returns its CityID. The add's
        /// result is not checked here, but Single() throws if the city is missing or listed twice,
        /// so a failed add still fails the calling test.
        /// </summary>
        private string Ville()
        {
            string t = U();
            S.pvgMajCity(L(new clsCitytable { CityName = t, CountryID = "1", clsObjetEnvoi = Op() }));
            return S.pvgListeCity(P("1")).Single(x => x.CityName == t).CityID;
        }


        /// <summary>
        /// Adds a bank account with fixed number, bank and IBAN strings; only the title is unique.
        /// </summary>
        [Fact] public void BankAccount() { string t = U(); Ok(S.pvgMajBankAccount(L(new clsBankaccounttable { AccountTitle = t, AccountNo = "001", BankName = "B", IBANNo = "CI01", PaymentTypeID = "1", StatusID = "1", CreatedBy_UserID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeBankAccount(P("")), x => x.AccountTitle == t);
            // The key is read back by the unique title, because the add does not return it.
            string id = S.pvgListeBankAccount(P("")).Single(x => x.AccountTitle == t).BankAccountID;
            // The combo list is matched on the key rather than on the title.
            Assert.Contains(S.pvgListeBankAccountCombo(P("")), x => x.BankAccountID == id); }
        /// <summary>
        /// The SeasonID is a random number from 100000 to 999998, since the upper bound of
        /// Random.Next is exclusive. No season with that id is created first, and the discount is
        /// still stored and listed by that id.
        /// </summary>
        [Fact] public void SeasonDiscount() { string s = new Random().Next(100000, 999999).ToString(); Ok(S.pvgMajSeasonDiscount(L(new clsSeasondiscounttable { SeasonID = s, ProductHeaderID = "1", Discount_Percent = "15", StatusID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeSeasonDiscount(P(s)), x => x.SeasonID == s);
            // The combo list for the same season must show the 15 percent discount.
            Assert.Contains(S.pvgListeSeasonDiscountCombo(P(s)), x => x.Discount_Percent == "15"); }
        /// <summary>
        /// Checks that a transaction scheme type added with a label and abbreviation is listed in
        /// both the full and the combo lists.
        /// </summary>
        [Fact] public void Transactionschemetype() { string t = U(); Ok(S.pvgMajTransactionschemetype(L(new clsTransaction_scheme_type { tt_label_transaction_scheme_type = t, tt_abbreviation = "AB", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeTransactionschemetype(P("")), x => x.tt_label_transaction_scheme_type == t);
            Assert.Contains(S.pvgListeTransactionschemetypeCombo(P("")), x => x.tt_label_transaction_scheme_type == t); }
        /// <summary>
        /// The step is filed under ID_TYPESCHEMACOMPTABLE "1", which is also the list parameter.
        /// The check on UserID shows that the field comes back as it was sent.
        /// </summary>
        [Fact] public void Transactionscheme() { string t = U(); Ok(S.pvgMajTransactionscheme(L(new clsTransaction_scheme { ID_TYPESCHEMACOMPTABLE = "1", ts_label_transaction_scheme = t, ts_numero_ordre = "1", ts_sens = "D", ts_type_compte = "C", UserID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeTransactionscheme(P("1")), x => x.ts_label_transaction_scheme == t && x.UserID == "1");
            // The combo list for "1" must hold the same label.
            Assert.Contains(S.pvgListeTransactionschemeCombo(P("1")), x => x.ts_label_transaction_scheme == t); }

        // ---- categories ----
        private string Categorie(string vppTitre)
        {
            // Adds a category whose creation date is sent as a dd/MM/yyyy string.
            Ok(S.pvgMajCategory(L(new clsCategoryTable { Cat_CategoryTitle = vppTitre, CreatedBy_UserID = "1", Cat_CreatedDate = "10/12/2026", StatusID = "1", clsObjetEnvoi = Op() })));
            // Returns the new Cat_CategoryID, found by title; callers pass U() so that Single()
            // sees exactly one match.
            return S.pvgListeCategory(P("")).Single(x => x.Cat_CategoryTitle == vppTitre).Cat_CategoryID;
        }

        /// <summary>
        /// Adds a sub-category under the given category and returns its Sub_CategoryID.
        /// </summary>
        private string SousCategorie(string vppCategorie, string vppTitre)
        {
            // CreatedDate and CreatedTime are both strings; the time field carries a full date and
            // time.
            Ok(S.pvgMajSubCategory(L(new clsSubcategorytable { Sub_CategoryTitle = vppTitre, Cat_CategoryID = vppCategorie, CreatedBy_UserID = "1", CreatedDate = "10/12/2026", CreatedTime = "10/12/2026 10:00:00", StatusID = "1", clsObjetEnvoi = Op() })));
            // The new sub-category is looked up in the list for its parent category, not in a
            // global list.
            return S.pvgListeSubCategory(P(vppCategorie)).Single(x => x.Sub_CategoryTitle == vppTitre).Sub_CategoryID;
        }

        /// <summary>
        /// Main categories are listed with P(""), and the new title must appear in both the full
        /// and the combo lists.
        /// </summary>
        [Fact]
        public void MainCategory() { string t = U(); Ok(S.pvgMajMainCategory(L(new clsMaincategorytable { Main_CategoryTitle = t, CreatedBy_UserID = "1", CreatedDate = "10/12/2026", CreatedTime = "10/12/2026 10:00:00", StatusID = "1", clsObjetEnvoi = Op() }))); Assert.Contains(S.pvgListeMainCategory(P("")), x => x.Main_CategoryTitle == t);
            Assert.Contains(S.pvgListeMainCategoryCombo(P("")), x => x.Main_CategoryTitle == t); }

        [Fact]
        public void CategoryAndSubCategory()
        {
            // Creates a new category, so the category holds nothing before the sub-category is
            // added.
            string c = Categorie(U()), t = U();
            // The returned id is not needed; the checks below go through the category id c.
            SousCategorie(c, t);
            // The category is new and has only this sub-category, so Single() on its list must
            // succeed.
            Assert.Equal(t, S.pvgListeSubCategory(P(c)).Single().Sub_CategoryTitle);
            // The combo list for the same category must also hold exactly one row.
            Assert.Equal(t, Assert.Single(S.pvgListeSubCategoryCombo(P(c))).Sub_CategoryTitle);
            // The new category must appear in the category combo list.
            Assert.Contains(S.pvgListeCategoryCombo(P("")), x => x.Cat_CategoryID == c);
        }

        // ---- products ----
        private clsProductheadertable Produit(string vppMain, string vppSous, string vppPrix)
        {
            // The unique title also serves as the detail's Barcode, so both values are unique to
            // this product.
            string t = U();
            // Adds one product header and its single detail line in the same call. BrandID,
            // ColorTypeID, SizeTypeByLevelID and UnitID are all "1", and the price comes from
            // vppPrix.
            Ok(S.pvgMajProductHeader(L(new clsProductheadertable
            {
                Main_CategoryID = vppMain, Sub_CategoryID = vppSous, ProductTitle = t, BrandID = "1", CreatadBy_UserID = "1", ProductInformation = "info", SKUCode = "SKU", QuantityMin = "1", ProductHeaderUrlImage = "p.png", clsObjetEnvoi = Op(),
                clsProductdetailtables = L(new clsProductdetailtable { ColorTypeID = "1", SizeTypeByLevelID = "1", UnitID = "1", Quantity = "10", UnitPrice = vppPrix, UnitPriceFake = "0", Barcode = t, StatusID = "1", CreatedBy_UserID = "1", UpdatedBy_UserID = "1", clsObjetEnvoi = Op() })
            })));
            // Reads the product back from the list for its sub-category, matched on its unique
            // title.
            return S.pvgListeProductHeader(P(vppSous)).Single(x => x.ProductTitle == t);
        }

        [Fact]
        public void ProductHeaderWithDetailsAndCategoryCount()
        {
            // A new category and sub-category, so the counts and lists below hold only this
            // product.
            string c = Categorie(U()), sc = SousCategorie(c, U());
            // The main category "7" is passed as is; these checks go through the sub-category and
            // the category instead.
            var p = Produit("7", sc, "1000");
            // The price may come back with decimals, for example "1000,00" or "1000.00". Splitting
            // on comma and point and keeping the first part leaves "1000" either way.
            Assert.Equal("1000", S.pvgListeProductDetail(P(p.ProductHeaderID)).Single().UnitPrice.Split(',', '.')[0]);
            // The combo list of details must hold exactly one row, with the quantity of 10 set in
            // Produit.
            Assert.Equal("10", Assert.Single(S.pvgListeProductDetailCombo(P(p.ProductHeaderID))).Quantity);
            // The sub-category is new, so its product combo list holds only this product.
            Assert.Equal(p.ProductHeaderID, Assert.Single(S.pvgListeProductHeaderCombo(P(sc))).ProductHeaderID);
            // The category list for id c carries a product count; one product under its only
            // sub-category gives "1".
            Assert.Equal("1", S.pvgListeCategoryList(P(c)).Single().Cat_CategoryNombreProduit);
        }

        [Fact]
        public void ProductViewsCarryTheirDetails()
        {
            // A random main-category id keeps the dashboard list for m to the products filed under
            // that number.
            string c = Categorie(U()), m = new Random().Next(100000, 999999).ToString();
            var p = Produit(m, SousCategorie(c, U()), "500");
            // In the dashboard view, listed by main category, each product carries its detail
            // rows; the one detail added by Produit must be there.
            Assert.Single(S.pvgListeProductHeaderDashboard(P(m)).Single(x => x.ProductHeaderID == p.ProductHeaderID).clsProductdetailtables);
            // The product-list view is asked for by category id c rather than by sub-category, and
            // it also carries the single detail.
            Assert.Single(S.pvgListeProductHeaderProductList(P(c)).Single(x => x.ProductHeaderID == p.ProductHeaderID).clsProductdetailtables);
        }

        // ---- users ----
        private clsUsertable Utilisateur(string vppPasse, params clsUseraddresstable[] vppAdresses)
        {
            string n = U();
            // Adds the user together with any addresses passed in. The password is sent as given,
            // and pvgLogin later checks it under the same name.
            Ok(S.pvgMajUser(L(new clsUsertable { UserTypeID = "1", UserName = n, Password = vppPasse, EmailAddress = n + "@x.ci", FirstName = "F", LastName = n, ContactNo = "0700", GenderID = "1", UserStatusID = "1", UserProfilID = "1", clsUseraddresstables = vppAdresses.ToList(), clsObjetEnvoi = Op() })));
            // Finds the new user in the list asked for with "1" and "", matched on the unique
            // UserName.
            return S.pvgListeUser(P("1", "")).Single(x => x.UserName == n);
        }

        [Fact]
        public void UserAddAndLogin()
        {
            // Creates a user whose password is "secret", so the login below can use the same
            // value.
            var u = Utilisateur("secret");
            // A login with the same name and password returns one row naming that user.
            Assert.Equal(u.UserName, S.pvgLogin(P(u.UserName, "secret")).Single().UserName);
            // The combo list asked for with "1" and the user's id holds exactly that user.
            Assert.Equal(u.LastName, Assert.Single(S.pvgListeUserCombo(P("1", u.UserID))).LastName);
        }

        [Fact]
        public void UserAddress()
        {
            // The password does not matter here; only the user's id is used.
            var u = Utilisateur("a");
            // Adds an address for an existing user, with the UserID set explicitly.
            Ok(S.pvgMajUserAddress(L(new clsUseraddresstable { UserID = u.UserID, AddressTypeID = "1", FullAddress = "Rue 12", CityID = "1", PostalCode = "01", ContactNo = "0700", StatusID = "1", clsObjetEnvoi = Op() })));
            // The list by UserID holds only this address, because the user is new.
            Assert.Equal("Rue 12", S.pvgListeUserAddress(P(u.UserID)).Single().FullAddress);
            // The combo list for the same user holds the same single address.
            Assert.Equal("Rue 12", Assert.Single(S.pvgListeUserAddressCombo(P(u.UserID))).FullAddress);
            // Every address given with a new user is the user's.
            var r = new[] { "Rue 1", "Rue 2", "Rue 3" };
            // These addresses are built without a UserID, because the user's id does not exist
            // until the add.
            var v = Utilisateur("a", r.Select(a => new clsUseraddresstable { AddressTypeID = "1", FullAddress = a, CityID = "1", StatusID = "1", clsObjetEnvoi = Op() }).ToArray());
            // Sorting the stored FullAddress values and comparing them with Rue 1, Rue 2, Rue 3 in
            // order means none may be lost and none stored twice.
            Assert.Equal(r, S.pvgListeUserAddress(P(v.UserID)).Select(x => x.FullAddress).OrderBy(x => x));
        }

        // ---- carts, compare, wish lists, reviews ----
        [Fact]
        public void Cart()
        {
            // UniqueNo identifies the cart, so a fresh value keeps this cart's lines apart from
            // any other cart.
            string n = U();
            // A single line: product detail "1", quantity "2", price "1000", and no discount.
            Ok(S.pvgMajCart(L(new clsCarttable { ProductDetailID = "1", Quantity = "2", DiscountID = "0", UniqueNo = n, UnitPrice = "1000", clsObjetEnvoi = Op() })));
            // Listing the cart by its UniqueNo returns that one line with its quantity.
            Assert.Equal("2", S.pvgListeCart(P(n)).Single().Quantity);
            // The combo list for the cart holds the same single line.
            Assert.Equal("2", Assert.Single(S.pvgListeCartCombo(P(n))).Quantity);
        }

        [Fact]
        public void CalculePanier()
        {
            // Two lines, 2 × 1000 and 1 × 500, each sent with Livraison "1000"; TotalArticle is
            // sent as "0" and is computed by the service.
            var r = S.pvgCalculePanier(L(
                new clsPanierCalcules { ProductHeaderID = "1", ProductTitle = "a", Quantity = "2", UnitPrice = "1000", UnitPriceFake = "0", TotalArticle = "0", Livraison = "1000", clsObjetEnvoi = Op() },
                new clsPanierCalcules { ProductHeaderID = "2", ProductTitle = "b", Quantity = "1", UnitPrice = "500", UnitPriceFake = "0", TotalArticle = "0", Livraison = "1000", clsObjetEnvoi = Op() }));
            // The result of the calculation is a single entity, not a list.
            Ok(r);
            // Only the digits are kept, so grouping spaces in the formatted amount do not matter:
            // 2 × 1000 + 1 × 500 = 2500.
            Assert.Equal("2500", new string(r.TotalArticle.Where(char.IsDigit).ToArray()));
            // 3500 is the 2500 of articles plus 1000 of delivery once. Delivery is counted once
            // for the whole cart rather than once per line, which would give 4500.
            Assert.Equal("3500", new string(r.TotalFacture.Where(char.IsDigit).ToArray()));
        }

        [Fact]
        public void Compare()
        {
            // A random user id keeps this user's compare list to the row added here.
            string u = new Random().Next(100000, 999999).ToString();
            // Adds product detail "3" to the compare list of that user.
            Ok(S.pvgMajCompare(L(new clsComparetable { Compare_UserID = u, ProductDetailID = "3", clsObjetEnvoi = Op() })));
            // Listing by user returns that single detail.
            Assert.Equal("3", S.pvgListeCompare(P(u)).Single().ProductDetailID);
            // The combo list for the user holds one row carrying the same user id.
            Assert.Equal(u, Assert.Single(S.pvgListeCompareCombo(P(u))).Compare_UserID);
        }

        [Fact]
        public void WishList()
        {
            // A random user id, so the wish list for that user starts empty.
            string u = new Random().Next(100000, 999999).ToString();
            // Adds product header "4" with a dd/MM/yyyy AddDate.
            Ok(S.pvgMajWishList(L(new clsWishlisttable { WishList_UserID = u, ProductHeaderID = "4", AddDate = "10/12/2026", clsObjetEnvoi = Op() })));
            // The wish list for the user holds exactly that product.
            Assert.Equal("4", S.pvgListeWishList(P(u)).Single().ProductHeaderID);
            // The full list and the combo list agree on the single WishListID.
            Assert.Equal(S.pvgListeWishList(P(u)).Single().WishListID, Assert.Single(S.pvgListeWishListCombo(P(u))).WishListID);
        }

        [Fact]
        public void CustomerReviewWithImage()
        {
            // A random ProductHeaderID and a unique review text, so the review list for that
            // product holds only this review.
            string p = new Random().Next(100000, 999999).ToString(), t = U();
            // The review is tied to order "1" and to user "1".
            Ok(S.pvgMajCustomerReview(L(new clsCustomerreviewtable { ProductHeaderID = p, CustomerReview = t, StatusID = "1", CustomerReview_UserID = "1", OrderHeaderID = "1", clsObjetEnvoi = Op() })));
            // Reads the stored review back to get its CustomerReviewID.
            var r = S.pvgListeCustomerReview(P(p)).Single();
            Assert.Equal(t, r.CustomerReview);
            // The combo list for the product holds the same review.
            Assert.Equal(t, Assert.Single(S.pvgListeCustomerReviewCombo(P(p))).CustomerReview);
            // The image is linked to the review through the CustomerReviewID read back above.
            Ok(S.pvgMajCustomerReviewImage(L(new clsCustomerreviewimagetable { CustomerReviewID = r.CustomerReviewID, ImagePath = "r.png", StatusID = "1", clsObjetEnvoi = Op() })));
            // Images are listed per review id.
            Assert.Equal("r.png", S.pvgListeCustomerReviewImage(P(r.CustomerReviewID)).Single().ImagePath);
            // The combo list for the review holds the same image path.
            Assert.Equal("r.png", Assert.Single(S.pvgListeCustomerReviewImageCombo(P(r.CustomerReviewID))).ImagePath);
        }


        [Fact]
        public void ProductImageFeatureAndTag()
        {
            // One random ProductHeaderID is shared by the image, the feature and the tag below; no
            // product with that id is created.
            string ph = new Random().Next(100000, 999999).ToString();
            // ProductHeaderImageSequence is not set, so the int stays 0 on the row that is sent.
            Ok(S.pvgMajProductHeaderImage(L(new clsProductheaderimagetable { ProductHeaderID = ph, ProductHeaderImageUrlImage = "i.png", clsObjetEnvoi = Op() })));
            // The image list for that product header returns the URL as it was sent.
            Assert.Equal("i.png", S.pvgListeProductHeaderImage(P(ph)).Single().ProductHeaderImageUrlImage);
            // The combo list for the same product header holds that single image.
            Assert.Equal("i.png", Assert.Single(S.pvgListeProductHeaderImageCombo(P(ph))).ProductHeaderImageUrlImage);
            // Adds one feature text for the same product header.
            Ok(S.pvgMajProductFeature(L(new clsProductfeaturetable { ProductHeaderID = ph, ProductFeature = "waterproof", CreatedBy_UserID = "1", UpdatedBy_UserID = "1", StatusID = "1", clsObjetEnvoi = Op() })));
            // The feature list for the product header returns that text.
            Assert.Equal("waterproof", S.pvgListeProductFeature(P(ph)).Single().ProductFeature);
            // The combo list for the product header holds that single feature.
            Assert.Equal("waterproof", Assert.Single(S.pvgListeProductFeatureCombo(P(ph))).ProductFeature);
            // Tags the product header with TagID "5".
            Ok(S.pvgMajProductTag(L(new clsProducttagtable { ProductHeaderID = ph, TagID = "5", StatusID = "1", clsObjetEnvoi = Op() })));
            // The tag list for the product returns that tag id.
            Assert.Equal("5", S.pvgListeProductTag(P(ph)).Single().TagID);
            // The combo row is checked on its status rather than on the tag.
            Assert.Equal("1", Assert.Single(S.pvgListeProductTagCombo(P(ph))).StatusID);
        }

        [Fact]
        public void PasswordRecovery()
        {
            // The recovery code is unique, so the lists below are searched by it.
            string code = U();
            // The expiry is sent as a dd/MM/yyyy HH:mm:ss string.
            Ok(S.pvgMajPasswordRecovery(L(new clsPasswordrecoverytable { UserID = "1", RecoveryCode = code, RecoveryCodeExpiryDateTime = "10/12/2026 12:00:00", RecoveryStatus = "1", OldPassword = "old", clsObjetEnvoi = Op() })));
            // The full list asked for with P("") holds the new code.
            Assert.Contains(S.pvgListePasswordRecovery(P("")), x => x.RecoveryCode == code);
            // The combo list asked for with P("") holds the same code.
            Assert.Contains(S.pvgListePasswordRecoveryCombo(P("")), x => x.RecoveryCode == code);
        }

        // ---- orders ----
        private static clsOrderheadertable Commande(string vppClient, string vppQuantite) => new clsOrderheadertable
        {
            Customer_UserID = vppClient, ShippingFeeID = "1", UserAddressID = "1", TotalCost = "2000", DiscountAmount = "0", TotalPayment = "2000", OrderDate = "10/12/2026", OrderTime = "10/12/2026 10:00:00",
            ShippingDate = "12/12/2026", OrderStatusID = "1", PaymentTypeID = "1", TransectionNo = "T1", TransectionDate = "10/12/2026", TransectionTime = "10/12/2026 10:00:00", PaymentReceiptSnapshot = "s.png",
            OrderHeadeAmountShippingPricing = "", clsObjetEnvoi = Op(),
            clsOrderdetailtables = L(new clsOrderdetailtable { ProductDetailID = "1", ProductHeaderID = "1", DiscountID = "0", Quantity = vppQuantite, UnitPrice = "1000", clsObjetEnvoi = Op() })
        };

        [Fact]
        public void OrderHeaderWithDetailsAndPaymentMakesTheProductTrend()
        {
            // Two random numbers: c is the customer and m the main category, so both the order
            // list and the trend list start empty.
            string c = new Random().Next(100000, 999999).ToString(), m = new Random().Next(100000, 999999).ToString();
            // Creates a product with price 1000 under main category m, in a new category and
            // sub-category.
            var p = Produit(m, SousCategorie(Categorie(U()), U()), "1000");
            // An order for customer c with a single line of quantity 2.
            var commande = Commande(c, "2");
            // The template line points at ProductDetailID "1". It is replaced with the new
            // product's real detail, so that product is the one the order counts.
            commande.clsOrderdetailtables[0].ProductDetailID = S.pvgListeProductDetail(P(p.ProductHeaderID)).Single().ProductDetailID;
            // A payment transaction is attached to the order header and saved in the same call;
            // its transaction_id is left unset and read from the result r.
            commande.clsCinetpay_transactions = new clsCinetpay_transactions { id_cinetpay = "1", id_utilisateur = c, montant = "2000.5", payment_token = "tok", created_at = "10/12/2026 10:00:00", clsObjetEnvoi = Op() };
            // Saves the header, its detail line and the attached transaction in a single call.
            var r = S.pvgMajOrderHeader(L(commande));
            Ok(r);
            // Customer c is random, so this is that customer's only order.
            var o = S.pvgListeOrderHeader(P(c)).Single();
            // The combo list for the customer holds the same order.
            Assert.Equal(o.OrderHeaderID, Assert.Single(S.pvgListeOrderHeaderCombo(P(c))).OrderHeaderID);
            // The order's detail list shows the quantity of 2 that was sent.
            Assert.Equal("2", S.pvgListeOrderDetail(P(o.OrderHeaderID)).Single().Quantity);
            // The combo list of details holds one row, and it has an id.
            Assert.Single(S.pvgListeOrderDetailCombo(P(o.OrderHeaderID)), x => x.OrderDetailID != "");
            // The stored transaction's id comes back on r, and listing by that id finds the
            // attached token.
            Assert.Equal("tok", S.pvgListeCinetpayTransactions(P(r.transaction_id)).Single().payment_token);
            // After one order line, the trend list for main category m holds exactly this product.
            Assert.Equal(p.ProductHeaderID, S.pvgListeProductHeaderTendances(P(m)).Single().ProductHeaderID);
        }

        [Fact]
        public void OrderSimpleHandedToDeliveryPersonShowsInSuiviAndDashboard()
        {
            // Random ids for the customer and for the delivery person.
            string c = new Random().Next(100000, 999999).ToString(), livreur = new Random().Next(100000, 999999).ToString();
            // Reads the number of orders received on the dashboard before anything is added; it
            // comes back as a numeric string.
            int avant = int.Parse(S.pvgTableauDeBords(P("")).Single().TOTALORDERSRECEIVED);
            // An order for customer c with a single line of quantity 1.
            var commande = Commande(c, "1");
            // The detail list is set to null, so only the header goes through
            // pvgMajOrderHeaderSimple.
            commande.clsOrderdetailtables = null;
            // First call: adds the header alone.
            Ok(S.pvgMajOrderHeaderSimple(L(commande)));
            // The new order's id is read back, so the second call can target the same row.
            commande.OrderHeaderID = S.pvgListeOrderHeader(P(c)).Single().OrderHeaderID;
            // The second call sends the known OrderHeaderID, a delivery person and status "2",
            // with "3" passed to Op.
            commande.Deliveryperson_UserID = livreur;
            commande.OrderStatusID = "2";
            commande.clsObjetEnvoi = Op("3");
            // Second call: the checks below show that it updated the same order rather than adding
            // a new one.
            Ok(S.pvgMajOrderHeaderSimple(L(commande)));
            // The tracking list asked for with the delivery person and status "2" holds exactly
            // this order.
            Assert.Equal(commande.OrderHeaderID, S.pvgListeOrderHeaderSuivi(P(livreur, "2")).Single().OrderHeaderID);
            // The count went up by exactly one, so the call with "3" did not count as a second
            // order received.
            Assert.Equal(avant + 1, int.Parse(S.pvgTableauDeBords(P("")).Single().TOTALORDERSRECEIVED));
        }

        [Fact]
        public void OrderPayment()
        {
            // A random OrderHeaderID; no order with that id is created before the payment is
            // added.
            string o = new Random().Next(100000, 999999).ToString();
            // A credit of 2000 and a debit of 0 through the CINETPAY gateway, under scheme type
            // "1".
            Ok(S.pvgMajOrderPayment(L(new clsOrderpaymenttable { OrderHeaderID = o, ID_TYPESCHEMACOMPTABLE = "1", OrderPaymentDebit = "0", OrderPaymentCredit = "2000", PaymentGateway = "CINETPAY", OrderPaymentLabel = "L", PaymentTypeID = "1", PaymentStatusID = "1", clsObjetEnvoi = Op() })));
            // Listing by order returns the gateway as it was sent.
            Assert.Equal("CINETPAY", S.pvgListeOrderPayment(P(o)).Single().PaymentGateway);
            // The combo list for the order holds the same label.
            Assert.Equal("L", Assert.Single(S.pvgListeOrderPaymentCombo(P(o))).OrderPaymentLabel);
        }

        [Fact]
        public void Payment()
        {
            // A random order id, so the payment list for it holds only this payment.
            string o = new Random().Next(100000, 999999).ToString();
            // The amount is written with a decimal comma.
            Ok(S.pvgMajpayment(L(new clsPayment { OrderHeaderID = o, PaymentTypeID = "1", PaymentAmount = "2000,5", clsObjetEnvoi = Op() })));
            // Exactly one payment is listed for that order.
            var paiement = Assert.Single(S.pvgListepayment(P(o)));
            // The amount comes back unchanged, as "2000,5" with its comma.
            Assert.Equal("2000,5", paiement.PaymentAmount);
            // The key assigned by the service, compared with the one in the combo list below.
            string id = paiement.PaymentID;
            // The combo list for the order holds the same payment id.
            Assert.Equal(id, Assert.Single(S.pvgListepaymentCombo(P(o))).PaymentID);
        }

        [Fact]
        public void EtablissementHandedToTransport()
        {
            // Only the name is set; it is unique to this run.
            string t = U();
            // Adds the row with nothing but ET_RAISONSOCIAL filled in.
            Ok(S.pvgMajEtablissement(L(new clsEtablissement { ET_RAISONSOCIAL = t, clsObjetEnvoi = Op() })));
            // Exactly one listed row carries that name.
            Assert.Single(S.pvgListeEtablissement(P("")), x => x.ET_RAISONSOCIAL == t);
        }

        [Fact]
        public void OrderWithABadDetailLeavesNothing()
        {
            // A random customer, so that customer has no orders before the call.
            string c = new Random().Next(100000, 999999).ToString();
            // Quantity "deux" is not a number, so the whole order is refused.
            Assert.Equal("FALSE", S.pvgMajOrderHeader(L(Commande(c, "deux"))).clsResultat.SL_RESULTAT);
            // Listing by that customer then answers with a single row whose message is "No items
            // found !!!", so no header for the customer was kept.
            Assert.Equal("No items found !!!", S.pvgListeOrderHeader(P(c)).Single().clsResultat.SL_MESSAGE);
        }

        [Fact]
        public void LoginRefusedWithWrongPassword()
        {
            // The user's password is "bon".
            var u = Utilisateur("bon");
            // A login with a different password is answered with SL_RESULTAT "FALSE" in a single
            // row.
            Assert.Equal("FALSE", S.pvgLogin(P(u.UserName, "mauvais")).Single().clsResultat.SL_RESULTAT);
        }


        // ---- Cinetpay ----
        [Fact]
        public void Cinetpay()
        {
            // A random value used both as id_cinetpay and as CountryID; the lists below are asked
            // for with it.
            string pays = new Random().Next(100000, 999999).ToString();
            // The settings row holds a key, a site, the currency and the customer's location.
            Ok(S.pvgMajCinetpay(L(new clsCinetpay { id_cinetpay = pays, CountryID = pays, apikey = "K", site_id = "S", currency = "XOF", customer_country = "CI", customer_state = "AB", customer_zip_code = "00225", clsObjetEnvoi = Op() })));
            // Listing with that value returns the currency as it was sent.
            Assert.Equal("XOF", S.pvgListeCinetpay(P(pays)).Single().currency);
            // The combo list holds the same single row, checked on site_id.
            Assert.Equal("S", Assert.Single(S.pvgListeCinetpayCombo(P(pays))).site_id);
        }

        [Fact]
        public void CinetpaySuccess()
        {
            // A random id_cinetrans, so the lists below hold only this record.
            string trans = new Random().Next(100000, 999999).ToString();
            // The transaction id is unique, and the payment means is "OM".
            Ok(S.pvgMajCinetpaySuccess(L(new clsCinetpay_success { id_cinetrans = trans, id_utilisateur = "1", montant = "2000", id_transaction = U(), moyen_paiement = "OM", id_operateur = "1", date_paiement = "10/12/2026", clsObjetEnvoi = Op() })));
            // The list asked for with id_cinetrans returns the payment means as it was sent.
            Assert.Equal("OM", S.pvgListeCinetpaySuccess(P(trans)).Single().moyen_paiement);
            // The combo list holds the same single record.
            Assert.Equal(trans, Assert.Single(S.pvgListeCinetpaySuccessCombo(P(trans))).id_cinetrans);
        }

        [Fact]
        public void CinetpayTransactions()
        {
            // transaction_id is sent as "ignored", yet the checks below list by r.transaction_id,
            // the value the service hands back.
            var r = S.pvgMajCinetpayTransactions(L(new clsCinetpay_transactions { ID_TYPESCHEMACOMPTABLE = "1", id_cinetpay = "1", id_utilisateur = "1", transaction_id = "ignored", montant = "2000", payment_token = "tok", payment_url = "http://pay", statuss = "PENDING", code = "201", messagess = "m", payment_method = "OM", created_at = "10/12/2026 10:00:00", operator_id = "1", api_response_id = "1", cel_phone_num = "0700", clsObjetEnvoi = Op() }));
            Ok(r);
            // Listing by the returned id finds the token that was sent.
            Assert.Equal("tok", S.pvgListeCinetpayTransactions(P(r.transaction_id)).Single().payment_token);
            // The combo row carries the same returned transaction_id.
            Assert.Equal(r.transaction_id, Assert.Single(S.pvgListeCinetpayTransactionsCombo(P(r.transaction_id))).transaction_id);
        }

        // ---- rules and error paths ----
        [Fact]
        public void MandatoryInputsAnswerFalseWithTheirName()
        {
            // With no clsObjetEnvoi at all, that missing field is the one reported, even though
            // the title and status are set.
            Faux(S.pvgMajBrand(L(new clsBrandtable { BrandTitle = U(), StatusID = "1" })), "Mandatory input !!! clsObjetEnvoi");
            // An empty clsObjetEnvoi gets past that first check but has no TYPEOPERATION, so that
            // name is reported.
            Faux(S.pvgMajBrand(L(new clsBrandtable { BrandTitle = U(), StatusID = "1", clsObjetEnvoi = new clsObjetEnvoi() })), "Mandatory input !!! TYPEOPERATION");
            // With the operation given, a missing BrandTitle is reported for an add.
            Faux(S.pvgMajBrand(L(new clsBrandtable { StatusID = "1", clsObjetEnvoi = Op() })), "Mandatory input !!! BrandTitle");
            // With "1" passed to Op, BrandID becomes required and is reported, although the title
            // is present.
            Faux(S.pvgMajBrand(L(new clsBrandtable { BrandTitle = U(), clsObjetEnvoi = Op("1") })), "Mandatory input !!! BrandID");
            // The list calls check their input the same way: an OE_PARAM holding one empty string
            // but no clsObjetEnvoi is answered with one row carrying the message.
            Faux(S.pvgListeBrand(L(new clsObjetEnvoiListe { OE_PARAM = new[] { "" } })).Single(), "Mandatory input !!! clsObjetEnvoi");
        }
    }
}
