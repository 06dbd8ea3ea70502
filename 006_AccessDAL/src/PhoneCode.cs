/*
 * Manages phone-number records in the t_gsm table through the same static DbHelperOleDb helper as
 * Alarm, so constructing either class resets the connection string for both. Numbers are grouped
 * by the _type column: AddItem writes it, GetItem filters on it, and the two Delete overloads
 * remove rows either all at once or by id. Caught errors are rethrown as new Exceptions that carry
 * only the message.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Module;
using IDAL;
using DBHelper;
namespace AccessDAL
{
    public class PhoneCode:IPhoneCode
    {
        public PhoneCode(string conn) { DbHelperOleDb.connectionString = conn; }
        #region IPhoneCode 成员

        /// <summary>
        /// Clears the whole table. An already empty table gives false.
        /// </summary>
        public bool Delete()
        {
            string sql = "delete from t_gsm ";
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

        public bool AddItem(PhoneCodeInfo item)
        {
            // The placeholders bind by position, so the order number, memo, type must match the
            // parameters array.
            string sql = @"insert into t_gsm (_tel,_memo,_type) values(@_tel,@_memo,@_type)";
            OleDbParameter[] parameters = {
                    new OleDbParameter("@_tel",OleDbType.VarChar,255),
                    new OleDbParameter("@_memo",OleDbType.VarChar,255),
                    new OleDbParameter("@_type",OleDbType.VarChar,10)
                                          };
            parameters[0].Value = item.Number;
            parameters[1].Value = item.Memo;
            parameters[2].Value = item.Type;
            try
            {
                int result = DbHelperOleDb.ExecuteSql(sql, parameters);
                if (result < 1)
                    return false;
                else
                    return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            
        }

        public IList<PhoneCodeInfo> GetItem(string type)
        {
            // A null type is treated as an empty string, and single quotes are doubled so the
            // value stays inside the literal.
            string sql = @"select * from t_gsm where [_type]='"+(type ?? "").Replace("'", "''")+"'";
            IList<PhoneCodeInfo> items = new List<PhoneCodeInfo>();
            try
            {
                using(OleDbDataReader item_reader=DbHelperOleDb.ExecuteReader(sql))
                {
                    if (item_reader != null)
                    {
                        
                        while (item_reader.Read())
                        {
                            PhoneCodeInfo item = new PhoneCodeInfo();
                            // _type is not copied into the items, since every returned item has
                            // the requested type because of the filter. int.Parse throws on a
                            // non-numeric _id, and the catch rewraps that error.
                            item.ID = int.Parse(item_reader["_id"].ToString());
                            item.Number = item_reader["_tel"].ToString();
                            item.Memo = item_reader["_memo"].ToString();
                            items.Add(item);
                        }
                        return items;
                    }
                    
                }
                // This is reached only when the reader is null, so callers must handle null as
                // well as an empty list.
                return null;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void Delete(string id)
        {
            try
            {
                // int.Parse turns id into a number before it is concatenated. A non-numeric id
                // therefore throws FormatException, which is rewrapped below, and the statement is
                // not run.
                string sql = "delete * from t_gsm where [_id]=" + int.Parse(id);
                DbHelperOleDb.ExecuteSql(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
        }

        #endregion
    }
}
