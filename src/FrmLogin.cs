/*
 * Login dialog that checks an ID and password against a web login service and, on success, stores
 * them in GVar.LoginUser along with the returned name and group code. On load it restores the
 * saved ID and decrypted password. Once shown, it clicks Login itself when both fields are filled,
 * so a saved login proceeds without input. Closing with OK writes the ID back to the settings, and
 * also the encrypted password, but only when saving is checked. A failed check keeps the dialog
 * open for another try, except for error codes other than 1 and 3 or a bad group code, which close
 * it.
 */
using MjLibWinform;
using System;
using System.Windows.Forms;

namespace Jego3DbConvert
{
    public partial class FrmLogin : Form
    {
        public FrmLogin()
        {
            InitializeComponent();
        }

        #region Events

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " Ver." + GMod.GetProductVersion();

            txtID.Text = Properties.Settings.Default.LoginID;

            // The password is restored only when an ID was saved.
            if (txtID.Text != string.Empty)
            {
                txtPasswd.Text = Crypto.DecryptDES(Properties.Settings.Default.LoginPasswd, GVar.CRYPT_KEY);
            }

            chkSavePasswd.Checked = Properties.Settings.Default.LoginPasswdSaved;
        }

        private void FrmLogin_Shown(object sender, EventArgs e)
        {
            // Auto-login: a failed attempt leaves the form open with focus on the password box.
            if (txtID.Text != string.Empty && txtPasswd.Text != string.Empty)
            {
                this.btnLogin.PerformClick();
            }
        }

        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings change only after a successful login, so a cancelled or failed dialog keeps
            // the old saved values.
            if (this.DialogResult == DialogResult.OK)
            {
                Properties.Settings.Default.LoginID = txtID.Text;
                Properties.Settings.Default.LoginPasswd = chkSavePasswd.Checked ? Crypto.EncryptDES(txtPasswd.Text, GVar.CRYPT_KEY) : string.Empty;
                Properties.Settings.Default.LoginPasswdSaved = chkSavePasswd.Checked;
                Properties.Settings.Default.Save();
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (txtID.Text == string.Empty)
            {
                MsgBox.ShowInformation("아이디를 입력해주세요.");
                txtID.Focus();
                return;
            }
            else if (txtPasswd.Text == string.Empty)
            {
                MsgBox.ShowInformation("암호를 입력해주세요.");
                txtPasswd.Focus();
                return;
            }

            // On success, DialogResult OK closes the modal dialog and triggers the save in
            // FormClosing.
            if (IsLoginOk(txtID.Text, txtPasswd.Text) == false)
            {                
                txtPasswd.Focus();
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private bool IsLoginOk(string uid, string upwd)
        {
            string webResult;
            int errno;
            // The machine's MAC address is sent along with the escaped credentials.
            string postData = string.Format("&uid={0}&passwd={1}&mac={2}", Uri.EscapeDataString(uid), Uri.EscapeDataString(upwd), MyPC.GetMacAddress());

            if(NetUtil.GetWebPostResult2("http://server.example/login/inhouse_login.php", postData, out webResult, out errno) == false)
            {
                // Codes 1 and 3 keep the form open for another try; any other code closes it.
                switch (errno)
                {
                    case 1: break;
                    case 3: break;
                    default: this.Close(); break;
                }

                return false;
            }

            GVar.LoginUser.ID = uid;
            GVar.LoginUser.Passwd = upwd;
            GVar.LoginUser.Name = NetUtil.WebResultParseData(webResult, "uname");
            int _groupCode;
            // A non-integer group code shows an error and closes the form, so the login fails even
            // though ID, password and name are already stored in GVar.LoginUser.
            if (WebResultParseDataToInt(webResult, "groupcode", "부서코드", out _groupCode))
            {
                GVar.LoginUser.GroupCode = _groupCode;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses one response field as an int; on failure it shows the raw value, closes the form
        /// and returns false.
        /// </summary>
        private bool WebResultParseDataToInt(string resultAllText, string skey, string title, out int iVal)
        {
            string val = NetUtil.WebResultParseData(resultAllText, skey);

            if (int.TryParse(val, out iVal) == false)
            {
                MsgBox.ShowExclamation(string.Format("{0} 형식 오류!\n{0}: {1}", title, val));
                Close();
                return false;
            }

            return true;
        }

        private bool WebResultParseDataToDate(string resultAllText, string skey, string title, out DateTime _date)
        {
            string val = NetUtil.WebResultParseData(resultAllText, skey);
            
            if (DateTime.TryParse(val, out _date) == false)
            {
                MsgBox.ShowExclamation(string.Format("{0} 형식 오류!\n{0}: {1}", title, val));
                Close();
                return false;
            }
            
            return true;
        }

        private bool DoLogin(string uid, string upwd, out string result, out int errno)
        {
            string postData = string.Format("&uid={0}&passwd={1}&mac={2}", Uri.EscapeDataString(uid), Uri.EscapeDataString(upwd), MyPC.GetMacAddress());

            return NetUtil.GetWebPostResult2("http://server.example/login/inhouse_login.php", postData, out result, out errno);
        }

        /// <summary>
        /// Toggling the save box also starts a login attempt at once, and empty fields get the
        /// usual prompt.
        /// </summary>
        private void chkSavePasswd_Click(object sender, EventArgs e)
        {
            this.btnLogin.PerformClick();
        }

        #endregion
    }
}
