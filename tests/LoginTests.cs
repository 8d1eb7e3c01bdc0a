/*
 * Tests the sign-in dialog through its named controls, with the stored sign-in settings cleared
 * before each test so no saved password carries over. One test runs the program's entry point and
 * fills the dialog from a timer tick. It checks that the main window appears, that the signed-in
 * user is set, and that the ID is saved while the password is not stored as typed. It then checks
 * that a new dialog signs in by itself. The other test drives one open dialog through refusals, a
 * password with form-special characters and an unreachable server.
 */
using System.Linq;
using System.Windows.Forms;
using Jego3DbConvert.Properties;
using Xunit;
using static Jego3DbConvert.Tests.Ui;

namespace Jego3DbConvert.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every one; Save persists
        /// the cleared values so that a Reload or a new start sees them empty.
        /// </summary>
        public LoginTests()
        {
            Settings.Default.LoginID = string.Empty;
            Settings.Default.LoginPasswd = string.Empty;
            Settings.Default.LoginPasswdSaved = false;
            Settings.Default.Save();
        }

        [Fact]
        public void SignInOpensTheMainWindow_AndASavedPasswordSignsInAtTheNextStart()
        {
            bool mainShown = false;
            // Invoke runs Main on this thread, and its modal dialog and message loop keep the
            // timer ticking, so the tick can drive both windows.
            WithTimer(() => typeof(FrmMain).Assembly.EntryPoint.Invoke(null, null), () =>
            {
                FrmLogin login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault();
                // The empty-ID check stops the tick from filling the form and clicking again every
                // 100 ms while the dialog is still closing.
                if (login != null && C<TextBox>(login, "txtID").Text == string.Empty)
                {
                    C<TextBox>(login, "txtID").Text = "kim";
                    C<TextBox>(login, "txtPasswd").Text = "kim1234";
                    C<CheckBox>(login, "chkSavePasswd").Checked = true;
                    C<Button>(login, "btnLogin").PerformClick();
                }
                FrmMain main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault();
                if (main != null)
                {
                    mainShown = true;
                    // Closing the main window ends Application.Run, so Invoke returns and the
                    // asserts can run.
                    main.Close();
                }
            });

            Assert.True(mainShown);
            Assert.Equal("김철수", GVar.LoginUser.Name);
            Assert.Equal(10, GVar.LoginUser.GroupCode);
            Settings.Default.Reload();
            Assert.Equal("kim", Settings.Default.LoginID);
            // The test only checks that the stored password differs from the typed text.
            Assert.NotEqual("kim1234", Settings.Default.LoginPasswd);

            using (FrmLogin login = new FrmLogin())
            {
                DialogResult result = DialogResult.None;
                // With the password saved, the dialog must end with OK without showing any message
                // box, so Answer collects no texts.
                Assert.Empty(Answer(() => result = login.ShowDialog(), "OK"));
                Assert.Equal(DialogResult.OK, result);
            }
        }

        [Fact]
        public void SignInRefusesEmptyFieldsAndUnknownOrWrongAccounts_SendsFormCharactersIntact_AndClosesWhenTheServerIsDown()
        {
            using (FrmLogin login = new FrmLogin())
            {
                login.Show();
                // Returns the texts of the message boxes, joined, that one click of the sign-in
                // button shows.
                System.Func<string, string, string> signIn = (id, passwd) =>
                {
                    C<TextBox>(login, "txtID").Text = id;
                    C<TextBox>(login, "txtPasswd").Text = passwd;
                    return string.Join("\n", Answer(() => C<Button>(login, "btnLogin").PerformClick(), "OK"));
                };

                // Empty fields each give a single message, while a wrong password or an unknown ID
                // shows none and leaves the dialog open with DialogResult None.
                Assert.Equal("아이디를 입력해주세요.", signIn(string.Empty, "kim1234"));
                Assert.Equal("암호를 입력해주세요.", signIn("kim", string.Empty));
                Assert.Equal(string.Empty, signIn("kim", "wrong"));
                Assert.Equal(string.Empty, signIn("nobody", "kim1234"));
                Assert.Equal(DialogResult.None, login.DialogResult);
                Assert.True(login.Visible);
                // In a form-encoded body, & separates pairs and + decodes as a space, so signing
                // in here shows that both characters arrive intact.
                Assert.Equal(string.Empty, signIn("park", "park&1+2"));
                Assert.Equal(DialogResult.OK, login.DialogResult);
                // The result is reset so that the outcome of the next attempt is not mixed up with
                // this success.
                login.DialogResult = DialogResult.None;

                // With the server out of reach, a message is shown and the dialog closes without
                // OK.
                WithServerDown(() => Assert.NotEqual(string.Empty, signIn("kim", "kim1234")));
                Assert.False(login.Visible);
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
            }
        }
    }
}
