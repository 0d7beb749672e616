-- The database of Back end: one table per entity, applied when the database is new.

-- B1: shop reference tables
CREATE TABLE Statustable (StatusID INTEGER PRIMARY KEY AUTOINCREMENT, StatusTitle TEXT);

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
