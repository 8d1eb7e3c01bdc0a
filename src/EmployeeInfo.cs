/*
 * Plain holder for a user's ID, password, name and group code.
 */
namespace Jego3DbConvert
{
    class EmployeeInfo
    {
        public string ID { get; set; }
        public string Passwd { get; set; }
        public string Name { get; set; }
        public int GroupCode { get; set; }
    }
}
