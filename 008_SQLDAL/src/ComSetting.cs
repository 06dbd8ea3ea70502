/*
 * Reads and writes the serial port configuration kept in tab_com through SQLHelper, converting
 * between a Config object and text columns. EditSetting stores every field as its ToString() text
 * and GetSetting parses those texts back with Convert and Enum.Parse, so the two must stay in
 * step.
 */
using System;
using Module;
using System.Data.SqlClient;
using IDAL;
using DBHelper;
using System.IO.Ports;

namespace SQLDAL
{
    /// <summary>
    /// 类名：ComSetting
    ///作用：数据库操作类
    /// </summary>
    public class ComSetting:IComSetting
    {
        public ComSetting(string conn)
        {
            //链接数据库
            SQLHelper.ConnectDB(conn);
        }
        /// <summary>
        /// There is no where clause and id is unused, so every row of tab_com gets the same values;
        /// a null PortName is written as an empty string.
        /// </summary>
        public bool EditSetting(Config item,int id)
        {
            //更新语句
            string strsql = "update tab_com set portname=@portname , baudrate=@baudrate" +
                " , databit=@databit, handshake=@handshake, parity=@parity" +
                ", stopbits=@stopbits";
            SqlParameter[] para = new SqlParameter[]
            {
                new SqlParameter("@portname", (object)item.PortName ?? string.Empty),
                new SqlParameter("@baudrate", item.Baudrate.ToString()),
                new SqlParameter("@databit", item.DataBit.ToString()),
                new SqlParameter("@handshake", item.Handshake.ToString()),
                new SqlParameter("@parity", item.Parity.ToString()),
                new SqlParameter("@stopbits", item.StopBit.ToString())
            };
            //执行SQL语句
            int res = SQLHelper.ExecuteNonQuery(SQLHelper.Connect,strsql,para);
            if (res >= 1)
            { 
               return true;
            }
            else
                return false;
        }
        public Config GetSetting(int id)
        {
            //查询语句
            string strsql = "select * from tab_com";
            //执行语句
            using (SqlDataReader dr= SQLHelper.ExecuteReader(SQLHelper.Connect, strsql))
            {
                if (dr != null)
                {   
                    // Each row overwrites this one object, so the last row wins, and with no rows
                    // the defaults of a new Config are returned.
                    Config info = new Config();
                    //将数库数据转化到对象中
                    while (dr.Read())
                    {
                        info.Baudrate = Convert.ToInt32(dr["baudrate"]);
                        info.DataBit = Convert.ToInt32(dr["databit"]);
                        // Enum.Parse expects the member name EditSetting stored, e.g. Parity.Even
                        // saved as "Even"; other text throws ArgumentException.
                        info.Handshake = (Handshake)Enum.Parse(typeof(Handshake), dr["handshake"].ToString());
                        info.Parity = (Parity)Enum.Parse(typeof(Parity), dr["parity"].ToString());
                        info.PortName = dr["portname"].ToString();
                        info.StopBit = (StopBits)Enum.Parse(typeof(StopBits), dr["stopbits"].ToString());

                    }
                    dr.Close();
                    return info;
                }
            }
            return new Config();
        }
    }

}
