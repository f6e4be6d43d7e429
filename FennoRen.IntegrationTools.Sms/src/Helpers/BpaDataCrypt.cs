using System;
using System.Security.Cryptography;
using System.Text;

namespace FennoRen.IntegrationTools.Sms.Helpers
{
    /// <summary>
    /// Decrypts credentials sent as Base64 TripleDES (ECB, PKCS7) under the MD5 hash of a key text.
    /// </summary>
    public class BpaDataCrypt
    {
        public string DecryptString3DES(string encrypted, string key)
        {
            using (var md5 = MD5.Create())
            using (var tripleDes = TripleDES.Create())
            {
                tripleDes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
                tripleDes.Mode = CipherMode.ECB;
                tripleDes.Padding = PaddingMode.PKCS7;
                var data = Convert.FromBase64String(encrypted);
                using (var decryptor = tripleDes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }
}
