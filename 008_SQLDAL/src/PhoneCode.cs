using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Module;
using DBHelper;

namespace SQLDAL
{
    public class PhoneCode:IDAL.IPhoneCode
    {
        public PhoneCode(string conn)
        {
            SQLHelper.ConnectDB(conn);
        }

        #region IPhoneCode 成员

        public bool AddItem(PhoneCodeInfo item)
        {
            string strSql = "insert into t_gsm (_tel,_memo) values(@_tel,@_memo)";

            SqlParameter[] parm =
                                {
                                    new SqlParameter("@_tel",SqlDbType.VarChar,255),
                                    new SqlParameter("@_memo",SqlDbType.VarChar,255)
                                };
            parm[0].Value = item.Number;
            parm[1].Value = item.Memo;

            int i = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strSql, parm);
            if (i >= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public IList<Module.PhoneCodeInfo> GetItem(string type)
        {
            string strSql = "select * from t_gsm";

            IList<Module.PhoneCodeInfo> list = new List<PhoneCodeInfo>();
            using (SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql))
            {
                if (dtreader != null)
                {
                    while (dtreader.Read())
                    {
                        PhoneCodeInfo info = new PhoneCodeInfo();
                        info.ID = int.Parse(dtreader["_id"].ToString());
                        info.Number = dtreader["_tel"].ToString();
                        info.Memo = dtreader["_memo"].ToString();
                        list.Add(info);
                    }
                    dtreader.Close();
                    return list;
                }
            }
            return null;
        }

        public void Delete(string id)
        {
            string strSql = "delete from t_gsm where [_id]=@id";
            SqlParameter[] parm =
                                {
                                    new SqlParameter("@id",SqlDbType.Int)
                                };
            parm[0].Value = id;
            SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strSql, parm);
        }

        #endregion
    }
}
