// Stand-in for the maker's MjLibWinform library (not served): the app kinds, DES text
// encryption, message boxes, the web POST to the in-house server and the PC's MAC address.
// Only the members this program calls.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace MjLibWinform
{
    /// <summary>
    /// The company's apps. The value is sent to the server as appcode.
    /// </summary>
    public enum MjApps
    {
        미지정 = 0,
        천년경영2 = 1,
        천년경영3 = 2,
        천년경영CS = 3,
        천년경영3CS = 4,
    }

    public static class Crypto
    {
        public static string EncryptDES(string _text, string _key)
        {
            using (DES des = CreateDES(_key))
            using (ICryptoTransform enc = des.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(_text);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// Text that is not Base64 or not encrypted with this key gives an empty string.
        /// </summary>
        public static string DecryptDES(string _text, string _key)
        {
            try
            {
                using (DES des = CreateDES(_key))
                using (ICryptoTransform dec = des.CreateDecryptor())
                {
                    byte[] cipher = Convert.FromBase64String(_text);
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static DES CreateDES(string _key)
        {
            DES des = DES.Create();
            des.Key = Encoding.ASCII.GetBytes(_key);
            des.IV = des.Key;
            return des;
        }
    }

    public static class MsgBox
    {
        public static void ShowInformation(string _msg, string _caption = "")
        {
            MessageBox.Show(_msg, _caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowExclamation(string _msg)
        {
            MessageBox.Show(_msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void ShowError(string _msg, string _caption)
        {
            MessageBox.Show(_msg, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// _isDefaultYes picks the default button: false makes No the default.
        /// </summary>
        public static DialogResult ShowYesNo(string _msg, string _caption, bool _isDefaultYes)
        {
            return MessageBox.Show(_msg, _caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                _isDefaultYes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2);
        }
    }

    public static class NetUtil
    {
        /// <summary>
        /// The server answers form-encoded pairs with errno (0 = ok). Returns false with the
        /// server's errno when it refuses, or with -1 after a message when it can't be reached.
        /// </summary>
        public static bool GetWebPostResult2(string _url, string _postData, out string _result, out int _errno)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    _result = wc.UploadString(_url, _postData);
                }
            }
            catch (WebException ex)
            {
                _result = string.Empty;
                _errno = -1;
                MsgBox.ShowError("서버에 연결할 수 없습니다.\n" + ex.Message, "서버 연결 오류");
                return false;
            }

            int.TryParse(WebResultParseData(_result, "errno"), out _errno);
            return _errno == 0;
        }

        public static string WebResultParseData(string _result, string _key)
        {
            return HttpUtility.ParseQueryString(_result)[_key] ?? string.Empty;
        }
    }

    public static class MyPC
    {
        /// <summary>
        /// The first up, non-loopback interface's address, or empty text when there is none.
        /// </summary>
        public static string GetMacAddress()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
        }
    }
}
