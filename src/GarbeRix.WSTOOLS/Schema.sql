-- The database of Back end: one table per entity, applied when the database is new.

-- B1: shop reference tables
CREATE TABLE Statustable (StatusID INTEGER PRIMARY KEY AUTOINCREMENT, StatusTitle TEXT);

-- B1 end

-- B2: shop catalogue, reviews
CREATE TABLE Maincategorytable (Main_CategoryID INTEGER PRIMARY KEY AUTOINCREMENT, Main_CategoryTitle TEXT,
    CreatedBy_UserID TEXT REFERENCES Usertable(UserID), CreatedDate TEXT, CreatedTime TEXT, StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE CategoryTable (Cat_CategoryID INTEGER PRIMARY KEY AUTOINCREMENT, Cat_CategoryNumber TEXT, Cat_CategoryTitle TEXT,
    Cat_CategoryDescription TEXT, Cat_CategoryUrlImage TEXT, Cat_CreatedDate TEXT, CreatedBy_UserID TEXT REFERENCES Usertable(UserID),
    StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Subcategorytable (Sub_CategoryID INTEGER PRIMARY KEY AUTOINCREMENT, Sub_CategoryNumber TEXT, Sub_CategoryTitle TEXT,
    Sub_CategoryDescription TEXT, Cat_CategoryID TEXT REFERENCES CategoryTable(Cat_CategoryID), CreatedBy_UserID TEXT REFERENCES Usertable(UserID),
    CreatedDate TEXT, CreatedTime TEXT, StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Productheadertable (ProductHeaderID INTEGER PRIMARY KEY AUTOINCREMENT, Main_CategoryID TEXT REFERENCES Maincategorytable(Main_CategoryID),
    Sub_CategoryID TEXT REFERENCES Subcategorytable(Sub_CategoryID), ProductTitle TEXT, BrandID TEXT REFERENCES Brandtable(BrandID),
    CreatadBy_UserID TEXT REFERENCES Usertable(UserID), UpdatedBy_UserID TEXT REFERENCES Usertable(UserID), ProductInformation TEXT, SKUCode TEXT,
    QuantityMin NUMERIC, ProductHeaderUrlImage TEXT);
CREATE TABLE Productheaderimagetable (ProductHeaderImageId INTEGER PRIMARY KEY AUTOINCREMENT, ProductHeaderID TEXT REFERENCES Productheadertable(ProductHeaderID),
    ProductHeaderImageUrlImage TEXT, ProductHeaderImageSequence NUMERIC);
CREATE TABLE Productdetailtable (ProductDetailID INTEGER PRIMARY KEY AUTOINCREMENT, ProductHeaderID TEXT REFERENCES Productheadertable(ProductHeaderID),
    ColorTypeID TEXT REFERENCES Colortypetable(ColorTypeID), SizeTypeByLevelID TEXT REFERENCES Sizetypebyleveltable(SizeTypeByLevelID),
    UnitID TEXT REFERENCES Unittable(UnitID), Quantity NUMERIC, UnitPrice NUMERIC, UnitPriceFake NUMERIC, Barcode TEXT,
    StatusID TEXT REFERENCES Statustable(StatusID), CreatedBy_UserID TEXT REFERENCES Usertable(UserID), UpdatedBy_UserID TEXT REFERENCES Usertable(UserID));
CREATE TABLE Productfeaturetable (ProductFeatureID INTEGER PRIMARY KEY AUTOINCREMENT, ProductHeaderID TEXT REFERENCES Productheadertable(ProductHeaderID),
    ProductFeature TEXT, CreatedBy_UserID TEXT REFERENCES Usertable(UserID), UpdatedBy_UserID TEXT REFERENCES Usertable(UserID),
    StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Producttagtable (ProductTagID INTEGER PRIMARY KEY AUTOINCREMENT, ProductHeaderID TEXT REFERENCES Productheadertable(ProductHeaderID),
    TagID TEXT REFERENCES Tagtable(TagID), StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Customerreviewtable (CustomerReviewID INTEGER PRIMARY KEY AUTOINCREMENT, ProductHeaderID TEXT REFERENCES Productheadertable(ProductHeaderID),
    CustomerReview TEXT, CustomerReview_UserID TEXT REFERENCES Usertable(UserID), OrderHeaderID TEXT REFERENCES Orderheadertable(OrderHeaderID),
    StatusID TEXT REFERENCES Statustable(StatusID));
CREATE TABLE Customerreviewimagetable (CustomerReviewImageID INTEGER PRIMARY KEY AUTOINCREMENT,
    CustomerReviewID TEXT REFERENCES Customerreviewtable(CustomerReviewID), ImagePath TEXT, StatusID TEXT REFERENCES Statustable(StatusID));

-- B2 end

-- B2b: users, carts, orders, payments

-- B2b end

-- B3: transport reference tables

-- B3 end

-- B4: transport users, dashboards, QR codes, carriers, prices

-- B4 end

-- B4b: tracking, transfers, follow-up, payment transactions, clients

-- B4b end
