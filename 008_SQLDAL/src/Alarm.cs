using System;
using System.Collections.Generic;
using Module;
using System.Data.SqlClient;
using DBHelper;
using IDAL;
using System.Data;

namespace SQLDAL
{
    public class Alarm : IAlarm
    {
        public Alarm(string conn)
        {
            //链接数据库
            SQLHelper.ConnectDB(conn);
        }
        /// <summary>
        ///  说明：增加温度预警的设置
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddAlarm(AlarmDHT item)
        {

            try
            {
                string strsql = "insert into tab_alarm(_number,_type,_value,_bound,"
              + "_alarmtime,_sendsms,_address) values(@_number,@_type,@_value,@_bound,@_alarmtime,@_sendsms,@_address)";
                //参数集合
                SqlParameter[] para = new SqlParameter[]
            {
                new SqlParameter ("@_number",SqlDbType.VarChar,10),
                new SqlParameter ("@_type",SqlDbType.VarChar,10),
                new SqlParameter ("@_value",SqlDbType.Float),
                new SqlParameter ("@_bound",SqlDbType.VarChar,50),
                new SqlParameter ("@_alarmtime",SqlDbType.VarChar,50),
                new SqlParameter ("@_sendsms",SqlDbType.VarChar,50),
                 new SqlParameter ("@_address",SqlDbType.VarChar,50)
            };
                para[0].Value = item.Number;
                para[1].Value = item.Type;
                para[2].Value = item.AlarmValue;
                para[3].Value = item.Bound;
                para[4].Value = item.AlarmTime;
                para[5].Value = item.SMS;
                para[6].Value = item.Address;
                int res = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strsql, para);
                if (res >= 1)
                {                    
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// 说明：根据某一项来查找报警设置的数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IList<AlarmDHT> GetAlarm(string id)
        {
            //判断传入的值
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            else
            {
                //Sql语句
                string strsql = "select * from tab_alarm where [_address]=@address";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@address", id)
                };
                IList<AlarmDHT> item = new List<AlarmDHT>();
                //执行语句
                using (SqlDataReader dr = SQLHelper.ExecuteReader(SQLHelper.Connect, strsql, para))
                {
                    if (dr != null)
                    {
                        while (dr.Read())
                        {
                            AlarmDHT info = new AlarmDHT();
                            info.AlarmTime = dr["_alarmtime"].ToString();
                            info.AlarmValue = Convert.ToSingle(dr["_value"]);
                            info.Bound = dr["_bound"].ToString();
                            info.Number = dr["_number"].ToString();
                            info.Type = dr["_type"].ToString();
                            info.SMS = dr["_sendsms"].ToString();
                            info.Address = Convert.ToInt16(dr["_address"]);
                            info.ID = dr["id"].ToString();
                            item.Add(info);
                        }
                        dr.Close();
                    }
                    return item;
                }
            }

        }
        /// <summary>
        /// 说明：得到温湿度警示数据
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public IList<AlarmDHT> GetModule(string @where)
        {
            string strsql;
            if (string.IsNullOrEmpty(@where))
            {
                strsql = "select * from tab_alarm";
            }
            else
                strsql = "select * from tab_alarm where " + @where;
            IList<AlarmDHT> item = new List<AlarmDHT>();
            //执行语句
            using (SqlDataReader dr = SQLHelper.ExecuteReader(SQLHelper.Connect, strsql))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        AlarmDHT info = new AlarmDHT();
                        info.AlarmTime = dr["_alarmtime"].ToString();
                        info.AlarmValue = Convert.ToSingle(dr["_value"]);
                        info.Bound = dr["_bound"].ToString();
                        info.Number = dr["_number"].ToString();
                        info.Type = dr["_type"].ToString();
                        info.SMS = dr["_sendsms"].ToString();
                        info.Address = Convert.ToInt16(dr["_address"]);
                        info.ID = dr["id"].ToString();
                        item.Add(info);
                    }
                    dr.Close();
                }
                return item;
            }
        }
    }
}
