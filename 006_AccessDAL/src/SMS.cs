/*
 * Manages SMS records in tab_sms: it can delete one record or all of them, list records by a
 * condition, add one and fetch one by id. Rows map to SmsInfo, with the ask and send times parsed
 * from text. Like Ring, its constructor sets the static DbHelperOleDb.connectionString, so it
 * shares that setting with every other DbHelperOleDb user. Exceptions are caught and rethrown as
 * plain Exception objects holding only the message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IDAL;
using System.Data.OleDb;
using Module;
using DBHelper;
namespace AccessDAL
{
    public class SMS:IDAL.ISMS
    {
        #region ISMS 成员

        public void Dispose()
        {
        }

        

        #endregion

        public SMS(string conn) { DbHelperOleDb.connectionString = conn; }

        #region ISMS 成员

        public void Delete(string id)
        {
            try
            {
                // int.Parse makes the id numeric before it enters the SQL text; a non-numeric id
                // throws FormatException, which is rethrown as a plain Exception.
                string sql = @"delete * from tab_sms where [id]=" + int.Parse(id);
                DbHelperOleDb.ExecuteSql(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Removes every row of tab_sms, with no condition.
        /// </summary>
        public void Delete()
        {
            try
            {
                string sql = @"delete * from tab_sms";
                DbHelperOleDb.ExecuteSql(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        public IList<SmsInfo> GetMoudles(string where)
        {
            string sql;
            if (string.IsNullOrEmpty(where))
            {
                sql = @"select * from tab_sms";
            }
            else
            {
                // The where text is appended exactly as given; a null or empty value lists every
                // row.
                sql = @"select * from tab_sms where " + where;
            }
            try
            {
                IList<SmsInfo> items = new List<SmsInfo>();
                using (OleDbDataReader reader = DbHelperOleDb.ExecuteReader(sql))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            SmsInfo item = new SmsInfo();
                            item.ID = reader["id"].ToString();
                            item.DHT = reader["dhtid"].ToString();
                            item.Contex = reader["contex"].ToString();
                            // Both times are read as text and parsed with DateTime.Parse in the
                            // current culture. Empty or unparseable text throws FormatException,
                            // so one bad row makes the whole list call fail.
                            item.AskDate = DateTime.Parse(reader["asktime"].ToString());
                            item.Flag = reader["_flag"].ToString();
                            item.SendDate = DateTime.Parse(reader["sendtime"].ToString());
                            item.SendPhone = reader["sendphone"].ToString();
                            items.Add(item);
                        }
                        return items;
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public bool AddItem(SmsInfo item)
        {
            // Ask and send times are passed as DateTime values into VarChar parameters, so they
            // are stored as text converted from the DateTime.
            string sql = @"insert into tab_sms (dhtid,contex,asktime,_flag,sendtime,sendphone) values(@dhtid,@contex,@asktime,@_flag,@sendtime,@sendphone)";
            // OleDb binds by position, so this array follows the placeholder order of the values
            // clause.
            OleDbParameter[] parameters = {
                    new OleDbParameter("@dhtid",OleDbType.VarChar,5),
                    new OleDbParameter("@contex",OleDbType.VarChar,255),
                    new OleDbParameter("@asktime",OleDbType.VarChar,50),
                    new OleDbParameter("@_flag",OleDbType.VarChar,50),
                    new OleDbParameter("@sendtime",OleDbType.VarChar,50),
                    new OleDbParameter("@sendphone",OleDbType.VarChar,50)
                };
            parameters[0].Value = item.DHT;
            parameters[1].Value = item.Contex;
            parameters[2].Value = item.AskDate;
            parameters[3].Value = item.Flag;
            parameters[4].Value = item.SendDate;
            parameters[5].Value = item.SendPhone;
            try
            {
                int result =  DbHelperOleDb.ExecuteSql(sql, parameters);
                // True means at least one row was inserted.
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

        public bool UpdateMoudle(SmsInfo item)
        {
            return true;
        }

        public SmsInfo GetModule(string id)
        {
            try
            {
                string sql = @"select * from tab_sms where id="+int.Parse(id);
                using (OleDbDataReader reader = DbHelperOleDb.ExecuteReader(sql))
                {
                    if (reader != null)
                    {
                        // Returns from inside the loop on the first row, so at most one record
                        // comes back; no matching row gives null.
                        while (reader.Read())
                        {
                            SmsInfo item = new SmsInfo();
                            item.ID = reader["id"].ToString();
                            item.DHT = reader["dhtid"].ToString();
                            item.Contex = reader["contex"].ToString();
                            item.AskDate = DateTime.Parse(reader["asktime"].ToString());
                            item.Flag = reader["_flag"].ToString();
                            item.SendDate = DateTime.Parse(reader["sendtime"].ToString());
                            item.SendPhone = reader["sendphone"].ToString();
                            return item;
                        }
                    }
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        #endregion
    }

}
