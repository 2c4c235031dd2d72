using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace RenreBex.Common
{
    /// <summary>
    /// AES in CBC mode with a random IV stored before the cipher text, Base64 encoded. The key is
    /// derived from the appSetting named by each class (a passphrase).
    /// </summary>
    internal static class AesText
    {
        internal static string Encrypt(string plain, string setting)
        {
            if (plain == null) return null;
            using (Aes aes = Create(setting))
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(plain);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        internal static string Decrypt(string cipher, string setting)
        {
            if (string.IsNullOrEmpty(cipher)) return cipher;
            byte[] all = Convert.FromBase64String(cipher);
            using (Aes aes = Create(setting))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(all, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    byte[] plain = dec.TransformFinalBlock(all, iv.Length, all.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes Create(string setting)
        {
            string passphrase = ConfigurationManager.AppSettings[setting];
            if (string.IsNullOrEmpty(passphrase))
                throw new ConfigurationErrorsException("The appSetting " + setting + " holds no key.");
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(passphrase));
            aes.GenerateIV();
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
