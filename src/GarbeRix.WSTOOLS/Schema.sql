-- The database of Back end: one table per entity, applied when the database is new.

-- B1: shop reference tables
CREATE TABLE Statustable (StatusID INTEGER PRIMARY KEY AUTOINCREMENT, StatusTitle TEXT);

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

-- B3 end

-- B4: transport users, dashboards, QR codes, carriers, prices

-- B4 end

-- B4b: tracking, transfers, follow-up, payment transactions, clients

-- B4b end
