/*
 * Checks the country list that Address reads from the database: the DataSet stays usable after the
 * using block disposes Address, and its first table must hold exactly two rows in the asserted
 * order.
 */
using System.Data;
using RenreBex.DAL;
using Xunit;

namespace RenreBex.Tests
{
    public class DALTests
    {
        [Fact]
        public void CountryListComesFromItsProcedureWithTheDefaultCountryFirst()
        {
            DataSet ds;
            using (Address address = new Address())
            {
                ds = address.GetCountryList();
            }
            DataTable countries = ds.Tables[0];
            Assert.Equal(2, countries.Rows.Count);
            Assert.Equal("United States", countries.Rows[0]["ContryName"]);
            Assert.Equal("US", countries.Rows[0]["Alais"]);
            Assert.Equal("Canada", countries.Rows[1]["ContryName"]);
        }
    }
}
