/*
 * Shows on each load a Base64 string made by encrypting today's date with TripleDES. CryptorEngine
 * has two static methods that take the same steps in opposite directions. Encrypt turns UTF-8 text
 * into Base64 ciphertext using a key string written in the method. Decrypt turns Base64 back into
 * UTF-8 text using the SecurityKey value from appSettings. Both can MD5-hash their key string, and
 * both use ECB mode with PKCS7 padding.
 */
using System;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace NhaHang.Admin
{
    public partial class MaHoa : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // In the format, "/" is the current culture's date separator. With a one-character
            // separator the text is ten bytes, which PKCS7 pads to sixteen, so the label gets 24
            // Base64 characters; it changes only when the date does.
            lbMaSo.Text = CryptorEngine.Encrypt(DateTime.Now.Date.ToString("dd/MM/yyyy"), true);
        }
        public class CryptorEngine
        {
            public static string Encrypt(string toEncrypt, bool useHashing)
            {
                byte[] keyArray;
                byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
                AppSettingsReader settingsReader = new AppSettingsReader();
                string key =@"YOUR_SECURITY_KEY";
                if (useHashing)
                {
                    MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                    // MD5 yields 16 bytes, a key length TripleDES accepts.
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
                else
                    keyArray = UTF8Encoding.UTF8.GetBytes(key);
                    

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                // Key accepts only 16 or 24 bytes. Without hashing, the key string must encode to
                // one of those lengths, or this assignment throws.
                tdes.Key = keyArray;
                // ECB uses no IV, so the same input and key always produce the same output.
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateEncryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }

            public static string Decrypt(string cipherString, bool useHashing)
            {
                byte[] keyArray;
                // Throws FormatException when the input is not valid Base64. A different key or
                // altered data usually makes TransformFinalBlock throw on bad padding.
                byte[] toEncryptArray = Convert.FromBase64String(cipherString);

                AppSettingsReader settingsReader = new AppSettingsReader();
                // Get the key from config file
                string key = (string)settingsReader.GetValue("SecurityKey", typeof(System.String));

                if (useHashing)
                {
                    MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                    keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                    hashmd5.Clear();
                }
                else
                    keyArray = UTF8Encoding.UTF8.GetBytes(key);

                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                tdes.Key = keyArray;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                tdes.Clear();
                return UTF8Encoding.UTF8.GetString(resultArray);
            }
        }
    }
}
