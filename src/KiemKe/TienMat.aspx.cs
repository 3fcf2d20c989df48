/*
 * Shows the Edit button of the cash grid only when the text in txtPass equals today's date
 * encrypted with the configured key. It also holds the Triple DES helper that does that
 * encryption. The comparison is evaluated each time the grid creates its command buttons.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;

namespace NhaHang.KiemKe
{
    public partial class TienMat : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void gvSoTien_CommandButtonInitialize(object sender, ASPxGridViewCommandButtonEventArgs e)
        {
            if (e.ButtonType == ColumnCommandButtonType.Edit)
            {
                String passNhap = txtPass.Text;
                // The expected text changes at midnight server time, and the / in the format is
                // replaced by the current culture's date separator.
                DateTime date = DateTime.Now.Date;

                String passNguyenban = TienMat.CryptorEngine.Encrypt(date.ToString("dd/MM/yyyy"), true);
                // The user must type the Base64 ciphertext itself, not the date.
                if (passNhap == passNguyenban)
                {
                    e.Visible = true;
                }
                else
                {
                    e.Visible = false;
                }
            }
            
        }

        #region Encript

        public class CryptorEngine
        {

            /// <summary>
            /// Key bytes come from the SecurityKey app setting. With hashing, the MD5 of its UTF-8
            /// text gives a 16-byte key; without it, the raw UTF-8 bytes are used and must be 16 or
            /// 24 bytes long. The text is encrypted in ECB mode with PKCS7 padding and returned as
            /// Base64, so a 10-character date pads to 16 bytes and encodes to 24 characters.
            /// </summary>
            public static string Encrypt(string toEncrypt, bool useHashing)
            {

                byte[] keyArray;
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);

                System.Configuration.AppSettingsReader settingsReader = new AppSettingsReader();

                string key = (string)settingsReader.GetValue("SecurityKey", typeof(String));

                if (useHashing)
                {

                    MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                    keyArray = hashmd5.ComputeHash((new System.Text.UTF8Encoding()).GetBytes(key));

                    hashmd5.Clear();
                }

                else

                    keyArray = System.Text.Encoding.UTF8.GetBytes(key);



                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

                tdes.Key = keyArray;

                tdes.Mode = CipherMode.ECB;

                tdes.Padding = PaddingMode.PKCS7;

                ICryptoTransform cTransform = tdes.CreateEncryptor();

                byte[] resultArray =

                cTransform.TransformFinalBlock(toEncryptArray, 0,

                toEncryptArray.Length);



                tdes.Clear();

                return Convert.ToBase64String(resultArray, 0, resultArray.Length);

            }



            /// <summary>
            /// Mirrors Encrypt: decodes the Base64, derives the key the same way, decrypts, and
            /// reads the bytes as UTF-8. Input that is not Base64, or was made with another key or
            /// hashing choice, throws instead of returning.
            /// </summary>
            public static string Decrypt(string cipherString, bool useHashing)

            {

                byte[] keyArray;

                byte[] toEncryptArray = Convert.FromBase64String(cipherString);



                System.Configuration.AppSettingsReader settingsReader = new AppSettingsReader();



                //Get your key from config file to open the lock!

                string key = (string)settingsReader.GetValue("SecurityKey", typeof(String));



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

                byte[] resultArray = cTransform.TransformFinalBlock(

                toEncryptArray, 0, toEncryptArray.Length);

                tdes.Clear();

                return UTF8Encoding.UTF8.GetString(resultArray);

            }



        }
        #endregion
    }
}
