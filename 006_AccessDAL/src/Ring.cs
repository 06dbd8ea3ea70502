using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Collections.Generic;
using DBHelper;
using Module;

namespace AccessDAL
{
   public class Ring :IDAL.IRing
    {
        public Ring(string conn)
        {
            ACCESS.ConnectDB(conn);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(string id)
        {
            string sql = "delete * from tab_ring where [_id]=@id";
            OleDbParameter[] parms ={   
                    new OleDbParameter("@id",OleDbType.Integer)
            };
            parms[0].Value = id;
            ACCESS.ExecuteNonQuery(ACCESS.Connect, sql, parms);
        }

        /// <summary>
        /// 查询列表数据
        /// </summary>
        public IList<RingInfo> GetMoudles(string where)
        {
            string sql;
            if (string.IsNullOrEmpty(where))
            {
                sql = "select * from tab_ring";
            }
            else
            {
                sql = "select * from tab_ring where " + where;
            }
            IList<RingInfo> list = new List<RingInfo>();
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        RingInfo item = new RingInfo();
                        item.AskContex=dr["askcontex"].ToString();
                        item.Number = dr["ringnumber"].ToString();
                        item.RingTime = dr["asktime"].ToString();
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
        public bool AddItem(RingInfo item)
        {
            string sql = "insert into tab_ring (asktime,askcontex,ringnumber) values(@asktime,@askcontex,@ringnumber)";
            OleDbParameter[] parms ={   
                new OleDbParameter("@asktime",OleDbType.VarChar,50),
                new OleDbParameter("@askcontex",OleDbType.VarChar,50),
                new OleDbParameter("@ringnumber",OleDbType.VarChar,50),
            };
            parms[0].Value = item.RingTime;
            parms[1].Value = item.AskContex;
            parms[2].Value = item.Number;
            int result = ACCESS.ExecuteNonQuery(ACCESS.Connect, sql, parms);
            if (result >= 1)
                return true;
            else
                return false;
        }

         public RingInfo GetModule(string id)
        {
            string sql = "select * from tab_ring where id=@id";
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
                        RingInfo item = new RingInfo();
                        item.AskContex=dr["ringcontex"].ToString();
                        item.Number = dr["ringnumber"].ToString();
                        item.RingTime = dr["asktime"].ToString();
                        return item;
                    }
                }
                return null;
            }
        }
    }
}
