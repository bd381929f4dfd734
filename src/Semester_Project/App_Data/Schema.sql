-- ./start creates App_Data/Database.sqlite from this.
CREATE TABLE NewsFeed (
  Id INTEGER PRIMARY KEY AUTOINCREMENT,
  Title nvarchar,
  Date datetime,
  Summary nvarchar,
  Details nvarchar
);
CREATE TABLE Person (
  Id INTEGER PRIMARY KEY AUTOINCREMENT,
  Name nvarchar,
  JobTitle nvarchar,
  Study nvarchar,
  PhoneNo int,
  Email nvarchar
);
CREATE TABLE Project (
  Id INTEGER PRIMARY KEY AUTOINCREMENT,
  Title nvarchar,
  Summery nvarchar,
  Details nvarchar
);
CREATE TABLE Research (
  Id INTEGER PRIMARY KEY AUTOINCREMENT,
  Title nvarchar,
  Summery nvarchar,
  Details nvarchar,
  Paper nvarchar
);
CREATE TABLE Admin (
  Id INTEGER PRIMARY KEY AUTOINCREMENT,
  Username nvarchar,
  Password nvarchar,
  EmailAddress nvarchar,
  FirstName nvarchar,
  LastName nvarchar,
  PhoneNo int
);
