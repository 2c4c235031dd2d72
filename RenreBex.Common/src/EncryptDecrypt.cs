using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace RenreBex.Common
{
    /// <summary>
    /// AES in CBC mode, Base64 encoded. Key and IV are derived from the appSetting named by each
    /// class (a passphrase), so one text always gives the same cipher text: the login procedure
    /// compares the encrypted password with the stored one.
    /// </summary>
    internal static class AesText
    {
        internal static string Encrypt(string plain, string setting)
        {
            if (plain == null) return null;
            using (Aes aes = Create(setting))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plain);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        internal static string Decrypt(string cipher, string setting)
        {
            if (string.IsNullOrEmpty(cipher)) return cipher;
            byte[] data = Convert.FromBase64String(cipher);
            using (Aes aes = Create(setting))
            using (ICryptoTransform dec = aes.CreateDecryptor())
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
        }

        private static Aes Create(string setting)
        {
            string passphrase = ConfigurationManager.AppSettings[setting];
            if (string.IsNullOrEmpty(passphrase))
                throw new ConfigurationErrorsException("The appSetting " + setting + " holds no key.");
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(passphrase));
            using (MD5 md5 = MD5.Create())
                aes.IV = md5.ComputeHash(Encoding.UTF8.GetBytes(passphrase));
            return aes;
        }
    }

    /// <summary>Encrypts the passwords stored for shoppers, users and the ERP (key: appSetting P21EncryptionKey).</summary>
    public static class P21_EncryptDecrypt
    {
        public static string EncryptString(string plain)
        {
            return AesText.Encrypt(plain, "P21EncryptionKey");
        }

        public static string DecryptString(string cipher)
        {
            return AesText.Decrypt(cipher, "P21EncryptionKey");
        }
    }

    /// <summary>Encrypts card data kept with a payment (key: appSetting PaymentEncryptionKey).</summary>
    public static class Payment_EncryptDecrypt
    {
        public static string AesEncryption(string plain)
        {
            return AesText.Encrypt(plain, "PaymentEncryptionKey");
        }
    }
}
