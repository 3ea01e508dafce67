-- A small source database of a bank for the SQL Server stand-in (tests and tries): loaded into PostgreSQL
-- by start.sh. The tables live in schema dbo, as on SQL Server; names are in lower case.
DROP SCHEMA IF EXISTS dbo CASCADE;
CREATE SCHEMA dbo;
SET search_path = dbo;

CREATE TABLE balances (
    code varchar(20) NOT NULL,
    codedescription varchar(200) NOT NULL,
    reportingdate date NOT NULL,
    value numeric(18, 3),
    branchid int
);

CREATE TABLE branches (
    branchid int PRIMARY KEY,
    branchname varchar(100) NOT NULL,
    opened timestamp
);

INSERT INTO branches VALUES
    (1, 'Head Office', '2001-04-01 09:30:00'),
    (2, 'Fort Branch', NULL);

INSERT INTO balances VALUES
    ('A1', 'Total assets', '2024-03-31', 100.50, 1),
    ('A2', 'Retail assets', '2024-03-31', 12.345, 2),
    ('A1', 'Total assets', '2023-12-31', 98.25, 1),
    ('L1', 'Deposits', '2024-03-31', -40, NULL);
