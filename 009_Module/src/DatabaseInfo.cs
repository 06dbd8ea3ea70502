/*
 * Holds database choices as strings: type, Access path, SQL Server name, database, user, password,
 * logo type and a ready connection string; nothing is validated.
 */
namespace Module
{
    /// <summary>
    /// 数据库配置（DatabaseType："1" Access，"2" SQL Server）
    /// </summary>
    public class DatabaseInfo
    {
        public string DatabaseType { get; set; }
        public string AccessPath { get; set; }
        public string SqlName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Logotype { get; set; }
        public string ConnectString { get; set; }
    }
}
