/*
 * Stores and reads alarm records in the tab_alarm table through the static DBHelper.SQLHelper
 * methods. The constructor writes the connection string into a static field of SQLHelper, so every
 * later call from any instance uses whichever string was set last. AddAlarm maps an AlarmDHT onto
 * nine typed parameters, GetAlarm and GetModule map each selected row back into a new AlarmDHT,
 * and Delete empties the table. Each database method catches any exception and rethrows a new
 * Exception holding only the original message.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using IDAL;
using DBHelper;
using Module;
using System.Collections.Generic;
using System.Data.Common;
using System.Collections;

namespace SQLDAL
{
	/// <summary>
	/// 接返给用户的数据层。
	/// </summary>
    public class Alarm : IDisposable, IDAL.IAlarm
    {
        /// <summary>
        /// The string goes into a static field, not this instance, so constructing a second Alarm
        /// with another string changes it for the first one too.
        /// </summary>
        public Alarm(string conn)
        {
            DBHelper.SQLHelper.connectionString = conn;
        }
        #region IDisposable 成员

        /// <summary>
        /// Nothing to release here: the only per-call resource, the SqlDataReader in the query
        /// methods, is disposed by their using blocks.
        /// </summary>
        public void Dispose()
        {
            
        }

        #endregion

        /// <summary>
        /// 删除。
        /// </summary>
        public bool Delete()
        {
            StringBuilder strSql = new StringBuilder();
            // No where clause, so every row in tab_alarm is removed.
            strSql.Append("delete from tab_alarm ");
            try
            {
                int rows = DBHelper.SQLHelper.ExecuteSql(strSql.ToString());
                // An already empty table deletes zero rows and yields false even though the
                // statement ran without error.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception err)
            {
                // Only the message survives; the original exception type and stack trace are not
                // passed on to the caller.
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// 添加报警器。
        /// </summary>
        public bool AddAlarm(AlarmDHT item)
        {
            try
            {
                //向表中添加记录
                string strSql = "insert into tab_alarm(_number,_type,_value,_bound,_alarmtime,_sendsms,_address,_name,_map)"
                + " values(@_number,@_type,@_value,@_bound,@_alarmtime,@_sendsms,@_address,@_name,@_map)";
                // The assignments below fill these by index, so the array order must stay in step
                // with them.
                SqlParameter[] param = new SqlParameter[]
				{
					new SqlParameter("@_number",SqlDbType.NVarChar,50),
					new SqlParameter("@_type",SqlDbType.NVarChar,50),
					new SqlParameter("@_value",SqlDbType.Float),
					new SqlParameter("@_bound",SqlDbType.NVarChar,50),
					new SqlParameter("@_alarmtime",SqlDbType.NVarChar,50),
					new SqlParameter("@_sendsms",SqlDbType.NVarChar,50),
                    new SqlParameter("@_address",SqlDbType.NVarChar,50),
                    new SqlParameter("@_name",SqlDbType.NVarChar,50),
				    new SqlParameter("@_map",SqlDbType.NVarChar,50),
				};
                param[0].Value = item.Number;
                param[1].Value = item.Type;
                param[2].Value = item.AlarmValue;
                param[3].Value = item.Bound;
                param[4].Value = item.AlarmTime;
                param[5].Value = item.SMS;
                // The address comes from the nested Param object and FullPath goes into the _map
                // column; the query methods read both back the same way.
                param[6].Value = item.Param.Address;
                param[7].Value = item.Name;
                param[8].Value = item.FullPath;
                int rows = DBHelper.SQLHelper.ExecuteSql(strSql, param);
                if (rows < 1) return false;
                return true;
            }
            catch (Exception err)
            {throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// 根据编号获取报警记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public IList<AlarmDHT> GetAlarm(string id)
        {
            // A null or empty id returns null rather than an empty list, so callers must handle
            // both.
            if (string.IsNullOrEmpty(id)) return null;
            // Single quotes are doubled, so an id a'b becomes the literal 'a''b' instead of
            // closing the string early.
            string sql = "select * from tab_alarm where [_number]='" + id.Replace("'", "''") + "'";
            IList<AlarmDHT> Alarms = new List<AlarmDHT>();
            try
            {
                using (SqlDataReader reader = DBHelper.SQLHelper.ExecuteReader(sql))
                {
                    // A null reader returns the empty list, the same result as no matching rows.
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            AlarmDHT alarmInfo = new AlarmDHT();
                            alarmInfo.AlarmTime = reader["_alarmtime"].ToString();
                            // Convert.ToSingle and Convert.ToUInt16 throw on DBNull, and ToUInt16
                            // also throws for an _address outside 0 to 65535; either aborts the
                            // whole read through the catch.
                            alarmInfo.AlarmValue = Convert.ToSingle(reader["_value"]);
                            alarmInfo.Bound = reader["_bound"].ToString();
                            alarmInfo.Number = reader["_number"].ToString();
                            alarmInfo.Type = reader["_type"].ToString();
                            alarmInfo.SMS = (reader["_sendsms"].ToString());
                            alarmInfo.Param.Address = Convert.ToUInt16(reader["_address"]);
                            alarmInfo.FullPath = reader["_map"].ToString();
                            alarmInfo.Name = reader["_name"].ToString();
                            alarmInfo.ID = reader["id"].ToString();
                            Alarms.Add(alarmInfo);
                        }
                    }
                    return Alarms;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// (数据查询接口实现)根据where条件获取记录返回ALarms
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns></returns>
        public IList<AlarmDHT> GetModule(string where, params IDataParameter[] parms)
        {
            string sql;
            if (string.IsNullOrEmpty(where))
            {
                sql = "select * from tab_alarm";
            }
            else
            {
                // The where text is inserted as written, without its leading keyword; values
                // belong in parms and are referred to by name, e.g. "_number=@n" with a parameter
                // @n.
                sql = "select * from tab_alarm where " + where;
            }

            IList<AlarmDHT> Alarms = new List<AlarmDHT>();
            try
            {
                // Each parameter is cast to SqlParameter, so any other provider's type throws
                // InvalidCastException, which the catch rethrows; no arguments gives an empty
                // array.
                using (SqlDataReader reader = DBHelper.SQLHelper.ExecuteReader(sql, Array.ConvertAll(parms, p => (SqlParameter)p)))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Same mapping as GetAlarm; a column change must be made in both.
                            AlarmDHT alarmInfo = new AlarmDHT();
                            alarmInfo.AlarmTime = reader["_alarmtime"].ToString();
                            alarmInfo.AlarmValue = Convert.ToSingle(reader["_value"]);
                            alarmInfo.Bound = reader["_bound"].ToString();
                            alarmInfo.Number = reader["_number"].ToString();
                            alarmInfo.Type = reader["_type"].ToString();
                            alarmInfo.SMS = (reader["_sendsms"].ToString());
                            alarmInfo.Param.Address = Convert.ToUInt16(reader["_address"]);
                            alarmInfo.FullPath = reader["_map"].ToString();
                            alarmInfo.Name = reader["_name"].ToString();
                            alarmInfo.ID = reader["id"].ToString();
                            Alarms.Add(alarmInfo);
                        }
                    }
                    return Alarms;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }
    }
}
