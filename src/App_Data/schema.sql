-- The site's database on SQL Server: the payments that adminview records through Clientdata and
-- that Paymentdetails lists through Clientstransactiondetails.
CREATE TABLE Clienttransactions (
    UserName nvarchar(100), Emailid nvarchar(100), MobileNo nvarchar(20), Oderid nvarchar(50),
    Paymentid nvarchar(50), Amount nvarchar(20), Productname nvarchar(100), Transferdate nvarchar(30)
);
GO
CREATE PROCEDURE Clientdata
    @UserName nvarchar(100), @Emailid nvarchar(100), @MobileNo nvarchar(20), @Oderid nvarchar(50),
    @Paymentid nvarchar(50), @Amount nvarchar(20), @Productname nvarchar(100), @Transferdate nvarchar(30)
AS
INSERT INTO Clienttransactions
VALUES (@UserName, @Emailid, @MobileNo, @Oderid, @Paymentid, @Amount, @Productname, @Transferdate);
GO
CREATE PROCEDURE Clientstransactiondetails
AS
SELECT * FROM Clienttransactions;
GO
