/*
 * Encrypts and decrypts with TripleDES. The byte-array Encrypt and Decrypt do the cipher work. The
 * string overloads turn text into UTF-16 bytes, derive the key and IV from the class password
 * (with an optional pass appended) and a fixed salt, and carry cipher text as Base64. Decrypt must
 * be given the same pass as Encrypt (none for the one-argument pair) so that the derived key and
 * IV match. GetMD5Hash is separate and returns an uppercase hex digest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CommonClass
{
    public class EncryptDecrypt
    {
        /// <summary>
        /// This is the base secret for every key derivation in this class, and the two-argument
        /// overloads append their pass to it.
        /// </summary>
        private static string password = "PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Used to encrypt data
        /// </summary>
        /// <param name="clearData"></param>
        /// <param name="Key"></param>
        /// <param name="IV"></param>
        /// <returns></returns>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            // Cipher bytes collect here as the CryptoStream writes through the encryptor.
            MemoryStream cipherStream = new MemoryStream();
            TripleDES alg = TripleDES.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cryptStream = new CryptoStream(cipherStream, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cryptStream.Write(clearData, 0, clearData.Length);
            // Closing the CryptoStream flushes the final padded block into cipherStream; reading
            // ToArray before this would miss the last block.
            cryptStream.Close();
            byte[] cipherData = cipherStream.ToArray();
            return cipherData;
        }

        /// <summary>
        /// Used to encypt text data
        /// </summary>
        /// <param name="clearText"></param>
        /// <returns></returns>
        public static string Encrypt(string clearText)
        {
            // Null or empty text returns an empty string rather than cipher text, and the string
            // Decrypt overloads treat empty input the same way.
            if (clearText == "" || clearText == null)
                return "";
            byte[] clearData = Encoding.Unicode.GetBytes(clearText);
            // PasswordDeriveBytes gives one continuous byte stream, so the first GetBytes(24)
            // yields the 24-byte TripleDES key and the next GetBytes(8) yields the 8-byte IV.
            // Decrypt makes these calls in the same order to get the same pair.
            PasswordDeriveBytes pwd = new PasswordDeriveBytes(password, new Byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
            byte[] encryptedData = Encrypt(clearData, pwd.GetBytes(24), pwd.GetBytes(8));
            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Encrypt with Key
        /// </summary>
        /// <param name="clearText"></param>
        /// <param name="pass"></param>
        /// <returns></returns>
        public static string Encrypt(string clearText, string pass)
        {
            if (clearText == "" || clearText == null)
                return "";
            byte[] clearData = Encoding.Unicode.GetBytes(clearText);
            // This uses the same derivation as the one-argument overload, with pass appended to
            // the class password, so a different pass gives a different key and IV.
            PasswordDeriveBytes pwd = new PasswordDeriveBytes(password + pass, new Byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
            byte[] encryptedData = Encrypt(clearData, pwd.GetBytes(24), pwd.GetBytes(8));
            return Convert.ToBase64String(encryptedData);
        }




        /// <summary>
        /// Decrypts a byte array
        /// </summary>
        /// <param name="cipherData"></param>
        /// <param name="Key"></param>
        /// <param name="IV"></param>
        /// <returns></returns>
        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream MS = new MemoryStream();
            TripleDES alg = TripleDES.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(MS, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            // As in Encrypt, Close processes the final block and removes its padding before MS is
            // read.
            cs.Close();
            byte[] decryptedData = MS.ToArray();
            return decryptedData;
        }

        /// <summary>
        /// Used to decrypt text data
        /// </summary>
        /// <param name="cipherText"></param>
        /// <returns></returns>
        public static string Decrypt(string cipherText)
        {
            if (cipherText == "" || cipherText == null)
                return "";
            // The input must be Base64 as produced by Encrypt; other text makes
            // Convert.FromBase64String throw a FormatException.
            byte[] cipherData = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pwd = new PasswordDeriveBytes(password, new Byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
            byte[] decryptedData = Decrypt(cipherData, pwd.GetBytes(24), pwd.GetBytes(8));
            // Bytes are read back as UTF-16 to match the Encoding.Unicode used when encrypting.
            return Encoding.Unicode.GetString(decryptedData);
        }

        /// <summary>
        /// Decrypt with Key
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="pass"></param>
        /// <returns></returns>
        public static string Decrypt(string cipherText, string pass)
        {
            if (cipherText == "" || cipherText == null)
                return "";
            byte[] cipherData = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pwd = new PasswordDeriveBytes(password + pass, new Byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
            byte[] decryptedData = Decrypt(cipherData, pwd.GetBytes(24), pwd.GetBytes(8));
            return Encoding.Unicode.GetString(decryptedData);
        }



        public static string GetMD5Hash(string value)
        {
            StringBuilder sb = new StringBuilder();
            System.Security.Cryptography.MD5CryptoServiceProvider provider = new System.Security.Cryptography.MD5CryptoServiceProvider();

            // The text is hashed as UTF-8, unlike the UTF-16 bytes used by the cipher methods
            // above.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            bytes = provider.ComputeHash(bytes);

            // Each of the 16 hash bytes becomes two uppercase hex digits, giving a 32-character
            // string.
            foreach (byte b in bytes)
                sb.Append(b.ToString("x2").ToUpper());

            return sb.ToString();
        }


    }
}
