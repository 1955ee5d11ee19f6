-- Support-ticket database read by BugFixingSupervisor and its dialogs (DBModule.ExecuteWebQuery).
DROP DATABASE IF EXISTS `license_db`;
CREATE DATABASE `license_db` CHARACTER SET utf8mb4;
USE `license_db`;

CREATE TABLE `licenses` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `NAME` VARCHAR(200) NOT NULL
);

-- This laboratory: the client that App.config's ClientId names.
INSERT INTO `licenses` (`ID`, `NAME`) VALUES (1, 'Laborator');

-- STATUS: NOU, REFUZAT, IN LUCRU or REZOLVAT.
CREATE TABLE `bugTasks` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `CLIENTID` INT NOT NULL,
    `TITLE` VARCHAR(200) NOT NULL,
    `SHORT` TEXT NULL,
    `STATUS` VARCHAR(20) NOT NULL DEFAULT 'NOU'
);

-- Notes added to a ticket (bugTasks.ID), one per status change or remark.
CREATE TABLE `bugtaskdetails` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `TASKID` INT NOT NULL,
    `DETAIL` TEXT NOT NULL,
    `DATEOF` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
