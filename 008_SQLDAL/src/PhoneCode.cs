/*
 * Stores phone numbers in t_gsm, each with a memo and a type. Callers can clear the table, add a
 * number, list the numbers of one type or delete one by id. Unlike the DHT and Line classes, the
 * constructor sets SQLHelper.connectionString directly and the methods call the SQLHelper
 * overloads that take no connection. Because that field is static, the most recently constructed
 * instance decides the string for all of them. Every method catches exceptions and rethrows a
 * plain Exception carrying only the message, so the original type and stack trace do not reach
 * callers. Dispose does nothing.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using IDAL;
using DBHelper;
using Module;
using System.Collections.Generic;
using System.Data.Common;

namespace SQLDAL
{
    /// <summary>
    /// 接返给用户的数据层。
    /// </summary>
    public class PhoneCode : IDisposable, IDAL.IPhoneCode
    {
        public PhoneCode(string conn)
        {
            DBHelper.SQLHelper.connectionString = conn;
        }
        #region IDisposable 成员

        public void Dispose()
        {

        }

        #endregion

        /// <summary>
        /// 删除。
        /// </summary>
        public bool Delete()
        {
            // Removes every row of t_gsm and returns true only when at least one row existed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from t_gsm ");
            try
            {
                int rows = DBHelper.SQLHelper.ExecuteSql(strSql.ToString());
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// 添加一条数据
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool AddItem(PhoneCodeInfo item)
        {
            //向表中添加记录
            //字符串
            string strSql = "insert into t_gsm (_tel,_memo,_type) values(@_tel,@_memo,@_type)";
            // Parameters bind by name, so only the indexes assigned below must match this array's
            // order.
            SqlParameter[] param = new SqlParameter[]
				{
					new SqlParameter("@_tel",SqlDbType.NVarChar,255),
					new SqlParameter("@_memo",SqlDbType.NVarChar,255),
					new SqlParameter("@_type",SqlDbType.NVarChar,10),
				};
            param[0].Value = item.Number;
            param[1].Value = item.Memo;
            param[2].Value = item.Type;
            try
            {
                int rows = DBHelper.SQLHelper.ExecuteSql(strSql, param);
                if (rows < 1) return false;
                return true;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }


        /// <summary>
        /// The type is embedded as a quoted literal with single quotes doubled, and a null type
        /// matches rows whose type is empty. Only id, number and memo are filled, so Type keeps its
        /// default. The using block disposes the reader, and null is returned when no reader comes
        /// back.
        /// </summary>
        public IList<PhoneCodeInfo> GetItem(string type)
        {
            string sql = "select * from t_gsm where [_type]='" + (type ?? string.Empty).Replace("'", "''") + "'";
            IList<PhoneCodeInfo> PiList = new List<PhoneCodeInfo>();
            try
            {
                using (SqlDataReader reader = DBHelper.SQLHelper.ExecuteReader(sql))
                {
                    if (reader != null)
                    {

                        while (reader.Read())
                        {
                            PhoneCodeInfo phoneItem = new PhoneCodeInfo();

                            phoneItem.ID = int.Parse(reader["_id"].ToString());
                            phoneItem.Number = (reader["_tel"].ToString());
                            phoneItem.Memo = reader["_memo"].ToString();
                            PiList.Add(phoneItem);
                        }
                        return PiList;
                    }
                    return null;
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }

        /// <summary>
        /// 按条件删除类型列表
        /// </summary>
        /// <param name="id"></param>
        public void Delete(string id)
        {
            try
            {
                string sql = "delete from t_gsm where [_id]=@_id";
                SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@_id", id),
                };
                DBHelper.SQLHelper.ExecuteSql(sql, param);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
        }
    }
}
