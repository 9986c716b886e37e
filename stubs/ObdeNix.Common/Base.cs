// Stand-in for part of ObdeNix.Common, the maker's shared library, which this repository
// does not have: only the members that ObdeNix.LicenseKey.Activation calls.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ObdeNix.Common.Base
{
    public enum APP_TYPE_ENUM
    {
        OBDENIX_LICENSE_PLATE_RECOGNITION_PC = 1
    }

    public enum LANGUAGE_ENUM
    {
        VIETNAMESE = 0,
        ENGLISH = 1,
        JAPANESE = 2
    }

    public enum RESULT_ENUM
    {
        SUCCESS = 0,
        FAIL = 1
    }

    public static class Crypt
    {
        // text: Base64 của IV (16 byte) + dữ liệu AES-CBC; khóa AES = SHA-256 của key.
        // Trả về null khi không giải mã được bằng key này.
        public static string Decrypt(string text, string key)
        {
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (Aes aes = Aes.Create())
                using (SHA256 sha = SHA256.Create())
                {
                    aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                    aes.IV = data.Take(16).ToArray();
                    byte[] plain = aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
                    return new UTF8Encoding(false, true).GetString(plain);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
