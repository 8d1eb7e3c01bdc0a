namespace Jego3DbConvert
{
    internal static class GVar
    {
        public const string CRYPT_KEY = "jg3dbcv!";

        /// <summary>
        /// The signed-in employee, filled by FrmLogin.
        /// </summary>
        public static EmployeeInfo LoginUser = new EmployeeInfo();
    }
}
