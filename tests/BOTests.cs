/*
 * Reads a hand-built one-row DataTable into a Country through CDataRow. Columns present in the row
 * fill ID and Name. A text field with no column reads as the empty string and a date as null.
 */
using System.Data;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    public class BOTests
    {
        [Fact]
        public void CountryReadsItsRowAndAMissingColumnAsTheEmptyValue()
        {
            DataTable table = new DataTable();
            // The column names are spelled ContryID and ContryName, the names Country reads its ID
            // and Name from.
            table.Columns.Add("ContryID", typeof(int));
            table.Columns.Add("ContryName", typeof(string));
            table.Rows.Add(7, "India");

            // Read as 005's Address.GetAllCountry does: one BO per row through CDataRow.
            Country country = new Country(new CDataRow(table.Rows[0]));

            Assert.Equal(7, country.ID);
            Assert.Equal("India", country.Name);
            Assert.Equal(string.Empty, country.Alais);
            Assert.Null(country.CreatedOn);
        }
    }
}
