/*
 * Reads and writes the single collection-settings record in tab_collection. The record holds a
 * date, start and end hour and minute, a fixed flag, a high-frequency value, a one-day value and
 * an alarm sound path. The constructor hands the connection string to the static SQLHelper. Both
 * methods then run on the static SQLHelper.Connect, so every class set up the same way shares that
 * connection. EditCollection maps a CollectionInfo onto parameters and writes it, and GetSetting
 * reads the first row back into a new CollectionInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Module;
using DBHelper;

namespace SQLDAL
{
    public class Collection:IDAL.ICollection
    {
        public Collection(string conn)
        {
            SQLHelper.ConnectDB(conn);
        }
        #region ICollection 成员

        /// <summary>
        /// Returns false for a null item without touching the database. The statement has no where
        /// clause, so the values go to every row of tab_collection, which fits GetSetting reading
        /// only one.
        /// </summary>
        public bool EditCollection(Module.CollectionInfo item)
        {
            if (item == null)
                return false;
            string strSql = "update tab_collection set collectiondate=@collectiondate ,"+
                " ehour=@ehour,eminute=@eminute,[fixed]=@fixed,highfrequency=@highfrequency,"+
                "oneday=@oneday,shour=@shour,sminute=@sminute,alarmsoundpath=@alarmsoundpath ";

            SqlParameter[] parm = 
                                {
                                    new SqlParameter("@collectiondate",SqlDbType.DateTime),
                                    new SqlParameter("@ehour",SqlDbType.Int),
                                    new SqlParameter("eminute",SqlDbType.Int),
                                    new SqlParameter("@fixed",SqlDbType.Bit),
                                    new SqlParameter("@highfrequency",SqlDbType.Int),
                                    new SqlParameter("@oneday",SqlDbType.VarChar,10),
                                    new SqlParameter("@shour",SqlDbType.Int),
                                    new SqlParameter("@sminute",SqlDbType.Int),
                                    new SqlParameter("@alarmsoundpath",SqlDbType.VarChar,100)
                                };
            // Values are assigned by array position, so each index must match the order in which
            // the parameters are declared above.
            parm[0].Value = item.CollectionDate;
            parm[1].Value = item.eHour;
            parm[2].Value = item.eMinute;
            parm[3].Value = item.Fixed;
            parm[4].Value = item.HighFrequency;
            parm[5].Value = item.OneDay;
            parm[6].Value = item.sHour;
            parm[7].Value = item.sMinute;
            parm[8].Value = item.SoundPath;

            // True when at least one row changed; an empty tab_collection gives 0 rows and so
            // false.
            int rows = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strSql, parm);
            if (rows >= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Never returns null. With no reader, no row or a failed read, callers get a new
        /// CollectionInfo with default field values. Only the first row is read and any further
        /// rows are ignored.
        /// </summary>
        public Module.CollectionInfo GetSetting()
        {
            string strSql = "select * from tab_collection";
            SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql);
            try
            {
                if (dtreader != null)
                {
                        CollectionInfo info = new CollectionInfo();
                        if (dtreader.Read())
                        {
                            // Convert.ToDateTime, ToInt16 and ToBoolean throw on a NULL column,
                            // and ToInt16 also throws for values outside -32768..32767. Either
                            // case lands in the catch below and yields an empty settings object.
                            info.CollectionDate = Convert.ToDateTime(dtreader["collectiondate"]);
                            info.eHour = Convert.ToInt16(dtreader["ehour"]);
                            info.eMinute = Convert.ToInt16(dtreader["eminute"]);
                            info.Fixed = Convert.ToBoolean(dtreader["fixed"]);
                            info.HighFrequency = Convert.ToInt16(dtreader["highfrequency"]);
                            info.OneDay = dtreader["oneday"].ToString();
                            info.sHour = Convert.ToInt16(dtreader["shour"]);
                            info.sMinute = Convert.ToInt16(dtreader["sminute"]);
                            info.SoundPath = dtreader["alarmsoundpath"].ToString();
                        }
                        dtreader.Close();

                        return info;
                }
                else
                {
                    return new CollectionInfo();
                }
            }
            catch
            {
                // Only reading the row throws, so the reader is there to close.
                dtreader.Close();
                return new CollectionInfo();
            }
        }

        #endregion
    }
}
