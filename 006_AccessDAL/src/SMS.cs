using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using DBHelper;
using Module;

namespace AccessDAL
{
    /// <summary>
    /// 功能：操作短信发送表
    /// 日期：2013-07-10
    /// </summary>
    public class SMS:IDAL.ISMS
    {
        public SMS(string conn)
        {
            ACCESS.ConnectDB(conn);
        }
         /// <summary>
        /// 删除
        /// </summary>
        public void Delete(string id)
        {
            string sql = "delete * from tab_sms where [_id]=@id";
            OleDbParameter[] parms ={   
                    new OleDbParameter("@id",OleDbType.Integer)
            };
            parms[0].Value = id;
            ACCESS.ExecuteNonQuery(ACCESS.Connect, sql, parms);
        }

        /// <summary>
        /// 查询列表数据
        /// </summary>
        public IList<SmsInfo> GetMoudles(string where)
        {
            string sql;
            if (string.IsNullOrEmpty(where))
            {
                sql = "select * from tab_sms";
            }
            else
            {
                sql = "select * from tab_sms where " + where;
            }
            IList<SmsInfo> list = new List<SmsInfo>();
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        SmsInfo item = new SmsInfo();
                        item.ID = dr["id"].ToString();
                        item.DHT = dr["dhtid"].ToString();
                        item.Contex = dr["contex"].ToString();
                        item.AskDate = DateTime.Parse(dr["asktime"].ToString());
                        item.Flag = dr["_flag"].ToString();
                        item.SendDate = DateTime.Parse(dr["sendtime"].ToString());
                        item.SendPhone = dr["sendphone"].ToString();
                        list.Add(item);
                    }
                    return list;
                }
                else
                    return null;
            }

        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public bool AddItem(SmsInfo item)
        {
            string sql = "insert into tab_sms (dhtid,contex,asktime,_flag,sendtime,sendphone) values(@dhtid,@contex,@asktime,@_flag,@sendtime,@sendphone)";
            OleDbParameter[] parms ={   
                new OleDbParameter("@dhtid",OleDbType.VarChar,5),
                new OleDbParameter("@contex",OleDbType.VarChar,255),
                new OleDbParameter("@asktime",OleDbType.VarChar,50),
                new OleDbParameter("@_flag",OleDbType.VarChar,50),
                new OleDbParameter("@sendtime",OleDbType.VarChar,50),
                new OleDbParameter("@sendphone",OleDbType.VarChar,50),
            };
            parms[0].Value = item.DHT;
            parms[1].Value = item.Contex;
            parms[2].Value = item.AskDate;
            parms[3].Value = item.Flag;
            parms[4].Value = item.SendDate;
            parms[5].Value = item.SendPhone;
            int result = ACCESS.ExecuteNonQuery(ACCESS.Connect,sql,parms);
            if (result >= 1)
                return true;
            else
                return false;

        }

        public bool UpdateMoudle(SmsInfo item)
        {
            return true;
        }

        public SmsInfo GetModule(string id)
        {
            string sql = "select * from tab_sms where id=@id";
            OleDbParameter[] parms ={   
                    new OleDbParameter("@id",OleDbType.Integer)
            };
            parms[0].Value = id;
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql, parms))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        SmsInfo item = new SmsInfo();
                        item.ID = dr["id"].ToString();
                        item.DHT = dr["dhtid"].ToString();
                        item.Contex = dr["contex"].ToString();
                        item.AskDate = DateTime.Parse(dr["asktime"].ToString());
                        item.Flag = dr["_flag"].ToString();
                        item.SendDate = DateTime.Parse(dr["sendtime"].ToString());
                        item.SendPhone = dr["sendphone"].ToString();
                        return item;
                    }
                }
                return null;
            }
        }
    }
}
