using System;
using System.Collections.Generic;
using System.Linq;

namespace AccessDAL
{
    /// <summary>
    /// 报警参数查询或设置
    /// </summary>
    public class Alarm:IDAL.IAlarm
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="conn">连接地址</param>
        public Alarm(String conn)
        {
            
            DBHelper.ACCESS.ConnectDB(conn);
        }

        /// <summary>
        /// 添加报警点
        /// </summary>
        /// <param name="item">添加的报警点对象</param>
        /// <returns>true 表示成功</returns>
        public bool AddAlarm(Module.AlarmDHT item)
        {
            try
            {
                // The column list and the paras array must stay in the same order, since OleDb
                // binds by position.
                string strSql = @"insert into tab_alarm(_number,_type,_value,_bound,_alarmtime,_sendsms,_address)" +
                                " values(@_number,@_type,@_value,@_bound,@_alarmtime,@_sendsms,@_address)";
                System.Data.OleDb.OleDbParameter[] paras =
                {
                    new System.Data.OleDb.OleDbParameter("@_number", System.Data.OleDb.OleDbType.VarChar, 10),
                    new System.Data.OleDb.OleDbParameter("@_type", System.Data.OleDb.OleDbType.VarChar, 10),
                    new System.Data.OleDb.OleDbParameter("@_value", System.Data.OleDb.OleDbType.Single),
                    new System.Data.OleDb.OleDbParameter("@_bound", System.Data.OleDb.OleDbType.VarChar, 50),
                    new System.Data.OleDb.OleDbParameter("@_alarmtime", System.Data.OleDb.OleDbType.VarChar, 50),
                    new System.Data.OleDb.OleDbParameter("@_sendsms", System.Data.OleDb.OleDbType.VarChar, 50),
                    new System.Data.OleDb.OleDbParameter("@_address", System.Data.OleDb.OleDbType.VarChar, 50)
                };
                paras[0].Value = item.Number;
                paras[1].Value = item.Type;
                paras[2].Value = item.AlarmValue;
                paras[3].Value = item.Bound;
                paras[4].Value = item.AlarmTime;
                paras[5].Value = item.SMS;
                paras[6].Value = item.Address;
                int result = DBHelper.ACCESS.ExecuteNonQuery(DBHelper.ACCESS.Connect, strSql,paras);
                if (result >= 1)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // Any exception, including one from a null item, ends as false instead of
                // propagating.
                return false;
            }
        }

        /// <summary>
        ///  根据设备地址获取报警参数
        /// </summary>
        /// <param name="id">设备地址</param>
        /// <returns></returns>
        public IList<Module.AlarmDHT> GetAlarm(string id)
        {
            // A null or empty id gives null, while a valid id with no matching rows gives an empty
            // list.
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            string strSql = "select * from tab_alarm where [_address]=@_address";
            System.Data.OleDb.OleDbParameter[] paras =
            {
                new System.Data.OleDb.OleDbParameter("@_address", System.Data.OleDb.OleDbType.VarChar, 50)
            };
            // _address is compared as text here but read back through Convert.ToInt16. Stored
            // values must therefore be whole numbers from -32768 to 32767, or reading throws.
            paras[0].Value = id;
            IList<Module.AlarmDHT> result=new List<Module.AlarmDHT>();
			// The using block closes the reader even when a conversion throws; the exception
			// itself is not caught.
			using (System.Data.OleDb.OleDbDataReader reader = DBHelper.ACCESS.ExecuteReader(DBHelper.ACCESS.Connect, strSql, paras))
			{
				if (reader != null)
				{

					while (reader.Read())
					{

						Module.AlarmDHT model = new Module.AlarmDHT();
						model.AlarmTime = reader["_alarmtime"].ToString();
						model.AlarmValue = Convert.ToSingle(reader["_value"]);
						model.Bound = reader["_bound"].ToString();
						model.Number = reader["_number"].ToString();
						model.Type = reader["_type"].ToString();
						model.SMS = reader["_sendsms"].ToString();
						model.Address = Convert.ToInt16(reader["_address"]);
						model.ID = reader["id"].ToString();
						result.Add(model);
					}
				}
				return result;
			}
        }

        /// <summary>
        /// where is appended verbatim after WHERE, so it must be a complete Access SQL condition. A
        /// null or empty where returns every row.
        /// </summary>
        public IList<Module.AlarmDHT> GetModule(string where)
        {
            string strSql;
            if (string.IsNullOrEmpty(where))
            {
                strSql = "select * from tab_alarm";
            }
            else
            {
                strSql = "select * from tab_alarm where " + where;
            }
            IList<Module.AlarmDHT> result = new List<Module.AlarmDHT>();
			using (System.Data.OleDb.OleDbDataReader reader = DBHelper.ACCESS.ExecuteReader(DBHelper.ACCESS.Connect, strSql))
			{
				if (reader != null)
				{
					while (reader.Read())
					{
						// Rows are mapped the same way as in GetAlarm, so keep both in step when
						// columns change.
						Module.AlarmDHT model = new Module.AlarmDHT();
						model.AlarmTime = reader["_alarmtime"].ToString();
						model.AlarmValue = Convert.ToSingle(reader["_value"]);
						model.Bound = reader["_bound"].ToString();
						model.Number = reader["_number"].ToString();
						model.Type = reader["_type"].ToString();
						model.SMS = reader["_sendsms"].ToString();
						model.Address = Convert.ToInt16(reader["_address"]);
						model.ID = reader["id"].ToString();
						result.Add(model);
					}
				}
				return result;
			}
        }
    }
}
