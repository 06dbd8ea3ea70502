/*
 * Saves and loads the serial-port settings of one collector, keyed by the _sid column of tab_com,
 * through DBHelper.ACCESS. EditSetting writes the enum settings as their names, and GetSetting
 * parses them back with Enum.Parse, so the two must stay in step.
 */
using System;
using System.Linq;

namespace AccessDAL
{
    public  class ComSetting:IDAL.IComSetting
    {
        public ComSetting(string conn)
        {
            DBHelper.ACCESS.ConnectDB(conn);
        }
        /// <summary>
        /// 修改数据文件中采集器的串口参数设置
        /// </summary>
        /// <param name="item">串口设置</param>
        /// <param name="id">采集器序列</param>
        /// <returns></returns>
        public bool EditSetting(Module.Config item, int id)
        {
            // Only portname is a parameter; the other values are concatenated as text. Handshake,
            // Parity and StopBit are stored by enum name, so Parity.Even becomes 'Even'. Because
            // id is an int, the WHERE part is always numeric.
            string strSql = "update tab_com set portname=@portname , baudrate='"
                + item.Baudrate + "' , databit='"
                + item.DataBit + "', handshake='"
                + item.Handshake.ToString() + "', parity='"
                + item.Parity.ToString() + "', stopbits='"
                + item.StopBit.ToString() + "', protocol='"
                + item.Protocol + "' where [_sid]=" + id;
            System.Data.OleDb.OleDbParameter[] paras =
            {
                new System.Data.OleDb.OleDbParameter("@portname", System.Data.OleDb.OleDbType.VarChar)
            };
            // A null port name is stored as an empty string instead of DBNull.
            paras[0].Value = item.PortName ?? string.Empty;
            int result = DBHelper.ACCESS.ExecuteNonQuery(DBHelper.ACCESS.Connect, strSql, paras);
            if (result >= 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取采集器的串口设置信息
        /// </summary>
        /// <param name="id">采集器序列</param>
        /// <returns></returns>
        public Module.Config GetSetting(int id)
        {
            string strSql = "select * from tab_com where [_sid]=" + id;
           using (System.Data.OleDb.OleDbDataReader reader= DBHelper.ACCESS.ExecuteReader(DBHelper.ACCESS.Connect,strSql))
           {
               if (reader != null)
               {
                   Module.Config item = new Module.Config();
                   // If several rows share the id, the values of the last one remain. With no
                   // rows, a Config with default values comes back.
                   while (reader.Read())
                   {
                       item.Baudrate = Convert.ToInt32(reader["baudrate"]);
                       item.DataBit = Convert.ToInt32(reader["databit"]);
                       item.Handshake = (System.IO.Ports.Handshake)Enum.Parse(typeof(System.IO.Ports.Handshake), reader["handshake"].ToString());
                       item.Parity = (System.IO.Ports.Parity)Enum.Parse(typeof(System.IO.Ports.Parity), reader["parity"].ToString());
                       item.PortName = reader["portname"].ToString();
                       item.StopBit = (System.IO.Ports.StopBits)Enum.Parse(typeof(System.IO.Ports.StopBits), reader["stopbits"].ToString());
                       // Enum.Parse and int.Parse throw on text they cannot read, and with no
                       // catch here a malformed row fails the whole call.
                       item.Protocol = int.Parse(reader["protocol"].ToString());
                   }
                   return item;

               }
               return new Module.Config();
           }
        }
    }
}
