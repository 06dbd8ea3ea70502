/*
 * Reads, adds and deletes rows of tab_ring, mapping each row's ask time, ask text and ring number
 * to RingInfo. It works through DbHelperOleDb, whose static connectionString the constructor
 * overwrites. As a result, the most recently built Ring or SMS sets the connection for every
 * DbHelperOleDb call. Each method catches any exception and throws a new Exception carrying only
 * the original message.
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
    public class Ring:IDAL.IRing
    {
        #region IRing 成员

        public void Dispose()
        {
        }

        #endregion
        public Ring(string conn) { DbHelperOleDb.connectionString = conn; }
        #region IRing 成员

        public void Delete(string id)
        {
            try
            {
                // int.Parse makes the id numeric before it enters the SQL text; a non-numeric id
                // throws FormatException, which the catch rethrows as a plain Exception.
                string sql = @"delete * from tab_ring where [id]=" + int.Parse(id);
                DbHelperOleDb.ExecuteSql(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public IList<RingInfo> GetMoudles(string where)
        {
            string sql;
            if (string.IsNullOrEmpty(where))
            {
                sql = @"select * from tab_ring";
            }
            else
            {
                // The where text is appended exactly as given; a null or empty value selects every
                // row.
                sql = @"select * from tab_ring where " + where;
            }
            IList<RingInfo> items = new List<RingInfo>();
            try
            {
                using (OleDbDataReader reader = DbHelperOleDb.ExecuteReader(sql))
                {
                    if (reader != null)
                    {
                         while(reader.Read())
                        {
                            RingInfo item = new RingInfo();
                            // Only the ask text, number and time are copied; the row id is not
                            // read into RingInfo.
                            item.AskContex = reader["askcontex"].ToString();
                            item.Number = reader["ringnumber"].ToString();
                            item.RingTime = reader["asktime"].ToString();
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

        public bool AddItem(RingInfo item)
        {
            // Parameters bind by position in the order asktime, askcontex, ringnumber, matching
            // the values clause.
            string sql = @"insert into tab_ring (asktime,askcontex,ringnumber) values(@asktime,@askcontex,@ringnumber)";
            OleDbParameter[] parameters = {
                    new OleDbParameter("@asktime",OleDbType.VarChar,50),
                    new OleDbParameter("@askcontex",OleDbType.VarChar,50),
                    new OleDbParameter("@ringnumber",OleDbType.VarChar,50)
                };
            parameters[0].Value = item.RingTime;
            parameters[1].Value = item.AskContex;
            parameters[2].Value = item.Number;
            try
            {
                int result = DbHelperOleDb.ExecuteSql(sql,parameters);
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

        public RingInfo GetModule(string id)
        {
            try
            {
                string sql=@"select * from tab_ring where id="+int.Parse(id);
                using (OleDbDataReader reader = DbHelperOleDb.ExecuteReader(sql))
                {
                    if (reader != null)
                    {
                        // The loop returns on its first row, so at most one record is read; no
                        // match falls through to null.
                        while (reader.Read())
                        {
                            RingInfo item = new RingInfo();
                            item.AskContex = reader["askcontex"].ToString();
                            item.Number = reader["ringnumber"].ToString();
                            item.RingTime = reader["asktime"].ToString();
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
