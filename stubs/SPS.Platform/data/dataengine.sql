-- Database of the data engine stand-in (stubs/SPS.Platform): one flat table per class, one column
-- per attribute path of the platform's query language, and a few devices.
-- Load: psql -h 127.0.0.1 -U uem -d uem -f stubs/SPS.Platform/data/dataengine.sql

-- SQL Server's PATINDEX over LIKE patterns (%, _ and [..]), which the OS version column uses.
CREATE OR REPLACE FUNCTION patindex(pattern text, value text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT COALESCE((SELECT length(m[1]) + 1 FROM regexp_match(value, '^(.*?)' ||
    replace(replace(regexp_replace(trim(both '%' from pattern), '([().+*?^${}|\\])', '\\\1', 'g'), '_', '.'), '%', '.*')) AS m), 0)
$$;

DROP TABLE IF EXISTS "SPSComputerClassBase";
CREATE TABLE "SPSComputerClassBase" (
  "ID" uuid PRIMARY KEY,
  "Expression-ObjectID" uuid NOT NULL,
  "Name" text,
  "ManagedBy" text,
  "NT4DomainName" text,
  "UsedInTypeSPSAssetTypeMobile" uuid,
  "UsedInTypeSPSComputerType" uuid,
  "SPSAssetClassBase.Name" text,
  "SPSAssetClassBase.SerialNumber" text,
  "SPSAssetClassBase.InventoryNumber" text,
  "SPSAssetClassBase.Model" text,
  "SPSAssetClassBase.AssignedUser" uuid,
  "SPSAssetClassBase.AssignedUser.FirstName" text,
  "SPSAssetClassBase.AssignedUser.LastName" text,
  "SPSAssetClassBase.Liability" integer,
  "SPSAssetClassBase.SKU.Type" integer,
  "SPSAssetClassBase.ManagementType" integer,
  "SPSAssetClassMobile.LastSeen" timestamp,
  "SPSInventoryClassBase.LastScanDate" timestamp,
  "SPSInventoryClassBase.EmpirumClientId" integer,
  "SPSCommonClassBase.Location.Name" text,
  "SPSCommonClassBase.OU" uuid,
  "SPSCommonClassBase.OU.Name" text,
  "SPSCommonClassBase.State" integer,
  "SPSComputerClassOS.Name" text,
  "SPSComputerClassOS.Version" text,
  "UEMDeviceRolloutProgressGeneralClass.Installed" integer,
  "UEMDeviceRolloutProgressGeneralClass.Total" integer,
  "UEMDeviceRolloutProgressGeneralClass.Progress" numeric
);

INSERT INTO "SPSComputerClassBase" VALUES
('10000000-0000-0000-0000-000000000001', '20000000-0000-0000-0000-000000000001', 'PC-BERLIN-01', 'Empirum', 'CORP', NULL, '30000000-0000-0000-0000-000000000001',
 'PC-BERLIN-01', 'SN-1001', 'INV-1001', 'OptiPlex 7090', '40000000-0000-0000-0000-000000000001', 'Anna', 'Berg', 1, 4, 3,
 NULL, '2026-12-01 08:30:00', 101, 'Berlin', '50000000-0000-0000-0000-000000000001', 'Sales', 710, 'Microsoft Windows 10 Enterprise', '10.0.19045', 2, 4, 50),
('10000000-0000-0000-0000-000000000002', '20000000-0000-0000-0000-000000000002', 'NB-HAMBURG-02', 'Empirum', 'CORP', NULL, '30000000-0000-0000-0000-000000000001',
 'NB-HAMBURG-02', 'SN-2002', 'INV-2002', 'Latitude 5520', '40000000-0000-0000-0000-000000000002', 'Ben', 'Krause', 1, 3, 3,
 NULL, '2026-12-10 14:00:00', 102, 'Hamburg', '50000000-0000-0000-0000-000000000002', 'IT', 710, 'Microsoft Windows 11 Pro', '10.0.22631', NULL, NULL, NULL),
('10000000-0000-0000-0000-000000000003', '20000000-0000-0000-0000-000000000003', 'mdm-7f3a', 'MDM', NULL, '30000000-0000-0000-0000-000000000002', NULL,
 'NB-HAMBURG-02', 'SN-2002', 'INV-2002', 'Latitude 5520', '40000000-0000-0000-0000-000000000002', 'Ben', 'Krause', 1, 3, 10,
 '2026-12-11 09:15:00', NULL, NULL, 'Hamburg', '50000000-0000-0000-0000-000000000002', 'IT', 710, 'Microsoft Windows 11 Pro', '10.0.22631', NULL, NULL, NULL),
('10000000-0000-0000-0000-000000000004', '20000000-0000-0000-0000-000000000004', 'mdm-91c2', 'MDM', NULL, '30000000-0000-0000-0000-000000000002', NULL,
 'iPhone Clara', 'SN-3003', 'INV-3003', 'iPhone 15', '40000000-0000-0000-0000-000000000003', 'Clara', 'Vogt', 0, 331, 10,
 '2026-12-12 18:45:00', NULL, NULL, 'Munich', '50000000-0000-0000-0000-000000000001', 'Sales', 702, 'Apple iOS 18', '18.2', NULL, NULL, NULL),
('10000000-0000-0000-0000-000000000005', '20000000-0000-0000-0000-000000000005', 'SRV-MUC-01', 'Empirum', 'CORP', NULL, '30000000-0000-0000-0000-000000000001',
 'SRV-MUC-01', 'SN-4004', 'INV-4004', 'PowerEdge R750', NULL, NULL, NULL, 1, 1, 3,
 NULL, '2026-11-20 07:00:00', 105, 'Munich', '50000000-0000-0000-0000-000000000002', 'IT', 708, 'Ubuntu 24.04 LTS', '24.04', NULL, NULL, NULL),
('10000000-0000-0000-0000-000000000006', '20000000-0000-0000-0000-000000000006', 'MAC-DESIGN-01', 'Empirum', 'CORP', NULL, '30000000-0000-0000-0000-000000000001',
 'MAC-DESIGN-01', 'SN-5005', 'INV-5005', 'MacBook Pro', NULL, NULL, NULL, 1, 3, 3,
 NULL, '2026-12-05 11:00:00', 106, 'Berlin', '50000000-0000-0000-0000-000000000001', 'Sales', 710, 'macOS Sonoma 14.5 (23F79)', NULL, NULL, NULL, NULL);
