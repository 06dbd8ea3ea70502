/*
 * Reads and writes alarm records in the tab_alarm table through the static DbHelperOleDb helper,
 * mapping each row to an AlarmDHT. The constructor stores the connection string in a static field
 * of that helper. That step must come before any query, and it changes the target database for
 * every other class that uses DbHelperOleDb, such as PhoneCode. The catch blocks here rethrow a
 * new Exception that carries only the original message. GetAlarm and GetModule share the same
 * column-to-property mapping, so a schema change has to be made in both.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Module;
using IDAL;
using DBHelper;
namespace AccessDAL
{
    public class Alarm:IAlarm
    {
        /// <summary>
        /// This writes to shared static state, so the most recently constructed instance decides
        /// which database every DbHelperOleDb call uses.
        /// </summary>
        public Alarm(string conn) { DbHelperOleDb.connectionString = conn; }
        #region IAlarm 成员

        /// <summary>
        /// Removes every row in tab_alarm. It returns false when the table was already empty,
        /// because zero affected rows counts as failure.
        /// </summary>
        public bool Delete()
        {
            string sql ="delete from tab_alarm ";
            try
            {
                int result = DbHelperOleDb.ExecuteSql(sql);
                if (result > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public bool AddAlarm(AlarmDHT item)
        {
            try
            {
                // OleDb binds these placeholders by position, not by name, so the parameters array
                // below must stay in the same order as the column list.
                string sql = @"insert into tab_alarm(_number,_type,_value,_bound,_alarmtime,_sendsms,_address,_name,_map) values(@_number,@_type,@_value,@_bound,@_alarmtime,@_sendsms,@_address,@_name,@_map)";
                OleDbParameter[] parameters = {
                    new OleDbParameter("@_number",OleDbType.VarChar,50),
                    new OleDbParameter("@_type",OleDbType.VarChar,50),
                    new OleDbParameter("@_value",OleDbType.Single),
                    new OleDbParameter("@_bound",OleDbType.VarChar,50),
                    new OleDbParameter("@_alarmtime",OleDbType.VarChar,50),
                    new OleDbParameter("@_sendsms",OleDbType.VarChar,50),
                    new OleDbParameter("@_address",OleDbType.VarChar,50),
                    new OleDbParameter("@_name",OleDbType.VarChar,50),
                    new OleDbParameter("@_map",OleDbType.VarChar,50)
                };
                parameters[0].Value = item.Number;
                parameters[1].Value = item.Type;
                parameters[2].Value = item.AlarmValue;
                parameters[3].Value = item.Bound;
                parameters[4].Value = item.AlarmTime;
                parameters[5].Value = item.SMS;
                // Only the Address of item.Param is stored, and GetAlarm and GetModule restore
                // only that member.
                parameters[6].Value = item.Param.Address;
                parameters[7].Value = item.Name;
                parameters[8].Value = item.FullPath;
                int result= DbHelperOleDb.ExecuteSql(sql, parameters);
                if (result >= 1)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public IList<AlarmDHT> GetAlarm(string id)
        {
            // A null or empty id yields null, while an id with no matching rows yields an empty
            // list.
            if (string.IsNullOrEmpty(id))
                return null;
            // Doubling single quotes keeps the id inside the SQL string literal; for example, an
            // id of A'1 is written as 'A''1'.
            string sql = @"select * from tab_alarm where [_number]='"+id.Replace("'", "''")+"'";
            IList<AlarmDHT> list=new List<AlarmDHT>();
            try
            {
                using(OleDbDataReader reader=DbHelperOleDb.ExecuteReader(sql))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            AlarmDHT item = new AlarmDHT();
                            item.AlarmTime = reader["_alarmtime"].ToString();
                            // Convert.ToSingle throws on a DBNull value, and Convert.ToUInt16
                            // below throws OverflowException outside 0 to 65535. The catch rewraps
                            // either one.
                            item.AlarmValue = Convert.ToSingle(reader["_value"]);
                            item.Bound = reader["_bound"].ToString();
                            item.Number = reader["_number"].ToString();
                            item.Type = reader["_type"].ToString();
                            item.SMS = reader["_sendsms"].ToString();
                            item.Param.Address =Convert.ToUInt16( reader["_address"]);
                            item.FullPath = reader["_map"].ToString();
                            item.Name = reader["_name"].ToString();
                            item.ID = reader["id"].ToString();
                            list.Add(item);
                        }
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// The where text is appended verbatim after WHERE, so callers supply any placeholders and
        /// the matching parms in positional order. An empty where returns every alarm.
        /// </summary>
        public IList<AlarmDHT> GetModule(string where, params System.Data.IDataParameter[] parms)
        {
            string sql;
            if (string.IsNullOrEmpty(where))
            {
                sql = @"select * from tab_alarm";
            }
            else
            {
                sql = @"select * from tab_alarm where "+where;
            }
            IList<AlarmDHT> list=new List<AlarmDHT>();
            try
            {
                // Each parameter is cast to OleDbParameter, so any other IDataParameter
                // implementation throws InvalidCastException. Calling with no parms gives an empty
                // array.
                using (OleDbDataReader reader = DbHelperOleDb.ExecuteReader(sql, Array.ConvertAll(parms, p => (OleDbParameter)p)))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            AlarmDHT item = new AlarmDHT();
                            item.AlarmTime = reader["_alarmtime"].ToString();
                            item.AlarmValue = Convert.ToSingle(reader["_value"]);
                            item.Bound = reader["_bound"].ToString();
                            item.Number = reader["_number"].ToString();
                            item.Type = reader["_type"].ToString();
                            item.SMS = reader["_sendsms"].ToString();
                            item.Param.Address = Convert.ToUInt16(reader["_address"]);
                            item.FullPath = reader["_map"].ToString();
                            item.Name = reader["_name"].ToString();
                            item.ID = reader["id"].ToString();
                            list.Add(item);
                        }
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion
        #region IDisposable 成员

        /// <summary>
        /// The class holds no resources of its own, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
