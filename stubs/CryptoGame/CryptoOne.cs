// Stand-in for the CryptoGame library (not served by any registry): keyed encryption of a
// password, written from LoginClass's call. Same text and key give the same result.
using System;
using System.Security.Cryptography;
using System.Text;

namespace CryptoGame
{
    public class CryptoOne
    {
        public string Cripto(string text, string key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? "")))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")));
            }
        }
    }
}
