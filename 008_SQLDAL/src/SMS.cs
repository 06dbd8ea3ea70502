using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Module;
using DBHelper;

namespace SQLDAL
{
    public class SMS:IDAL.ISMS
    {
        public SMS(string conn)
        {
            SQLHelper.ConnectDB(conn);
        }

        #region ISMS 成员

        public void Delete(string id)
        {
            string strSql = "delete from tab_sms where [_id]=@id";
            SqlParameter[] parm = {
                                      new SqlParameter("@id",SqlDbType.Int)
                                  };
            parm[0].Value = id;
            SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strSql, parm);
        }

        public IList<Module.SmsInfo> GetMoudles(string where)
        {
            string strSql = "";
            if (string.IsNullOrEmpty(where))
            {
                strSql = "select * from tab_sms";
            }
            else
            {
                strSql = "select * from tab_sms where " + where;
            }
            IList<SmsInfo> list = new List<SmsInfo>();
            using (SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql))
            {
                if (dtreader != null)
                {
                    while (dtreader.Read())
                    {
                        SmsInfo info = new SmsInfo();
                        info.ID = dtreader["id"].ToString();
                        info.DHT = dtreader["dhtid"].ToString();
                        info.Contex = dtreader["contex"].ToString();
                        info.AskDate = DateTime.Parse(dtreader["asktime"].ToString());
                        info.Flag = dtreader["_flag"].ToString();
                        info.SendDate = DateTime.Parse(dtreader["sendtime"].ToString());
                        info.SendPhone = dtreader["sendphone"].ToString();
                        list.Add(info);
                    }
                    dtreader.Close();
                    return list;
                }
                else
                {
                    return null;
                }
            }            
        }

        #endregion

        #region IMoudle<string,SmsInfo> 成员

        public bool AddItem(Module.SmsInfo item)
        {
            string strSql = "insert into tab_sms (dhtid,contex,asktime,_flag,sendtime,sendphone) values(@dhtid,@contex,@asktime,@_flag,@sendtime,@sendphone)";

            SqlParameter[] parm = {
                                      new SqlParameter("@dhtid",SqlDbType.VarChar,5),
                                      new SqlParameter("@contex",SqlDbType.VarChar,255),
                                      new SqlParameter("@asktime",SqlDbType.VarChar,50),
                                      new SqlParameter("@_flag",SqlDbType.VarChar,50),
                                      new SqlParameter("@sendtime",SqlDbType.VarChar,50),
                                      new SqlParameter("@sendphone",SqlDbType.VarChar,50)                                      
                                  };
            parm[0].Value = item.DHT;
            parm[1].Value = item.Contex;
            parm[2].Value = item.AskDate;
            parm[3].Value = item.Flag;
            parm[4].Value = item.SendDate;
            parm[5].Value = item.SendPhone;

            int i = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strSql,parm);
            if (i >= 1)
            {
                return true;
            }
            else
                return false;
        }

        public bool UpdateMoudle(Module.SmsInfo item)
        {
            return true;
        }

        public Module.SmsInfo GetModule(string id)
        {
            string strSql ="select * from tab_sms where id=@id";
            SqlParameter[] parm = {
                                      new SqlParameter("@id",SqlDbType.Int)
                                  };
            parm[0].Value = id;
                using (SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect,strSql,parm))
                {
                    if (dtreader != null)
                    {
                        while (dtreader.Read())
                        {
                            SmsInfo info = new SmsInfo();
                            info.ID = dtreader["id"].ToString();
                            info.DHT = dtreader["dhtid"].ToString();
                            info.Contex = dtreader["contex"].ToString();
                            info.AskDate = DateTime.Parse(dtreader["asktime"].ToString());
                            info.Flag = dtreader["_flag"].ToString();
                            info.SendDate = DateTime.Parse(dtreader["sendtime"].ToString());
                            info.SendPhone = dtreader["sendphone"].ToString();
                            return info;
                        }
                        dtreader.Close();
                    }
                    return null;
                } 
        }

        #endregion
    }
}
