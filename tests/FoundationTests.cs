/*
 * Unit tests of the shared Utility conversions and of the P21_EncryptDecrypt string cipher, run
 * without the service host.
 */
using RenreBex.Common;
using Xunit;

namespace RenreBex.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void ConversionsGiveTheEmptyValueForNullAndUnparsableText()
        {
            // The conversions fall back to an empty value: DBNull gives 0, text that does not
            // parse as a boolean gives false, and null gives an empty string.
            Assert.Equal(0, Utility.ToInt(System.DBNull.Value));
            Assert.Equal(12, Utility.ToInt("12"));
            Assert.True(Utility.ToBool("True"));
            Assert.True(Utility.ToBool(1UL));
            Assert.False(Utility.ToBool("x"));
            Assert.Equal(string.Empty, Utility.ToString(null));
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.Tables.Add().Columns.Add("Result");
            // For a DataSet, ToString is expected to give empty text while the table has no rows
            // and the cell's text once one row exists.
            Assert.Equal(string.Empty, Utility.ToString(ds));
            ds.Tables[0].Rows.Add("7");
            Assert.Equal("7", Utility.ToString(ds));
            Assert.Equal(2.5m, Utility.ToDecimal("2.5"));
        }

        [Fact]
        public void PasswordsRoundTripThroughTheP21Cipher()
        {
            string cipher = P21_EncryptDecrypt.EncryptString("s3cret");
            Assert.NotEqual("s3cret", cipher);
            // Encrypting the same text twice must give the same cipher text, and decrypting must
            // give back the original.
            Assert.Equal(cipher, P21_EncryptDecrypt.EncryptString("s3cret"));
            Assert.Equal("s3cret", P21_EncryptDecrypt.DecryptString(cipher));
        }
    }
}
