-- The database of Back end: one table per entity, applied when the database is new.

-- B1: shop reference tables
CREATE TABLE Statustable (StatusID INTEGER PRIMARY KEY AUTOINCREMENT, StatusTitle TEXT);
CREATE TABLE Addresstypetable (AddressTypeID INTEGER PRIMARY KEY AUTOINCREMENT, AddressType TEXT);
CREATE TABLE Bankaccounttable (BankAccountID INTEGER PRIMARY KEY AUTOINCREMENT, BankName TEXT, AccountTitle TEXT, AccountNo TEXT, IBANNo TEXT, StatusID TEXT REFERENCES Statustable(StatusID), CreatedBy_UserID TEXT REFERENCES Usertable(UserID), PaymentTypeID TEXT REFERENCES Paymenttypetable(PaymentTypeID));
CREATE TABLE Brandtable (BrandID INTEGER PRIMARY KEY AUTOINCREMENT, BrandTitle TEXT, BrandDescription TEXT, BrandUrlImage TEXT, StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Citytable (CityID INTEGER PRIMARY KEY AUTOINCREMENT, CityName TEXT, CountryID TEXT REFERENCES Countrytable(CountryID));
CREATE TABLE Colortypetable (ColorTypeID INTEGER PRIMARY KEY AUTOINCREMENT, ColorTitle TEXT, ColorCode TEXT, StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Countrytable (CountryID INTEGER PRIMARY KEY AUTOINCREMENT, CountryTitle TEXT);
CREATE TABLE Discounttable (DiscountID INTEGER PRIMARY KEY AUTOINCREMENT, DiscountTitle TEXT, CouponCode TEXT, DiscountDescription TEXT, Discount_Percent NUMERIC, StatusID TEXT REFERENCES Statustable(StatusID), CreatedBy_UserID TEXT REFERENCES Usertable(UserID), UpdatedBy_UserID TEXT REFERENCES Usertable(UserID));
CREATE TABLE Gendertable (GenderID INTEGER PRIMARY KEY AUTOINCREMENT, GenderTitle TEXT);
CREATE TABLE Orderstatustable (OrderStatusID INTEGER PRIMARY KEY AUTOINCREMENT, OrderStatusTitle TEXT, StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Paymentstatustable (PaymentStatusID INTEGER PRIMARY KEY AUTOINCREMENT, PaymentStatus TEXT);
CREATE TABLE Paymenttypetable (PaymentTypeID INTEGER PRIMARY KEY AUTOINCREMENT, PaymentType TEXT);
CREATE TABLE Seasondiscounttable (SeasonDiscountID INTEGER PRIMARY KEY AUTOINCREMENT, ProductHeaderID TEXT REFERENCES Productheadertable(ProductHeaderID), Discount_Percent NUMERIC, SeasonID TEXT REFERENCES Seasontable(SeasonID), StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Seasontable (SeasonID INTEGER PRIMARY KEY AUTOINCREMENT, SeasonTitle TEXT, SeasonStartDate TEXT, SeasonEndDate TEXT, CreatedBy_UserID TEXT REFERENCES Usertable(UserID));
CREATE TABLE Shippingfeetable (ShippingFeeID INTEGER PRIMARY KEY AUTOINCREMENT, CityID TEXT REFERENCES Citytable(CityID), ShippingFee NUMERIC, DeliveryTimeinDays TEXT, StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Shippingpricingtable (Sh_IdShippingPricing INTEGER PRIMARY KEY AUTOINCREMENT, CityID TEXT REFERENCES Citytable(CityID), Sh_AmountShippingPricing NUMERIC, St_IdShippingType TEXT REFERENCES Shippingtypetable(St_IdShippingType));
CREATE TABLE Shippingtypetable (St_IdShippingType INTEGER PRIMARY KEY AUTOINCREMENT, St_LabelShippingType TEXT);
CREATE TABLE Sizeleveltable (SizeLevelID INTEGER PRIMARY KEY AUTOINCREMENT, SizeLevel TEXT);
CREATE TABLE Sizetypebyleveltable (SizeTypeByLevelID INTEGER PRIMARY KEY AUTOINCREMENT, SizeTypeID TEXT REFERENCES Sizetypetable(SizeTypeID), SizeLevelID TEXT REFERENCES Sizeleveltable(SizeLevelID), SizeLevelValue TEXT, StatusID TEXT REFERENCES Statustable(StatusID), GenderID TEXT REFERENCES Gendertable(GenderID));
CREATE TABLE Sizetypetable (SizeTypeID INTEGER PRIMARY KEY AUTOINCREMENT, SizeType TEXT);
CREATE TABLE Tagtable (TagID INTEGER PRIMARY KEY AUTOINCREMENT, TagTitle TEXT);
CREATE TABLE Transaction_scheme (ts_Id_transaction_scheme INTEGER PRIMARY KEY AUTOINCREMENT, ts_label_transaction_scheme TEXT, ts_sens TEXT, UserID TEXT REFERENCES Usertable(UserID), ts_numero_ordre NUMERIC, ts_type_compte TEXT, ID_TYPESCHEMACOMPTABLE TEXT REFERENCES Transaction_scheme_type(ID_TYPESCHEMACOMPTABLE));
CREATE TABLE Transaction_scheme_type (ID_TYPESCHEMACOMPTABLE INTEGER PRIMARY KEY AUTOINCREMENT, tt_abbreviation TEXT, tt_label_transaction_scheme_type TEXT);
CREATE TABLE Unittable (UnitID INTEGER PRIMARY KEY AUTOINCREMENT, UnitTitle TEXT);
CREATE TABLE UserProfil (UserProfilID INTEGER PRIMARY KEY AUTOINCREMENT, UserProfilLabel TEXT);
CREATE TABLE Userstatustable (UserStatusID INTEGER PRIMARY KEY AUTOINCREMENT, UserStatus TEXT);
CREATE TABLE Usertypetable (UserTypeID INTEGER PRIMARY KEY AUTOINCREMENT, UserType TEXT);

-- B1 end

-- B2: shop catalogue, reviews

-- B2 end

-- B2b: users, carts, orders, payments
CREATE TABLE Usertable (UserID INTEGER PRIMARY KEY AUTOINCREMENT, UserNumber TEXT, UserTypeID TEXT REFERENCES Usertypetable(UserTypeID), UserName TEXT, Password TEXT, EmailAddress TEXT, FirstName TEXT, LastName TEXT, ContactNo TEXT, GenderID TEXT REFERENCES Gendertable(GenderID), UserStatusID TEXT REFERENCES Userstatustable(UserStatusID), UserProfilID TEXT REFERENCES UserProfil(UserProfilID), UserUrlImage TEXT, UserDescription TEXT, DateAdd TEXT DEFAULT (datetime('now', 'localtime')));
CREATE TABLE Useraddresstable (UserAddressID INTEGER PRIMARY KEY AUTOINCREMENT, UserID TEXT REFERENCES Usertable(UserID), AddressTypeID TEXT REFERENCES Addresstypetable(AddressTypeID), FullAddress TEXT, CityID TEXT REFERENCES Citytable(CityID), PostalCode TEXT, ContactNo TEXT, StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Passwordrecoverytable (PasswordRecoveryID INTEGER PRIMARY KEY AUTOINCREMENT, UserID TEXT REFERENCES Usertable(UserID), RecoveryCode TEXT, RecoveryCodeExpiryDateTime TEXT, RecoveryStatus TEXT, OldPassword TEXT);
CREATE TABLE Carttable (CartID INTEGER PRIMARY KEY AUTOINCREMENT, ProductDetailID TEXT REFERENCES Productdetailtable(ProductDetailID), Quantity NUMERIC, DiscountID TEXT REFERENCES Discounttable(DiscountID), UniqueNo TEXT, UnitPrice NUMERIC);
CREATE TABLE Comparetable (CompareID INTEGER PRIMARY KEY AUTOINCREMENT, Compare_UserID TEXT REFERENCES Usertable(UserID), ProductDetailID TEXT REFERENCES Productdetailtable(ProductDetailID));
CREATE TABLE Wishlisttable (WishListID INTEGER PRIMARY KEY AUTOINCREMENT, WishList_UserID TEXT REFERENCES Usertable(UserID), ProductHeaderID TEXT REFERENCES Productheadertable(ProductHeaderID), AddDate TEXT);
CREATE TABLE Orderheadertable (OrderHeaderID INTEGER PRIMARY KEY AUTOINCREMENT, Customer_UserID TEXT REFERENCES Usertable(UserID), Deliveryperson_UserID TEXT REFERENCES Usertable(UserID), ShippingFeeID TEXT REFERENCES Shippingfeetable(ShippingFeeID), UserAddressID TEXT REFERENCES Useraddresstable(UserAddressID), TotalCost NUMERIC, DiscountAmount NUMERIC, TotalPayment NUMERIC, OrderDate TEXT, OrderTime TEXT, ShippingDate TEXT, OrderStatusID TEXT REFERENCES Orderstatustable(OrderStatusID), PaymentTypeID TEXT REFERENCES Paymenttypetable(PaymentTypeID), TransectionNo TEXT, TransectionDate TEXT, TransectionTime TEXT, PaymentReceiptSnapshot TEXT, OrderHeaderbeneficiary TEXT, CityIDbeneficiary TEXT REFERENCES Citytable(CityID), Sh_IdShippingPricing TEXT REFERENCES Shippingpricingtable(Sh_IdShippingPricing), OrderHeaderEmailbeneficiary TEXT, OrderHeaderContactNolbeneficiary TEXT, OrderHeaderFullAddressbeneficiary TEXT, OrderHeaderPostaladdressbeneficiary TEXT, OrderHeadeAmountShippingPricing NUMERIC);
CREATE TABLE Orderdetailtable (OrderDetailID INTEGER PRIMARY KEY AUTOINCREMENT, OrderHeaderID TEXT REFERENCES Orderheadertable(OrderHeaderID), ProductDetailID TEXT REFERENCES Productdetailtable(ProductDetailID), ProductHeaderID TEXT REFERENCES Productheadertable(ProductHeaderID), DiscountID TEXT REFERENCES Discounttable(DiscountID), Quantity NUMERIC, UnitPrice NUMERIC);
CREATE TABLE Orderpaymenttable (OrderPaymentID INTEGER PRIMARY KEY AUTOINCREMENT, OrderHeaderID TEXT REFERENCES Orderheadertable(OrderHeaderID), OrderPaymentDebit NUMERIC, OrderPaymentCredit NUMERIC, PaymentStatusID TEXT REFERENCES Paymentstatustable(PaymentStatusID), PaymentTypeID TEXT REFERENCES Paymenttypetable(PaymentTypeID), OrderPaymentLabel TEXT, PaymentGateway TEXT);
CREATE TABLE Payment (PaymentID INTEGER PRIMARY KEY AUTOINCREMENT, OrderHeaderID TEXT REFERENCES Orderheadertable(OrderHeaderID), PaymentTypeID TEXT REFERENCES Paymenttypetable(PaymentTypeID), PaymentAmount NUMERIC, PaymentDate TEXT);
CREATE TABLE Cinetpay (id_cinetpay INTEGER PRIMARY KEY AUTOINCREMENT, CountryID TEXT REFERENCES Countrytable(CountryID), apikey TEXT, site_id TEXT, currency TEXT, customer_country TEXT, customer_state TEXT, customer_zip_code TEXT);
CREATE TABLE Cinetpay_transactions (id_cinetrans INTEGER PRIMARY KEY AUTOINCREMENT, id_cinetpay TEXT REFERENCES Cinetpay(id_cinetpay), id_utilisateur TEXT, ID_TRANSFERTS TEXT, montant NUMERIC, transaction_id TEXT UNIQUE, payment_token TEXT, payment_url TEXT, statuss TEXT, code TEXT, operator_id TEXT, cel_phone_num TEXT, api_response_id TEXT, ID_TYPESCHEMACOMPTABLE TEXT REFERENCES Transaction_scheme_type(ID_TYPESCHEMACOMPTABLE), payment_method TEXT, messagess TEXT, created_at TEXT);
CREATE TABLE Cinetpay_success (id_cinsuc INTEGER PRIMARY KEY AUTOINCREMENT, id_cinetrans TEXT REFERENCES Cinetpay_transactions(id_cinetrans), id_utilisateur TEXT, montant NUMERIC, id_transaction TEXT, moyen_paiement TEXT, id_operateur TEXT, date_paiement TEXT, created_at TEXT);

-- B2b end

-- B3: transport reference tables
CREATE TABLE Etablissement (ET_CODEETABLISSEMENT TEXT PRIMARY KEY, ET_RAISONSOCIAL TEXT);
CREATE TABLE Antenne (AN_CODEANTENNE TEXT PRIMARY KEY, AN_LIBELLEANTENNE TEXT, ET_CODEETABLISSEMENT TEXT REFERENCES Etablissement(ET_CODEETABLISSEMENT));
CREATE TABLE Exercice (EX_EXERCICE TEXT PRIMARY KEY, EX_DATEDEBUT TEXT, EX_DATEFIN TEXT, EX_STATUT TEXT);
CREATE TABLE Journeetravail (AN_CODEANTENNE TEXT REFERENCES Antenne(AN_CODEANTENNE), JT_DATEJOURNEETRAVAIL TEXT, JT_STATUT TEXT, AG_CODEAGENT TEXT,
    PRIMARY KEY (AN_CODEANTENNE, JT_DATEJOURNEETRAVAIL));
CREATE TABLE Tcsociete (ID_SOCIETE INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_SOCIETE TEXT);
CREATE TABLE Tcagence (ID_AGENCE INTEGER PRIMARY KEY AUTOINCREMENT, ID_SOCIETE TEXT REFERENCES Tcsociete(ID_SOCIETE), LIBELLE_AGENCE TEXT,
    TELEPHONE_AGENCE TEXT, EMAIL_AGENCE TEXT);
CREATE TABLE Tcpays (ID_PAYS INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_PAYS TEXT, STATUT_PAYS TEXT);
CREATE TABLE Tcville (ID_VILLE INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_VILLE TEXT, ID_PAYS TEXT REFERENCES Tcpays(ID_PAYS));
CREATE TABLE Tccommune (ID_COMMUNE INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_COMMUNE TEXT, ID_VILLE TEXT REFERENCES Tcville(ID_VILLE));
CREATE TABLE Tctypepiece (ID_TYPEPIECE INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_TYPEPIECE TEXT);
CREATE TABLE Tcmodelivraison (ID_MODELIVRAISON INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_MODELIVRAISON TEXT, STATUT_MODELIVRAISON TEXT);
CREATE TABLE Tcmoyenpaiement (ID_MOYENPAIEMENT INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_MOYENPAIEMENT TEXT, STATUT_MOYENPAIEMENT TEXT);
CREATE TABLE Tccontacte (CT_IDCONTACT INTEGER PRIMARY KEY AUTOINCREMENT, CT_NOMETPRENOMS TEXT, CT_EMAIL TEXT, CT_TELEPHONE TEXT, CT_MESSAGE TEXT,
    CT_DATESAISIE TEXT, CT_PUBLIER TEXT);
CREATE TABLE Tcplancomptable (ID_PLANCOMPTABLE INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_PLANCOMPTABLE TEXT, ID_SOCIETE TEXT REFERENCES Tcsociete(ID_SOCIETE),
    NUMCOMPTE_PLANCOMPTABLE TEXT);
CREATE TABLE Tctypeclients (TY_CODETYPECLIENT TEXT PRIMARY KEY, TY_LIBELLETYPECLIENT TEXT);
CREATE TABLE Tcstatutclient (ST_CODESTATUTCLIENT TEXT PRIMARY KEY, ST_LIBELLESTATUTCLIENT TEXT);
CREATE TABLE Tctypevehicule (CODE_TYPEVEHICULE TEXT PRIMARY KEY, LIBELLE_TYPEVEHICULE TEXT);
CREATE TABLE Tczones (CODE_ZONE TEXT PRIMARY KEY, LIBELLE_ZONE TEXT);
CREATE TABLE Tctransfertstatut (ST_CODESTATUTTRANSFERT TEXT PRIMARY KEY, ST_LIBELLESTATUTTRANSFERT TEXT);
CREATE TABLE Tccompagnietransport (ID_COMPAGNIETRANSPORT INTEGER PRIMARY KEY AUTOINCREMENT, LIBELLE_COMPAGNIETRANSPORT TEXT,
    ID_AGENCE TEXT REFERENCES Tcagence(ID_AGENCE), TELEPHONE_COMPAGNIETRANSPORT TEXT, EMAIL_COMPAGNIETRANSPORT TEXT,
    NOMREPRESENTANT_COMPAGNIETRANSPORT TEXT, DATESAISIE_COMPAGNIETRANSPORT TEXT, ID_UTILISATEUR TEXT REFERENCES Tcutilisateurs(ID_UTILISATEUR));

-- B3 end

-- B4: transport users, dashboards, QR codes, carriers, prices

-- B4 end

-- B4b: tracking, transfers, follow-up, payment transactions, clients

-- B4b end
