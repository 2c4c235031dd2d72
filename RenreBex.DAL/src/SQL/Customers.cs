/*
 * Holds SQL text that returns one page of customers with their group id, with the values filled in
 * by string formatting before it runs.
 */
namespace RenreBex.DAL.SQL
{
    public class Customers
    {
        public const string GetCustomerList = @"DECLARE @TempGroupBy TABLE  (tempid NUMERIC PRIMARY KEY IDENTITY(1, 1), customerid INT, customeremailid NVARCHAR(100),customerpassword NVARCHAR(100),customercompanyid  INT,customerisactive   BIT, groupID int);DECLARE @GroupId int ;set @GroupId=(select GroupId from core.users where id=1); DECLARE @Max INTEGER = ( 1 + {2} ) * {3}; DECLARE @Count INTEGER; INSERT INTO @TempGroupBy SELECT cust.ID AS customerid, cust.EmailID AS customeremailid,cust.Password  AS customerpassword, cust.CompanyID  AS customercompanyid,cust.isactive  AS customerisactive,cr.CustomerGroupId  as groupID FROM   eseller.Customers cust join eseller.customerGroupreference cr on cust.ID = cr.CustomerID{0} ;SELECT * FROM   @TempGroupBy  WHERE tempid > ( @Max - {3}) AND (tempid <= @Max);  SELECT Count(*) FROM   @TempGroupBy;";
        }
}
