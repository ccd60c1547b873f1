CREATE TABLE EquipmentOriginFactory (Id INTEGER PRIMARY KEY, Inspectorate_Id INTEGER, Name TEXT, IsActive INTEGER NOT NULL);
CREATE TABLE EquipmentRenter (Id INTEGER PRIMARY KEY, Inspectorate_Id INTEGER, Name TEXT, IsActive INTEGER NOT NULL);
CREATE TABLE EquipmentMark (Id INTEGER PRIMARY KEY, Inspectorate_Id INTEGER);
CREATE TABLE EquipmentMarkOriginFactory (Id INTEGER PRIMARY KEY, Inspectorate_Id INTEGER,
    EquipmentMark_Id INTEGER REFERENCES EquipmentMark (Id), EquipmentOriginFactory_Id INTEGER REFERENCES EquipmentOriginFactory (Id));
CREATE TABLE RegionOption (Id INTEGER PRIMARY KEY, Value INTEGER NOT NULL);
