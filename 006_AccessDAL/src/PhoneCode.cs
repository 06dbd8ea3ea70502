using System;
using System.Collections.Generic;
using System.Linq;

namespace AccessDAL
{
    /// <summary>
    /// SMS phone numbers kept in t_gsm and grouped by _type.
    /// </summary>
    public class PhoneCode:IDAL.IPhoneCode
    {
        public PhoneCode(string conn)
        {
            DBHelper.ACCESS.ConnectDB(conn);
        }

        public bool AddItem(Module.PhoneCodeInfo item)
        {
            // The column list and paras must stay in the same order, because OleDb binds by
            // position.
            string strSql = "insert into t_gsm (_tel,_memo,_type) values(@_tel,@_memo,@_type)";
            System.Data.OleDb.OleDbParameter[] paras =
            {
                new System.Data.OleDb.OleDbParameter("@_tel",System.Data.OleDb.OleDbType.VarChar,255),
                new System.Data.OleDb.OleDbParameter("@_memo",System.Data.OleDb.OleDbType.VarChar,255),
                new System.Data.OleDb.OleDbParameter("@_type",System.Data.OleDb.OleDbType.VarChar,10)
            };
            paras[0].Value = item.Number;
            paras[1].Value = item.Memo;
            paras[2].Value = item.Type;
            int result = DBHelper.ACCESS.ExecuteNonQuery(DBHelper.ACCESS.Connect, strSql,paras);
            if (result>=1)
            {
                return true;
            }
            return false;
        }

        public IList<Module.PhoneCodeInfo> GetItem(string type)
        {
            string strSql = "select * from t_gsm where [_type]=@_type";
            System.Data.OleDb.OleDbParameter[] paras =
            {
                new System.Data.OleDb.OleDbParameter("@_type",System.Data.OleDb.OleDbType.VarChar,10)
            };
            // A null type is matched as an empty string. It finds rows whose _type is '' but never
            // rows where it is NULL.
            paras[0].Value = type ?? string.Empty;
            IList<Module.PhoneCodeInfo> result = new List<Module.PhoneCodeInfo>();
           using (System.Data.OleDb.OleDbDataReader reader= DBHelper.ACCESS.ExecuteReader(DBHelper.ACCESS.Connect, strSql, paras))
           {
               if (reader != null)
               {
                   while (reader.Read())
                   {
                       Module.PhoneCodeInfo model = new Module.PhoneCodeInfo();
                       // A DBNull _id makes int.Parse throw. _type is not copied into the model.
                       model.ID = int.Parse(reader["_id"].ToString());
                       model.Number = reader["_tel"].ToString();
                       model.Memo = reader["_memo"].ToString();
                       result.Add(model);
                   }
                   return result;
               }
           }
            // Null only when the reader is null; no matches give an empty list.
            return null;
        }

        public void Delete(string id)
        {
            string strSql = "delete * from t_gsm where [_id]=@_id";
            System.Data.OleDb.OleDbParameter[] paras =
            {
                new System.Data.OleDb.OleDbParameter("@_id",System.Data.OleDb.OleDbType.Integer)
            };
            paras[0].Value = id;
            DBHelper.ACCESS.ExecuteNonQuery(DBHelper.ACCESS.Connect, strSql,paras);
        }
    }
}
