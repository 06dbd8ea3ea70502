/*
 * Reads and writes rows of the Access table tab_dht and maps them to and from Module.DHT objects.
 * Each row describes a probe: its address, humidity and temperature alarm limits, and its alarm
 * contact settings. Every method runs its SQL through the static ACCESS helper on ACCESS.Connect,
 * which the constructor prepares, so an instance must be built before any call. Writers bind OleDb
 * parameters by position, so each parameter array must keep the order of the placeholders in its
 * SQL text. Some methods turn every failure into null or false; others let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Data;
using DBHelper;
using Module;

namespace AccessDAL
{
  
    /// <summary>
    /// DHT11表对象接口实现
    /// </summary>
    public class DHT : IDAL.IDHT
    {
        /// <summary>
        /// ACCESS is used through its type name, so the connection set up here is static and shared
        /// by all instances, not held by this object.
        /// </summary>
        public DHT(string conn)
        {
            ACCESS.ConnectDB(conn);
        }
        /// <summary>
        /// 检查序列内已经占用的位置
        /// </summary>
        /// <returns></returns>
        public IList<short> CheckAddress()
        {
            // Returns the address of every probe so callers can see which addresses are taken. Any
            // exception is swallowed and reported as null, the same value returned for a null
            // reader.
            try
            {
                string sql = "select address from tab_dht";
                using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql))
                {
                    if (dr != null)
                    {
                        IList<short> list = new List<short>();
                        while (dr.Read())
                        {
                            // Convert.ToInt16 throws on a null column or on a value outside the
                            // short range (above 32767); the catch below turns either case into
                            // null.
                            list.Add(Convert.ToInt16(dr["address"]));
                        }
                        return list;
                    }
                    else
                        return null;
                }
            }
            catch
            {
                return null;
            }
          
        }
        /// <summary>
        /// 得到探头列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDHT_Table()
        {
            // Returns at most 255 rows with address at most 255, in id order. GetDHT uses the same
            // filter, so both list the same probes.
            string sql = "select top 255 *  from tab_DHt where address<=255 ORDER BY  id";
            return ACCESS.ExecuteTable(ACCESS.Connect,sql,"");
        }
        /// <summary>
        /// Builds a short display list that fills only address, id, alarm limits, memo and name;
        /// use GetModule or GetModules for the contact and alarm-switch fields. There is no catch
        /// here, so a conversion error reaches the caller.
        /// </summary>
        public IList<Module.DHT> GetDHT()
        {
            IList<Module.DHT> list = new List<Module.DHT>();
            string sql = "select top 255 *  from tab_DHt where address<=255 ORDER BY  id";
            using (OleDbDataReader dr  =ACCESS.ExecuteReader(ACCESS.Connect,sql))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        Module.DHT dh = new Module.DHT();
                        dh.Address = Convert.ToInt16(dr["address"]);
                        // The id is kept as text, and callers pass it back in that form to Delete,
                        // GetModule and EditDHL.
                        dh.ID = dr["id"].ToString();
                        dh.hAlarmMax = Convert.ToInt16(dr["halarmmax"]);
                        dh.hAlarmMin = Convert.ToInt16(dr["halarmmin"]);
                        dh.Memo = dr["memo"].ToString();
                        dh.tAlarmMax = Convert.ToInt16(dr["talarmmax"]);
                        dh.tAlarmMin = Convert.ToInt16(dr["talarmmin"]);
                        dh.Name = dr["_name"].ToString();
                        list.Add(dh);
                  
                    }

                    return list;
                }
                else
                    return null;
            }
           
        }

        /// <summary>
        /// 删除探头
        /// </summary>
        public void Delete(string id)
        {
            // The string id is bound to an Integer parameter and converted when the command runs.
            // The affected-row count is ignored, so deleting an id that does not exist passes
            // silently.
            string sql = "delete * from tab_DHt where id=@id";
            OleDbParameter[] parms ={   
                    new OleDbParameter("@id",OleDbType.Integer)
            };
            parms[0].Value = id;
            ACCESS.ExecuteNonQuery(ACCESS.Connect ,sql, parms);
        }

        /// <summary>
        /// 添加DHT到数据库
        /// </summary>
        public bool AddDHL(Module.DHT item)
        {
            try
            {
                string sql = "insert into tab_DHt ([address],halarmmax,halarmmin,talarmmax,talarmmin,[memo],[fullpath],_name) values(@address,@halarmmax,@halarmmin,@talarmmax,@talarmmin,@memo,@fullpath,@_name)";
                // OleDb binds these by position, not by name, so this array must list the
                // parameters in the same order as the placeholders in the values clause. The id
                // column is left out of the insert.
                OleDbParameter[] parms ={   
                new OleDbParameter("@address",OleDbType.SmallInt),
                new OleDbParameter("@halarmmax",OleDbType.SmallInt),
                new OleDbParameter("@halarmmin",OleDbType.SmallInt),
                new OleDbParameter("@talarmmax",OleDbType.SmallInt),
                new OleDbParameter("@talarmmin",OleDbType.SmallInt),
                new OleDbParameter("@memo",OleDbType.VarChar,50),
                new OleDbParameter("@fullpath",OleDbType.VarChar,255),
                new OleDbParameter("@_name",OleDbType.VarChar,255),
            };
                parms[0].Value = item.Address;
                parms[1].Value = item.hAlarmMax;
                parms[2].Value = item.hAlarmMin;
                parms[3].Value = item.tAlarmMax;
                parms[4].Value = item.tAlarmMin;
                parms[5].Value = item.Memo;
                parms[6].Value = item.FullPath;
                parms[7].Value = item.Name;
                // Returns true when at least one row was inserted; any exception is caught and
                // reported as false.
                int result = ACCESS.ExecuteNonQuery(ACCESS.Connect, sql, parms);
                if (result >= 1)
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
        /// Returns full probe records, with every column mapped, in id order. The where text is
        /// placed after the where keyword exactly as given; a null or empty value returns every
        /// row.
        /// </summary>
        public IList<Module.DHT> GetModules(string where)
        {
            string sql;
            if (string.IsNullOrEmpty(where))
            {
                sql = "select * from tab_dht ORDER BY  id";
            }
            else
            {
                sql = "select * from tab_dht where " + where+" ORDER BY  id";
            }
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql))
            {
                IList<Module.DHT> list = new List<Module.DHT>();
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        Module.DHT dh = new Module.DHT();
                        dh.Address = Convert.ToInt16(dr["address"]);
                        dh.ID = dr["id"].ToString();
                        dh.hAlarmMax = Convert.ToInt16(dr["halarmmax"]);
                        dh.hAlarmMin = Convert.ToInt16(dr["halarmmin"]);
                        dh.Memo = dr["memo"].ToString();
                        dh.tAlarmMax = Convert.ToInt16(dr["talarmmax"]);
                        dh.tAlarmMin = Convert.ToInt16(dr["talarmmin"]);
                        dh.PhoneCode = dr["telnumber"].ToString();
                        // bool.Parse needs the text True or False in any letter case. A null
                        // column becomes empty text and throws FormatException, which is not
                        // caught here.
                        dh.SendAlarm = bool.Parse(dr["sendmsg"].ToString());
                        dh.Line = dr["sline"].ToString();
                        dh.Read = bool.Parse(dr["_use"].ToString());
                        dh.FullPath = dr["fullpath"].ToString();
                        dh.RingAlarm = bool.Parse(dr["ringalarm"].ToString());
                        dh.EmailAlarm = bool.Parse(dr["sendmail"].ToString());
                        dh.EmailAddress = dr["mailaddress"].ToString();
                        dh.Name = dr["_name"].ToString();
                        // DBNull.ToString() is empty, so a missing alarm frequency falls back to
                        // 30. Any other text must be a whole number, otherwise int.Parse throws;
                        // for example, "45" gives 45.
                        if (dr["alarmf"].ToString().Length == 0)
                        {
                            dh.AlarmFreq = 30;
                        }
                        else
                        {
                            dh.AlarmFreq = int.Parse(dr["alarmf"].ToString());
                        }
                        list.Add(dh);
                    }
                    return list;
                }
                else
                    return null;
            }

        }
        /// <summary>
        /// 得到对象
        /// </summary>
        /// <param name="id">序号</param>
        /// <returns></returns>
        public Module.DHT GetModule(string  id)
        {
            // A null or empty id returns null without touching the database.
            if (string.IsNullOrEmpty(id))
                return null;
            string sql = "select * from tab_dht where id=@id";
            OleDbParameter[] parms ={   
                    new OleDbParameter("@id",OleDbType.Integer)
            };
            parms[0].Value = id;
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql, parms))
            {
                if (dr != null)
                {
                    // Only the first matching row is read. If no row matches, the method falls
                    // through to the null return below.
                    if (dr.Read())
                    {
                        Module.DHT dh = new Module.DHT();
                        dh.Address = Convert.ToInt16(dr["address"]);
                        dh.ID = dr["id"].ToString();
                        dh.hAlarmMax = Convert.ToInt16(dr["halarmmax"]);
                        dh.hAlarmMin = Convert.ToInt16(dr["halarmmin"]);
                        dh.Memo = dr["memo"].ToString();
                        dh.tAlarmMax = Convert.ToInt16(dr["talarmmax"]);
                        dh.tAlarmMin = Convert.ToInt16(dr["talarmmin"]);
                        dh.PhoneCode = dr["telnumber"].ToString();
                        dh.SendAlarm = bool.Parse(dr["sendmsg"].ToString());
                        dh.Read = bool.Parse(dr["_use"].ToString());
                        dh.Line = dr["sline"].ToString();
                        dh.FullPath = dr["fullpath"].ToString();
                        dh.RingAlarm = bool.Parse(dr["ringalarm"].ToString());
                        dh.EmailAlarm = bool.Parse(dr["sendmail"].ToString());
                        dh.EmailAddress = dr["mailaddress"].ToString();
                        dh.Name = dr["_name"].ToString();
                        if (dr["alarmf"].ToString().Length == 0)
                        {
                            dh.AlarmFreq = 30;
                        }
                        else
                        {
                            dh.AlarmFreq = int.Parse(dr["alarmf"].ToString());
                        }
                        return dh;
                    }
               
                }
                return null;
            }
           
        }

        /// <summary>
        /// Rewrites every editable column of the row whose id is item.ID. Numbers and booleans are
        /// written into the SQL text, the booleans as True or False. The text fields and the id go
        /// through parameters. There is no catch, so failures reach the caller.
        /// </summary>
        public bool EditDHL(Module.DHT item)
        {
            StringBuilder sbr = new StringBuilder();
            sbr.Append("update tab_dht set ");
            sbr.Append("[address]=" + item.Address + ",halarmmax="+ item.hAlarmMax 
                + ",halarmmin=" + item.hAlarmMin);
            sbr.Append(", " + "talarmmax=" + item.tAlarmMax + ",talarmmin=" + item.tAlarmMin 
                + ",[memo]=@memo");
            sbr.Append(", sline=@sline,sendmsg=" + item.SendAlarm + ",telnumber=@telnumber" + 
                ",[_use]=" + item.Read + ", [fullpath]=@fullpath, alarmf="+item.AlarmFreq+", ringalarm="+item.RingAlarm+"  ");
            sbr.Append(", mailaddress=@mailaddress ");
            sbr.Append(",sendmail=" + item.EmailAlarm);
            sbr.Append(", [_name]=@_name");
            sbr.Append(" where [id]=@id");
            // These must stay in the order their placeholders appear in the text above: memo,
            // sline, telnumber, fullpath, mailaddress, _name, then id in the where clause. Moving
            // a field in the text means moving its parameter too.
            OleDbParameter[] parms ={   
                new OleDbParameter("@memo",OleDbType.VarChar),
                new OleDbParameter("@sline",OleDbType.VarChar),
                new OleDbParameter("@telnumber",OleDbType.VarChar),
                new OleDbParameter("@fullpath",OleDbType.VarChar),
                new OleDbParameter("@mailaddress",OleDbType.VarChar),
                new OleDbParameter("@_name",OleDbType.VarChar),
                new OleDbParameter("@id",OleDbType.Integer),
            };
            // Null strings become empty text, so each parameter always carries a value.
            parms[0].Value = item.Memo ?? "";
            parms[1].Value = item.Line ?? "";
            parms[2].Value = item.PhoneCode ?? "";
            parms[3].Value = item.FullPath ?? "";
            parms[4].Value = item.EmailAddress ?? "";
            parms[5].Value = item.Name ?? "";
            parms[6].Value = item.ID;

            int result = ACCESS.ExecuteNonQuery(ACCESS.Connect, sbr.ToString(), parms);
            // An id that matches no row changes nothing and yields false.
            if (result >= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Writes the alarm limits, memo, line, contact and alarm-switch settings, but not the
        /// address or name. The statement has no where clause, so the same values go to every row
        /// of tab_dht. Any exception is reported as false.
        /// </summary>
        public bool EditDHL(Module.DHT item, bool some)
        {
            try
            {
                StringBuilder sbr = new StringBuilder();
                sbr.Append("update tab_dht set ");
                sbr.Append(" halarmmax=" + item.hAlarmMax
                    + ",halarmmin=" + item.hAlarmMin);
                sbr.Append(", " + "talarmmax=" + item.tAlarmMax + ",talarmmin=" + item.tAlarmMin
                    + ",[memo]=@memo");
                sbr.Append(", sline=@sline,sendmsg=" + item.SendAlarm + ",telnumber=@telnumber" +
                    ",[_use]=" + item.Read + ", [fullpath]=@fullpath, alarmf=" + item.AlarmFreq + ", ringalarm=" + item.RingAlarm + "  ");
                sbr.Append(", mailaddress=@mailaddress ");
                sbr.Append(",sendmail=" + item.EmailAlarm);
                // Five parameters in placeholder order; there is no id parameter because the
                // statement targets all rows.
                OleDbParameter[] parms ={   
                    new OleDbParameter("@memo",OleDbType.VarChar),
                    new OleDbParameter("@sline",OleDbType.VarChar),
                    new OleDbParameter("@telnumber",OleDbType.VarChar),
                    new OleDbParameter("@fullpath",OleDbType.VarChar),
                    new OleDbParameter("@mailaddress",OleDbType.VarChar),
                };
                parms[0].Value = item.Memo ?? "";
                parms[1].Value = item.Line ?? "";
                parms[2].Value = item.PhoneCode ?? "";
                parms[3].Value = item.FullPath ?? "";
                parms[4].Value = item.EmailAddress ?? "";
                int result = ACCESS.ExecuteNonQuery(ACCESS.Connect, sbr.ToString(), parms);
                if (result >= 1)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }
    }
}
