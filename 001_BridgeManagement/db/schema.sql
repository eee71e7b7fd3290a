-- Registration database of GABM: the RegInfo table that UserDAL reads and writes.
CREATE DATABASE IF NOT EXISTS gabm;
CREATE USER IF NOT EXISTS 'gabm'@'localhost' IDENTIFIED BY 'gabm';
CREATE USER IF NOT EXISTS 'gabm'@'127.0.0.1' IDENTIFIED BY 'gabm';
GRANT ALL PRIVILEGES ON gabm.* TO 'gabm'@'localhost';
GRANT ALL PRIVILEGES ON gabm.* TO 'gabm'@'127.0.0.1';

USE gabm;

CREATE TABLE IF NOT EXISTS RegInfo (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    OrganizationName VARCHAR(200),
    Name VARCHAR(200),
    CountryCode VARCHAR(10),
    EmailId VARCHAR(200),
    ContactNo VARCHAR(50),
    MachineUID VARCHAR(100) NOT NULL,
    AccessKey VARCHAR(100),
    IsActive TINYINT(1) NOT NULL DEFAULT 0,
    CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ActivationDate DATETIME NULL,
    ExpiryDate DATETIME NULL,
    NoOfSubscripedBridges INT NOT NULL DEFAULT 0,
    NoOfIterartionsAllowed INT NOT NULL DEFAULT 0,
    AllowAI TINYINT(1) NOT NULL DEFAULT 0,
    AllowRiskCalculation TINYINT(1) NOT NULL DEFAULT 0
);
