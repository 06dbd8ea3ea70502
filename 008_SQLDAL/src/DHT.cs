/*
 * Data access for tab_dht, the table of measuring units (devices). Each unit has a bus address,
 * humidity and temperature alarm limits, a memo, notification settings and a full path. Like the
 * other classes here, the constructor passes the connection string to the static SQLHelper and
 * every method runs on SQLHelper.Connect. Reads build Module.DHT objects column by column from a
 * SqlDataReader and close it before returning. Writes bind Module.DHT properties to SqlParameters
 * and report success as at least one affected row. GetDHT and GetDHT_Table share one query limited
 * to addresses up to 255, while GetModules and GetModule fill every column, including the alarm
 * frequency default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Module;
using DBHelper;
using IDAL;

namespace SQLDAL
{
    public class DHT:IDHT
    {
        public DHT(string conn)
        {
            SQLHelper.ConnectDB(conn);
        }

        #region IDHT 成员

        /// <summary>
        /// Collects the address of every row. An empty table gives an empty list. Null comes back
        /// both when there is no reader and when any read or conversion fails, so callers cannot
        /// tell the two apart.
        /// </summary>
        public IList<short> CheckAddress()
        {
            try
            {
                string strSql = "select address from tab_dht";
                SqlDataReader reader= SQLHelper.ExecuteReader(SQLHelper.Connect,strSql);
                if (reader != null)
                {
                    IList<short> list = new List<short>();
                    while (reader.Read())
                    {
                        // Convert.ToInt16 throws on a NULL address or one outside -32768..32767,
                        // which ends in the catch and a null result.
                        list.Add(Convert.ToInt16(reader["address"]));
                    }
                    reader.Close();
                    return list;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        #endregion       
#region IDHT 成员


/// <summary>
/// Runs the same query as GetDHT but returns a DataTable with all columns instead of mapped
/// objects.
/// </summary>
public DataTable GetDHT_Table()
{
    // At most 255 rows, only units whose address is 255 or below, ordered by id.
    string strSql = "select top 255 *  from tab_DHt where address<=255 ORDER BY  id";
    return SQLHelper.ExecuteTable(SQLHelper.Connect, strSql, "");
}

/// <summary>
/// Maps only address, id, memo and the four alarm limits. Phone, notification flag, line, read
/// flag, full path and alarm frequency keep their defaults. Returns null when no reader comes back.
/// There is no try block, so a NULL in a mapped numeric column throws out of the method.
/// </summary>
public IList<Module.DHT> GetDHT()
{
    IList<Module.DHT> list = new List<Module.DHT>();
    string strSql = "select top 255 *  from tab_DHt where address<=255 ORDER BY  id";
    SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql);

    if (dtreader != null)
    {
            while (dtreader.Read())
            {
                Module.DHT dht = new Module.DHT();
                dht.Address = Convert.ToInt16(dtreader["address"]);
                dht.ID = dtreader["id"].ToString();

                dht.hAlarmMax = Convert.ToInt16(dtreader["halarmmax"]);
                dht.hAlarmMin = Convert.ToInt16(dtreader["halarmmin"]);
                dht.Memo = dtreader["memo"].ToString();
                dht.tAlarmMax = Convert.ToInt16(dtreader["talarmmax"]);
                dht.tAlarmMin = Convert.ToInt16(dtreader["talarmmin"]);
                list.Add(dht);
            }
            dtreader.Close();
            return list;
    }
    else
    {
        return null;
    }
}

#endregion
#region IDALHandling 成员

            /// <summary>
            /// Removes the unit with the given id. The affected-row count is discarded, so an id
            /// that matches nothing gives no signal.
            /// </summary>
            public void Delete(string id)
            {
                string strSql = "delete from tab_DHt where id=@id";
                SqlParameter[] parm = {
                                          new SqlParameter("@id",SqlDbType.Int)
                                      };
                // The string is converted to an integer for the Int parameter when the command
                // runs, so the id must be numeric text.
                parm[0].Value = id;
                SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strSql, parm);
            }


            /// <summary>
            /// 添加一个测量单元（设备）
            /// </summary>
            public bool AddDHL(Module.DHT item)
            {
                // Inserts a new unit with address, alarm limits, memo and full path, leaving every
                // other column to the table defaults. Any exception, including the one from a null
                // item, is caught and reported as false, the same result as an insert that affects
                // no rows.
                try
                {
                    string strSql = @"insert into tab_DHt ([address],halarmmax,halarmmin,talarmmax,talarmmin,[memo],[fullpath]) 
values(@address,@halarmmax,@halarmmin,@talarmmax,@talarmmin,@memo,@fullpath)";

                    SqlParameter[] parm = {
                                             new SqlParameter("@address",SqlDbType.SmallInt),
                                             new SqlParameter("@halarmmax",SqlDbType.SmallInt),
                                             new SqlParameter("@halarmmin",SqlDbType.SmallInt),
                                             new SqlParameter("@talarmmax",SqlDbType.SmallInt),
                                             new SqlParameter("@talarmmin",SqlDbType.SmallInt),
                                             new SqlParameter("@memo",SqlDbType.VarChar,50),
                                              new SqlParameter("@fullpath", SqlDbType.VarChar, 255)                                         
                                         };
                    // A null Memo or FullPath leaves the parameter Value null, which ADO.NET
                    // treats as a parameter that was not supplied. The insert then fails and the
                    // method returns false.
                    parm[0].Value = item.Address;
                    parm[1].Value = item.hAlarmMax;
                    parm[2].Value = item.hAlarmMin;
                    parm[3].Value = item.tAlarmMax;
                    parm[4].Value = item.tAlarmMin;
                    parm[5].Value = item.Memo;
                    parm[6].Value = item.FullPath;

                    int rows = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strSql, parm);

                    if (rows >= 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }

         /// <summary>
         /// 得到DHT列表
         /// </summary>
            public IList<Module.DHT> GetModules(string where)
            {
                // The where argument is SQL text inserted as it stands between "where" and the
                // ordering. Null or empty selects every unit, and the result is always ordered by
                // id.
                string strSql = "";
                if (string.IsNullOrEmpty(where))
                {
                    strSql = "select * from tab_dht ORDER BY  id";
                }
                else
                {
                    strSql = "select * from tab_dht where " + where + " ORDER BY  id";
                }

                // Returns null when no reader comes back and an empty list when nothing matches. A
                // conversion failure on any row throws out of the method, since there is no try
                // block.
                SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql);
                IList<Module.DHT> list = new List<Module.DHT>();
                if (dtreader != null)
                {
                    while (dtreader.Read())
                    {
                        Module.DHT dht = new Module.DHT();
                        dht.Address = Convert.ToInt16(dtreader["address"]);
                        dht.ID = dtreader["id"].ToString();

                        dht.hAlarmMax = Convert.ToInt16(dtreader["halarmmax"]);
                        dht.hAlarmMin = Convert.ToInt16(dtreader["halarmmin"]);
                        dht.Memo = dtreader["memo"].ToString();
                        dht.tAlarmMax = Convert.ToInt16(dtreader["talarmmax"]);
                        dht.tAlarmMin = Convert.ToInt16(dtreader["talarmmin"]);
                        dht.PhoneCode = dtreader["telnumber"].ToString();
                        // sendmsg and _use are parsed from their text form, so bool.Parse gets the
                        // reader's "True" or "False". A NULL becomes empty text and throws.
                        dht.SendAlarm = bool.Parse(dtreader["sendmsg"].ToString());
                        dht.Line = dtreader["sline"].ToString();
                        dht.Read = bool.Parse(dtreader["_use"].ToString());
                        dht.FullPath = dtreader["fullpath"].ToString();
                        // A NULL alarmf reads as empty text and defaults to 30. For example, a
                        // stored 60 gives AlarmFreq 60 and a NULL gives 30. Non-numeric text makes
                        // int.Parse throw.
                        if (dtreader["alarmf"].ToString().Length == 0)
                        {
                            dht.AlarmFreq = 30;
                        }
                        else
                        {
                            dht.AlarmFreq = int.Parse(dtreader["alarmf"].ToString());
                        }
                        list.Add(dht);
                    }
                    dtreader.Close();
                    return list;
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// Looks up one unit by id and fills the same fields as GetModules. Returns null for a
            /// null or empty id, a missing reader or no matching row. The reader is closed on both
            /// the found and the not-found paths.
            /// </summary>
            public Module.DHT GetModule(string id)
            {
                if (string.IsNullOrEmpty(id))
                    return null;

                string strSql = @"select * from tab_dht where id=@id";
                SqlParameter[] parm ={
                                         new SqlParameter("@id",SqlDbType.Int)
                                     };
                parm[0].Value = id;


                SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql, parm);
                if (dtreader != null)
                {
                    if (dtreader.Read())
                    {
                        Module.DHT dht = new Module.DHT();
                        dht.Address = Convert.ToInt16(dtreader["address"]);
                        dht.ID = dtreader["id"].ToString();

                        dht.hAlarmMax = Convert.ToInt16(dtreader["halarmmax"]);
                        dht.hAlarmMin = Convert.ToInt16(dtreader["halarmmin"]);
                        dht.Memo = dtreader["memo"].ToString();
                        dht.tAlarmMax = Convert.ToInt16(dtreader["talarmmax"]);
                        dht.tAlarmMin = Convert.ToInt16(dtreader["talarmmin"]);
                        dht.PhoneCode = dtreader["telnumber"].ToString();
                        dht.SendAlarm = bool.Parse(dtreader["sendmsg"].ToString());
                        dht.Read = bool.Parse(dtreader["_use"].ToString());
                        dht.Line = dtreader["sline"].ToString();
                        dht.FullPath = dtreader["fullpath"].ToString();
                       
                        if (dtreader["alarmf"].ToString().Length == 0)
                        {
                            dht.AlarmFreq = 30;
                        }
                        else
                        {
                            dht.AlarmFreq = int.Parse(dtreader["alarmf"].ToString());
                        }

                        dtreader.Close();
                        return dht;
                    }
                    dtreader.Close();

                }
                return null;

            }


            /// <summary>
            /// Writes every editable column, address included, of the unit whose id is item.ID.
            /// Returns true when at least one row changed and false for an unknown id. Any
            /// exception, such as a null item or a non-numeric id, is caught and also gives false.
            /// </summary>
            public bool EditDHL(Module.DHT item)
            {
                try
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append("update tab_dht set ");
                    sbSql.Append("[address]=@address,halarmmax=@halarmmax,halarmmin=@halarmmin, ");
                    sbSql.Append("talarmmax=@talarmmax,talarmmin=@talarmmin,[memo]=@memo, ");
                    sbSql.Append("sline=@sline,sendmsg=@sendmsg,telnumber=@telnumber,[_use]=@use, [fullpath]=@fullpath, alarmf=@alarmf");
                    sbSql.Append(" where [id]=@id");

                    SqlParameter[] parm = {
                                              new SqlParameter("@address",SqlDbType.SmallInt),
                                              new SqlParameter("@halarmmax",SqlDbType.Real),
                                              new SqlParameter("@halarmmin",SqlDbType.Real),
                                              new SqlParameter("@talarmmax",SqlDbType.Real),
                                              new SqlParameter("@talarmmin",SqlDbType.Real),
                                              new SqlParameter("@memo",SqlDbType.VarChar),
                                              new SqlParameter("@sline",SqlDbType.VarChar),
                                              new SqlParameter("@sendmsg",SqlDbType.Bit),
                                              new SqlParameter("@telnumber",SqlDbType.VarChar),
                                              new SqlParameter("@use",SqlDbType.Bit),
                                              new SqlParameter("@fullpath",SqlDbType.VarChar),
                                              new SqlParameter("@alarmf",SqlDbType.Int),
                                              new SqlParameter("@id",SqlDbType.Int)
                                          };
                    parm[0].Value = item.Address;
                    parm[1].Value = item.hAlarmMax;
                    parm[2].Value = item.hAlarmMin;
                    parm[3].Value = item.tAlarmMax;
                    parm[4].Value = item.tAlarmMin;
                    // Null strings become empty strings so every parameter carries a value. A null
                    // Value would count as an unsupplied parameter and make the update fail.
                    parm[5].Value = item.Memo ?? "";
                    parm[6].Value = item.Line ?? "";
                    parm[7].Value = item.SendAlarm;
                    parm[8].Value = item.PhoneCode ?? "";
                    parm[9].Value = item.Read;
                    parm[10].Value = item.FullPath ?? "";
                    parm[11].Value = item.AlarmFreq;
                    parm[12].Value = item.ID;

                    int rows = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, sbSql.ToString(), parm);
                    if (rows >= 1)
                        return true;
                    else
                        return false;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// The statement has no where clause, so the same alarm limits, memo, line,
            /// notification settings, read flag, full path and alarm frequency go to every row of
            /// tab_dht. Each row keeps its own address and id. Returns true when any row changed,
            /// and false when none did or on any exception.
            /// </summary>
            public bool EditDHL(Module.DHT item,bool some)
            {
                try
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append("update tab_dht set ");
                    sbSql.Append("halarmmax=@halarmmax,halarmmin=@halarmmin, ");
                    sbSql.Append("talarmmax=@talarmmax,talarmmin=@talarmmin,[memo]=@memo, ");
                    sbSql.Append("sline=@sline,sendmsg=@sendmsg,telnumber=@telnumber,[_use]=@use, [fullpath]=@fullpath, alarmf=@alarmf");

                    SqlParameter[] parm = {
                                              new SqlParameter("@halarmmax",SqlDbType.Real),
                                              new SqlParameter("@halarmmin",SqlDbType.Real),
                                              new SqlParameter("@talarmmax",SqlDbType.Real),
                                              new SqlParameter("@talarmmin",SqlDbType.Real),
                                              new SqlParameter("@memo",SqlDbType.VarChar),
                                              new SqlParameter("@sline",SqlDbType.VarChar),
                                              new SqlParameter("@sendmsg",SqlDbType.Bit),
                                              new SqlParameter("@telnumber",SqlDbType.VarChar),
                                              new SqlParameter("@use",SqlDbType.Bit),
                                              new SqlParameter("@fullpath",SqlDbType.VarChar),
                                              new SqlParameter("@alarmf",SqlDbType.Int)
                                          };
                    // Indexes here are one lower than in the other overload because @address is
                    // absent. They must stay in step with the array above.
                    parm[0].Value = item.hAlarmMax;
                    parm[1].Value = item.hAlarmMin;
                    parm[2].Value = item.tAlarmMax;
                    parm[3].Value = item.tAlarmMin;
                    parm[4].Value = item.Memo ?? "";
                    parm[5].Value = item.Line ?? "";
                    parm[6].Value = item.SendAlarm;
                    parm[7].Value = item.PhoneCode ?? "";
                    parm[8].Value = item.Read;
                    parm[9].Value = item.FullPath ?? "";
                    parm[10].Value = item.AlarmFreq;

                    int rows = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, sbSql.ToString(), parm);
                    if (rows >= 1)
                        return true;
                    else
                        return false;
                }
                catch
                {
                    return false;
                }
            }
            #endregion
    }
}
