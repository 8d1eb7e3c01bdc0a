/*
 * Shared helpers: an error dialog for exceptions, the assembly version string shown in the login
 * title, and the index of the checked radio button.
 */
using MjLibWinform.DB;
using System;
using System.Windows.Forms;

namespace Jego3DbConvert
{
    internal static class GMod
    {
        /// <summary>
        /// Shows the message, the declaring type and member where the exception was thrown, and its
        /// source; it does nothing when _isShowMessageBox is false.
        /// </summary>
        public static void ExceptionCommon(Exception _ex, bool _isShowMessageBox = true, string _messageBoxCaption = "")
        {
            if (_isShowMessageBox == true)
            {
                System.Windows.Forms.MessageBox.Show(_ex.Message + "\n\nTargetSite: " + string.Format("{0}.{1}", _ex.TargetSite.DeclaringType, _ex.TargetSite) + "\nSource: " + string.Format("{0}", _ex.Source), _messageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void ExceptionCommon(Exception _ex, string _messageBoxCaption)
        {
            ExceptionCommon(_ex, true, _messageBoxCaption);
        }

        public static string GetProductVersion()
        {
            // Returns the executing assembly's four-part version, such as 1.0.0.0.
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Returns the index of the first checked button, or -1 when none is checked or the array
        /// is empty.
        /// </summary>
        public static int GetRadioButtonCheckedIndex(System.Windows.Forms.RadioButton[] _radioButtons)
        {
            for (int i = 0; i < _radioButtons.Length; i++)
            {
                if (_radioButtons[i].Checked == true)
                    return i;
            }

            return -1;
        }
    }
}
