-- Database of the data engine stand-in (stubs/SPS.Platform): one flat table per class, one column
-- per attribute path of the platform's query language, and a few devices.
-- Load: psql -h 127.0.0.1 -U uem -d uem -f stubs/SPS.Platform/data/dataengine.sql

DROP SCHEMA IF EXISTS public CASCADE;
CREATE SCHEMA public;

-- SQL Server's PATINDEX over LIKE patterns (%, _ and [..]), which the OS version column uses.
CREATE OR REPLACE FUNCTION patindex(pattern text, value text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT COALESCE((SELECT length(m[1]) + 1 FROM regexp_match(value, '^(.*?)' ||
    replace(replace(regexp_replace(trim(both '%' from pattern), '([().+*?^${}|\\])', '\\\1', 'g'), '_', '.'), '%', '.*')) AS m), 0)
$$;

-- The devices; the class SPSComputerClassBase is the view at the end, which adds the general rollout
-- progress that the engine stores per device (T(UEMDeviceRolloutProgressGeneralClass).…).
CREATE TABLE "SPSComputer" (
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
  "SPSComputerClassOS.Version" text
);

INSERT INTO "SPSComputer" VALUES
('10000000-0000-0000-0000-000000000001', '20000000-0000-0000-0000-000000000001', 'PC-BERLIN-01', 'Empirum', 'CORP', NULL, '30000000-0000-0000-0000-000000000001',
 'PC-BERLIN-01', 'SN-1001', 'INV-1001', 'OptiPlex 7090', '40000000-0000-0000-0000-000000000001', 'Anna', 'Berg', 1, 4, 3,
 NULL, '2026-12-01 08:30:00', 101, 'Berlin', '50000000-0000-0000-0000-000000000001', 'Sales', 710, 'Microsoft Windows Server 2008 R2 Enterprise', '6.1.7601'),
('10000000-0000-0000-0000-000000000002', '20000000-0000-0000-0000-000000000002', 'NB-HAMBURG-02', 'Empirum', 'CORP', NULL, '30000000-0000-0000-0000-000000000001',
 'NB-HAMBURG-02', 'SN-2002', 'INV-2002', 'Latitude 5520', '40000000-0000-0000-0000-000000000002', 'Ben', 'Krause', 1, 3, 3,
 NULL, '2026-12-10 14:00:00', 102, 'Hamburg', '50000000-0000-0000-0000-000000000002', 'IT', 710, 'Microsoft Windows 11 Pro', '10.0.22631'),
('10000000-0000-0000-0000-000000000003', '20000000-0000-0000-0000-000000000003', 'mdm-7f3a', 'MDM', NULL, '30000000-0000-0000-0000-000000000002', NULL,
 'NB-HAMBURG-02', 'SN-2002', 'INV-2002', 'Latitude 5520', '40000000-0000-0000-0000-000000000002', 'Ben', 'Krause', 1, 3, 10,
 '2026-12-11 09:15:00', NULL, NULL, 'Hamburg', '50000000-0000-0000-0000-000000000002', 'IT', 710, 'Microsoft Windows 11 Pro', '10.0.22631'),
('10000000-0000-0000-0000-000000000004', '20000000-0000-0000-0000-000000000004', 'mdm-91c2', 'MDM', NULL, '30000000-0000-0000-0000-000000000002', NULL,
 'iPhone Clara', 'SN-3003', 'INV-3003', 'iPhone 15', '40000000-0000-0000-0000-000000000003', 'Clara', 'Vogt', 0, 331, 10,
 '2026-12-12 18:45:00', NULL, NULL, 'Munich', '50000000-0000-0000-0000-000000000001', 'Sales', 702, 'Apple iOS 18', '18.2'),
('10000000-0000-0000-0000-000000000005', '20000000-0000-0000-0000-000000000005', 'SRV-MUC-01', 'Empirum', 'CORP', NULL, '30000000-0000-0000-0000-000000000001',
 'SRV-MUC-01', 'SN-4004', 'INV-4004', 'PowerEdge R750', NULL, NULL, NULL, 1, 1, 3,
 NULL, '2026-11-20 07:00:00', 105, 'Munich', '50000000-0000-0000-0000-000000000002', 'IT', 708, 'Ubuntu 24.04 LTS', '24.04'),
('10000000-0000-0000-0000-000000000006', '20000000-0000-0000-0000-000000000006', 'MAC-DESIGN-01', 'Empirum', 'CORP', NULL, '30000000-0000-0000-0000-000000000001',
 'MAC-DESIGN-01', 'SN-5005', 'INV-5005', 'MacBook Pro', NULL, NULL, NULL, 1, 3, 3,
 NULL, '2026-12-05 11:00:00', 106, 'Berlin', '50000000-0000-0000-0000-000000000001', 'Sales', 710, 'macOS Sonoma 14.5 (23F79)', NULL);

-- Results of the rollout-progress engine (Valnonex.UEMConsole.Engines).
CREATE TABLE "UEMDeviceRolloutProgressGeneralClass" (
  "ID" uuid PRIMARY KEY, "Expression-ObjectID" uuid NOT NULL, "Total" integer, "Installed" integer, "Progress" numeric);
CREATE TABLE "UEMObjectRolloutProgressGeneralClass" (
  "ID" uuid PRIMARY KEY, "Expression-ObjectID" uuid NOT NULL, "Total" integer, "Installed" integer, "Progress" numeric);
CREATE TABLE "UEMDeviceInfoInAssignmentGroupClass" (
  "ID" uuid PRIMARY KEY, "Expression-ObjectID" uuid NOT NULL, "UEMAssignmentGroup" uuid,
  "UEMAssignmentGroup.Expression-ObjectID" uuid GENERATED ALWAYS AS ("UEMAssignmentGroup") STORED,
  "Total" integer, "Installed" integer, "Progress" numeric, "IsErrorOccured" boolean);
CREATE TABLE "UEMObjectInfoInAssignmentGroupClass" (LIKE "UEMDeviceInfoInAssignmentGroupClass" INCLUDING GENERATED);
CREATE TABLE "UEMGroupRolloutProgressGeneralClass" (
  "ID" uuid PRIMARY KEY, "Expression-ObjectID" uuid NOT NULL, "RPFullyComplete" numeric, "RPPartiallyComplete" numeric, "RPNotStarted" numeric,
  "RPAFullyComplete" numeric, "RPAPartiallyComplete" numeric, "RPANotStarted" numeric);

CREATE VIEW "SPSComputerClassBase" AS
  SELECT c.*, p."Installed" AS "UEMDeviceRolloutProgressGeneralClass.Installed", p."Total" AS "UEMDeviceRolloutProgressGeneralClass.Total",
         p."Progress" AS "UEMDeviceRolloutProgressGeneralClass.Progress"
  FROM "SPSComputer" c LEFT JOIN "UEMDeviceRolloutProgressGeneralClass" p ON p."Expression-ObjectID" = c."Expression-ObjectID";

-- Assignment groups (Status 1: active) with their devices and services, the services (software) and the
-- applications that the inventory found on the devices.
CREATE TABLE "UEMGroupAssignmentClass" ("ID" uuid PRIMARY KEY, "Expression-ObjectID" uuid NOT NULL, "Name" text, "Status" integer, "EmpirumId" uuid);
CREATE TABLE "UEMGroupAssignmentClassComputers" ("UEMAssignmentGroup.Expression-ObjectID" uuid, "Computer.Expression-ObjectID" uuid);
CREATE TABLE "UEMGroupAssignmentClassServices" ("UEMAssignmentGroup.Expression-ObjectID" uuid, "Service.Expression-ObjectID" uuid);
CREATE TABLE "SPSArticleClassBase" ("ID" uuid PRIMARY KEY, "Expression-ObjectID" uuid NOT NULL, "Name" text, "ServiceType" integer, "ManagedBy" integer);
CREATE TABLE "SPSInventoryClassApplication" ("SPSComputerClassBase.Expression-ObjectID" uuid, "ReportedApplication.Manufacturer" text,
  "ReportedApplication.Name" text, "ReportedApplication.Version" text, "Installed" integer);

INSERT INTO "UEMGroupAssignmentClass" VALUES
('60000000-0000-0000-0000-000000000001', '70000000-0000-0000-0000-000000000001', 'Office rollout', 1, 'e1000000-0000-0000-0000-000000000001'),
('60000000-0000-0000-0000-000000000002', '70000000-0000-0000-0000-000000000002', 'Browser update', 1, 'e1000000-0000-0000-0000-000000000002'),
('60000000-0000-0000-0000-000000000003', '70000000-0000-0000-0000-000000000003', 'Retired tools', 0, NULL);
INSERT INTO "SPSArticleClassBase" VALUES
('80000000-0000-0000-0000-000000000001', '90000000-0000-0000-0000-000000000001', 'Microsoft Office 2021', 2, 10),
('80000000-0000-0000-0000-000000000002', '90000000-0000-0000-0000-000000000002', 'Adobe Reader 24.1', 2, 10),
('80000000-0000-0000-0000-000000000003', '90000000-0000-0000-0000-000000000003', 'Mozilla Firefox 133.0', 2, 10);
INSERT INTO "UEMGroupAssignmentClassServices" VALUES
('70000000-0000-0000-0000-000000000001', '90000000-0000-0000-0000-000000000001'),
('70000000-0000-0000-0000-000000000001', '90000000-0000-0000-0000-000000000002'),
('70000000-0000-0000-0000-000000000002', '90000000-0000-0000-0000-000000000003'),
('70000000-0000-0000-0000-000000000003', '90000000-0000-0000-0000-000000000002');
INSERT INTO "UEMGroupAssignmentClassComputers" VALUES
('70000000-0000-0000-0000-000000000001', '20000000-0000-0000-0000-000000000001'),
('70000000-0000-0000-0000-000000000001', '20000000-0000-0000-0000-000000000002'),
('70000000-0000-0000-0000-000000000002', '20000000-0000-0000-0000-000000000001'),
('70000000-0000-0000-0000-000000000002', '20000000-0000-0000-0000-000000000005'),
('70000000-0000-0000-0000-000000000003', '20000000-0000-0000-0000-000000000006');
INSERT INTO "SPSInventoryClassApplication" VALUES
('20000000-0000-0000-0000-000000000001', 'Microsoft', 'Office', '2021', 1),
('20000000-0000-0000-0000-000000000001', 'Adobe', 'Reader', '24.1', 0),
('20000000-0000-0000-0000-000000000001', 'Mozilla', 'Firefox', '133.0', 1),
('20000000-0000-0000-0000-000000000002', 'Microsoft', 'Office', '2021', 1),
('20000000-0000-0000-0000-000000000002', 'Adobe', 'Reader', '24.1', 1);

-- The general progress of PC-BERLIN-01 as a previous engine run left it.
INSERT INTO "UEMDeviceRolloutProgressGeneralClass" VALUES
('a0000000-0000-0000-0000-000000000001', '20000000-0000-0000-0000-000000000001', 4, 2, 50);

-- Details of the actions that the UEM console ran (one row per operation, its status and result as JSON).
CREATE TABLE "UEMActionDetails" ("ID" uuid PRIMARY KEY, "GroupActionsId" uuid, "ActionStatus" integer, "ActionContractId" uuid,
  "ActionName" text, "ActionData" text, "Active" boolean, "CreatedDate" timestamp, "ModifiedDate" timestamp);
