/*
 * Applies raw RSA, without padding, to text. The private exponent turns UTF-8 text into a Base64
 * string, and the public exponent turns such a string back into text. Each public method builds
 * its own RSACryptoServiceProvider, loads an XML key into it, copies the key numbers into the
 * shared static fields and does one modular exponentiation. Those fields are rewritten on every
 * call. Any failure yields null instead of an exception.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CRM.RSAEncryption
{
    public static class RSAEncryption
    {
        /// <summary>
        /// Set by the Load methods and read right after them in the same call, so they hold the key
        /// that was loaded last.
        /// </summary>
        private static BigInteger D = null;
        private static BigInteger Exponent = null;
        private static BigInteger Modulus = null;

        private static void LoadPublicKey(RSACryptoServiceProvider rsa, string publicKey)
        {
            rsa.FromXmlString(publicKey);
            var rsaParameters = rsa.ExportParameters(false);
            Modulus = new BigInteger(rsaParameters.Modulus);
            Exponent = new BigInteger(rsaParameters.Exponent);
        }

        /// <summary>
        /// Exporting with true needs the private parts, so the XML must carry D and the CRT values.
        /// </summary>
        private static void LoadPrivateKey(RSACryptoServiceProvider rsa, string privateKey)
        {
            rsa.FromXmlString(privateKey);
            var rsaParameters = rsa.ExportParameters(true);
            D = new BigInteger(rsaParameters.D);
            Exponent = new BigInteger(rsaParameters.Exponent);
            Modulus = new BigInteger(rsaParameters.Modulus);
        }

        public static String PrivateEncryption(string clearText)
        {
            var rsa = new RSACryptoServiceProvider();
            try
            {
                var privateKey = @"<RSAKeyValue><Modulus>YOUR_MODULUS</Modulus><Exponent>YOUR_EXPONENT</Exponent><P>YOUR_P</P><Q>YOUR_Q</Q><DP>YOUR_DP</DP><DQ>YOUR_DQ</DQ><InverseQ>YOUR_INVERSEQ</InverseQ><D>YOUR_D</D></RSAKeyValue>";

                LoadPrivateKey(rsa, privateKey);

                var bytesClearText = Encoding.UTF8.GetBytes(clearText);

                BigInteger bigIntText = new BigInteger(bytesClearText);
                // RSA only round-trips values below the modulus, since anything larger would come
                // back reduced mod n.
                if (bigIntText >= Modulus)
                {
                    throw new ArgumentOutOfRangeException(nameof(clearText));
                }
                // Computes m^d mod n. PublicDecryption undoes it because (m^d)^e ≡ m (mod n) for m
                // < n.
                BigInteger bigIntEncryptedText = bigIntText.modPow(D, Modulus);

                rsa.Clear();

                return Convert.ToBase64String(bigIntEncryptedText.getBytes());
            }
            catch
            {
                rsa.Clear();
                return null;
            }
        }

        public static String PublicDecryption(string encryptedText)
        {
            var rsa = new RSACryptoServiceProvider();
            try
            {
                var publicKey = @"<RSAKeyValue><Modulus>sdjRuj9QHjoLGVmaPdlYrbN0ZHbm/aPmeCpbb3npK7u02Dgzs5WzVJNg5ScPrIHxrWjS0iNiPyDh2VQ840p8pu6qZijk0einkyppYRApPdZ8MhXqvHIiu20V9KBAjqtrHTvdvg28AJ6w8qjX0XgbatFy2XyK0M4EQHi2Q04QRAk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

                LoadPublicKey(rsa, publicKey);

                var bytesCipherText = Convert.FromBase64String(encryptedText);

                var bigIntCipherText = new BigInteger(bytesCipherText);
                // Computes c^e mod n, the inverse of the private-key step.
                var bigIntClearText = bigIntCipherText.modPow(Exponent, Modulus);

                rsa.Clear();

                return Encoding.UTF8.GetString(bigIntClearText.getBytes());
            }
            catch (Exception)
            {
                rsa.Clear();
                return null;
            }
        }
    }
}
