CREATE TABLE Customer (
	ID int IDENTITY(1,1) PRIMARY KEY,
	FirstName nvarchar(50) NOT NULL,
	LastName nvarchar(50) NOT NULL,
	Credit numeric(18,2),
	BirthDate datetime
);
CREATE INDEX IX_NAME ON Customer (FirstName, LastName);
