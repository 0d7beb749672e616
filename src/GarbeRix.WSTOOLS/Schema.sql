-- The database of Back end: one table per entity, applied when the database is new.

-- B1: shop reference tables
CREATE TABLE Statustable (StatusID INTEGER PRIMARY KEY AUTOINCREMENT, StatusTitle TEXT);

-- B1 end

-- B2: shop catalogue, users, carts, orders, payments

-- B2 end

-- B3: transport reference tables

-- B3 end

-- B4: transport users, carriers, transfers, tracking, clients

-- B4 end
