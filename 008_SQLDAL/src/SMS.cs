/*
 * Keeps a log of text messages in tab_sms: device id and name, content, request and send times, a
 * flag and the phone sent to. It handles the connection like PhoneCode, setting the static
 * SQLHelper.connectionString in the constructor and calling overloads without a connection. It
 * also shares PhoneCode's habit of rethrowing every failure as a plain Exception with only the
 * message. Reads map each row to an SmsInfo by taking every column's text and parsing it where
 * needed. Dispose does nothing.
 */
using System;
using System.Data;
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
    public class SMS : IDisposable, IDAL.ISMS
    {
        #region IDisposable 成员

        public void Dispose()
        {

        }

        #endregion


        public SMS(string conn)
        {
            DBHelper.SQLHelper.connectionString = conn;
        }
    
        /// <summary>
        /// 按条件删除类型列表
        /// </summary>
        /// <param name="id"></param>
        public void Delete(string id)
        {
			// Deletes one message. The id string is sent as NVarChar because the parameter type is
			// inferred from the value.
			try
			{
				string sql="delete from tab_sms where [id]=@_id";
				SqlParameter[] param = new SqlParameter[]
				{
					new SqlParameter("@_id", id),
				};
				DBHelper.SQLHelper.ExecuteSql(sql, param);
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
        }

        /// <summary>
        /// Clears the whole message log. The affected-row count is not returned, so an empty table
        /// gives no signal.
        /// </summary>
        public void Delete()
        {
			try
			{
				string sql="delete  from tab_sms";
				DBHelper.SQLHelper.ExecuteSql(sql);
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
        }

		#region 实现接口
		

		/// <summary>
		/// (数据查询接口实现)根据where条件获取记录返回Sms
		/// </summary>
		/// <param name="where">查询条件</param>
		/// <returns></returns>
		public IList<SmsInfo> GetMoudles(string where)
		{
            // The condition text is appended as it stands after "where". Null or empty reads every
            // message, and the query sets no ordering.
            string sql;
            if(string.IsNullOrEmpty(where))
            {
                sql = "select * from tab_sms";
            }
            else
            {
                sql = "select * from tab_sms where " + where;
            }
			
			try
			{
                IList<SmsInfo> Sms = new List<SmsInfo>();
                using (SqlDataReader reader = DBHelper.SQLHelper.ExecuteReader(sql))
				{
                    if (reader != null)
					{
						
                        while (reader.Read())
						{
							SmsInfo SmsInfo=new SmsInfo();
							
							SmsInfo.ID=reader["id"].ToString();
							SmsInfo.DHT=reader["dhtid"].ToString();
							SmsInfo.Contex=reader["contex"].ToString();
							// DateTime.Parse on the text form throws for a NULL asktime or
							// sendtime, since DBNull reads as empty text. That failure is rethrown
							// as a plain Exception, so one bad row fails the whole list.
							SmsInfo.AskDate=(DateTime.Parse(reader["asktime"].ToString()));
							SmsInfo.Flag=(reader["_flag"].ToString());
							SmsInfo.SendDate = (DateTime.Parse(reader["sendtime"].ToString()));
							SmsInfo.SendPhone =(reader["sendphone"].ToString());
                            SmsInfo.Name = (reader["Devname"].ToString());
							Sms.Add(SmsInfo);
						}
						return Sms;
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
        /// 添加一条数据
        /// </summary>
        /// <param name="item"></param>
		public bool AddItem(SmsInfo item)
		{
                        //向表中添加记录
            //字符串
                        string strSql="insert into tab_sms (dhtid,Devname,contex,asktime,_flag,sendtime,sendphone) values(@dhtid,@Devname,@contex,@asktime,@_flag,@sendtime,@sendphone)";
			// Devname sits last in this array but second in the column list. Binding is by name,
			// so only the indexes assigned below must match this array.
			SqlParameter[] param = new SqlParameter[]
				{
					new SqlParameter("@dhtid",SqlDbType.NVarChar,5),
					new SqlParameter("@contex",SqlDbType.NVarChar,255),
					new SqlParameter("@asktime",SqlDbType.NVarChar,50),
					new SqlParameter("@_flag",SqlDbType.NVarChar,50),
					new SqlParameter("@sendtime",SqlDbType.NVarChar,50),
					new SqlParameter("@sendphone",SqlDbType.NVarChar,50),
                    new SqlParameter("@Devname",SqlDbType.NVarChar,50),
				};
			param[0].Value = item.DHT;
			param[1].Value = item.Contex;
			param[2].Value = item.AskDate;
			param[3].Value = item.Flag;
			param[4].Value = item.SendDate;
			param[5].Value = item.SendPhone;
            param[6].Value = item.Name;
			try
			{
				// True when a row was inserted; any failure is rethrown with only its message.
				int rows= DBHelper.SQLHelper.ExecuteSql(strSql,param);
				if( rows < 1 ) return false;
				return true;
				}
				catch(Exception err)
				{
					throw new Exception(err.Message);
				}
				
		}

        public bool UpdateMoudle(SmsInfo item)
        {
            return true;
        }

        /// <summary>
        /// Returns the first message whose id matches, or null when none does or no reader comes
        /// back. The id is embedded as a quoted literal with single quotes doubled, and a null id
        /// searches for an empty string.
        /// </summary>
        public SmsInfo GetModule(string id)
        {
            string sql = "select * from tab_sms where id='" + (id ?? string.Empty).Replace("'", "''") + "'";
            try
            {
                using (SqlDataReader reader = DBHelper.SQLHelper.ExecuteReader(sql))
                {
                    if (reader != null)
                    {

                        while (reader.Read())
                        {
                            SmsInfo SmsInfo = new SmsInfo();

                            SmsInfo.ID = reader["id"].ToString();
                            SmsInfo.DHT = reader["dhtid"].ToString();
                            SmsInfo.Contex = reader["contex"].ToString();
                            SmsInfo.AskDate = (DateTime.Parse(reader["asktime"].ToString()));
                            SmsInfo.Flag = (reader["_flag"].ToString());
                            SmsInfo.SendDate = (DateTime.Parse(reader["sendtime"].ToString()));
                            SmsInfo.SendPhone = (reader["sendphone"].ToString());
                            SmsInfo.Name = (reader["Devname"].ToString());
                            return SmsInfo;
                        }

                    }
                    return null;
                }
            }
            catch (Exception err)
            {throw new Exception(err.Message);
            }
        }
		#endregion
    }
}
