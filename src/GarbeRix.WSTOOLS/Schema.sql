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

-- B2b end

-- B3: transport reference tables

-- B3 end

-- B4: transport users, dashboards, QR codes, carriers, prices

-- B4 end

-- B4b: tracking, transfers, follow-up, payment transactions, clients

-- B4b end
