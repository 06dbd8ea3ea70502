/*
 * Reads and writes device temperature and humidity readings in the tab_HistoricalData table
 * through the static SQLHelper. The constructor overwrites SQLHelper's connection string, so every
 * instance uses the connection of whichever instance was built last. Add inserts one reading,
 * UpdateContex renames all rows of one device, and Delete empties the whole table. GetList builds
 * a filtered query ordered by ReadTime, GetDataItems maps its rows into DataItemInfo objects, and
 * GetModel returns only the earliest reading. Every method except GetList rewraps any failure as a
 * plain Exception that carries only the original message, dropping its type and stack trace.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using IDAL;
using DBHelper;
using Module;

namespace SQLDAL
{ 
	/// <summary>
	/// 数据访问类:DataItem
	/// </summary>
	public class DataItem:IDataItem
	{
        public DataItem(string conn)
		{
            // The field is static, so this assignment changes the connection for every other
            // SQLHelper user too, not only this instance.
            DBHelper.SQLHelper.connectionString = conn;
		}

        public void UpdateContex(string key, string name, string address)
        {
            // A null or empty key returns without touching the database, so no update is ever sent
            // for an empty DevID.
            if (string.IsNullOrEmpty(key))
                return;
            // Every row with the given DevID is rewritten, so past readings also take the new name
            // and location; zero matching rows is not reported.
            string sql = @"update tab_historicaldata set DevLocation=@DevLocation, DevName=@DevName where DevID=@DevID";
            // A null name or address is stored as an empty string rather than sent as a null
            // parameter value.
            SqlParameter[] parameters = {
                    new SqlParameter("@DevLocation", address ?? ""),
                    new SqlParameter("@DevName", name ?? ""),
                    new SqlParameter("@DevID", key)};
            try
            {
                SQLHelper.ExecuteSql(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(Module.DataItemInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tab_HistoricalData(");
			strSql.Append("DevID,DevType,DevAddress,DevModel,DevName,DevLocation,Temp,Humi,TempRange,HumiRange,ReadTime)");
			strSql.Append(" values (");
			strSql.Append("@DevID,@DevType,@DevAddress,@DevModel,@DevName,@DevLocation,@Temp,@Humi,@TempRange,@HumiRange,@ReadTime)");
			// Parameter order must match the index assignments below, where parameters[6] is @Temp
			// and parameters[10] is @ReadTime; reordering one list without the other binds values
			// to the wrong columns.
			SqlParameter[] parameters = {
					new SqlParameter("@DevID", SqlDbType.NVarChar,255),
					new SqlParameter("@DevType", SqlDbType.Int),
					new SqlParameter("@DevAddress", SqlDbType.NVarChar,50),
					new SqlParameter("@DevModel", SqlDbType.NVarChar,50),
					new SqlParameter("@DevName", SqlDbType.NVarChar,255),
					new SqlParameter("@DevLocation", SqlDbType.NVarChar,255),
					new SqlParameter("@Temp", SqlDbType.Float),
					new SqlParameter("@Humi", SqlDbType.Float),
					new SqlParameter("@TempRange", SqlDbType.NVarChar,50),
					new SqlParameter("@HumiRange", SqlDbType.NVarChar,50),
					new SqlParameter("@ReadTime", SqlDbType.SmallDateTime)};
			parameters[0].Value = model.DevID;
			parameters[1].Value = model.DevType;
			parameters[2].Value = model.DevAddress;
			parameters[3].Value = model.DevModel;
			parameters[4].Value = model.DevName;
			parameters[5].Value = model.DevLocation;
			parameters[6].Value = model.Temp;
			parameters[7].Value = model.Humi;
			parameters[8].Value = model.TempRange;
			parameters[9].Value = model.HumiRange;
			// @ReadTime is SmallDateTime, so the stored time is rounded to the nearest minute; for
			// example, 10:15:31 becomes 10:16.
			parameters[10].Value = model.ReadTime;

            try
            {
                SQLHelper.ExecuteSql(strSql.ToString(), parameters);
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete()
		{
			StringBuilder strSql=new StringBuilder();
			// There is no where clause, so this removes every reading in the table; the result is
			// true when at least one row was deleted.
			strSql.Append("delete from tab_HistoricalData ");
            try
            {

                int rows = SQLHelper.ExecuteSql(strSql.ToString());
                if (rows > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Module.DataItemInfo GetModel()
		{
			StringBuilder strSql=new StringBuilder();
            // Ascending ReadTime with top 1 picks the oldest reading, not the newest.
            strSql.Append("select  top 1 DevID,DevType,DevAddress,DevModel,DevName,DevLocation,Temp,Humi,TempRange,HumiRange,ReadTime from tab_HistoricalData order by ReadTime");
			SqlParameter[] parameters = {
			};

            try
            {
                Module.DataItemInfo model = new Module.DataItemInfo();
                DataSet ds = SQLHelper.Query(strSql.ToString(), parameters);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.DevID = ds.Tables[0].Rows[0]["DevID"].ToString();
                    // A NULL column comes back as DBNull, whose ToString is empty, so this check
                    // leaves the model's default value in place instead of failing in int.Parse;
                    // the Parse calls use the current culture.
                    if (ds.Tables[0].Rows[0]["DevType"].ToString() != "")
                    {
                        model.DevType = int.Parse(ds.Tables[0].Rows[0]["DevType"].ToString());
                    }
                    model.DevAddress = ds.Tables[0].Rows[0]["DevAddress"].ToString();
                    model.DevModel = ds.Tables[0].Rows[0]["DevModel"].ToString();
                    model.DevName = ds.Tables[0].Rows[0]["DevName"].ToString();
                    model.DevLocation = ds.Tables[0].Rows[0]["DevLocation"].ToString();
                    if (ds.Tables[0].Rows[0]["Temp"].ToString() != "")
                    {
                        model.Temp = float.Parse(ds.Tables[0].Rows[0]["Temp"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["Humi"].ToString() != "")
                    {
                        model.Humi = float.Parse(ds.Tables[0].Rows[0]["Humi"].ToString());
                    }
                    model.TempRange = ds.Tables[0].Rows[0]["TempRange"].ToString();
                    model.HumiRange = ds.Tables[0].Rows[0]["HumiRange"].ToString();
                    if (ds.Tables[0].Rows[0]["ReadTime"].ToString() != "")
                    {
                        model.ReadTime = DateTime.Parse(ds.Tables[0].Rows[0]["ReadTime"].ToString());
                    }
                    return model;
                }
                else
                {
                    // An empty table gives null rather than an empty model, so callers must check
                    // for null.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
		}

        /// <summary>
		/// 获取某次检测全部数据
		/// </summary>
        /// <param name="strWhere"></param>
		/// <returns></returns>
        public IList<Module.DataItemInfo> GetDataItems(string strWhere, params IDataParameter[] parms)
		{
            IList<Module.DataItemInfo> lstDataItem = new List<Module.DataItemInfo>();
            try
            {
                // Rows arrive from GetList ordered by ReadTime, and the list keeps that order;
                // when no rows match, the result is an empty list, never null.
                DataSet ds = GetList(strWhere, parms);

                DataTable dt = ds.Tables[0];
                int rowCount = dt.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    Module.DataItemInfo model = new Module.DataItemInfo();
                    model.DevAddress = dt.Rows[i]["DevAddress"].ToString();
                    model.DevID = dt.Rows[i]["DevID"].ToString();
                    model.DevLocation = dt.Rows[i]["DevLocation"].ToString();
                    model.DevModel = dt.Rows[i]["DevModel"].ToString();
                    model.DevName = dt.Rows[i]["DevName"].ToString();
                    model.HumiRange = dt.Rows[i]["HumiRange"].ToString();
                    model.TempRange = dt.Rows[i]["TempRange"].ToString();
                    // The same DBNull rule as in GetModel applies: empty text skips the parse and
                    // keeps the default value.
                    if (dt.Rows[i]["Temp"].ToString() != "")
                    {
                        model.Temp = float.Parse(dt.Rows[i]["Temp"].ToString());
                    }
                    if (dt.Rows[i]["Humi"].ToString() != "")
                    {
                        model.Humi = float.Parse(dt.Rows[i]["Humi"].ToString());
                    }
                    if (dt.Rows[i]["ReadTime"].ToString() != "")
                    {
                        model.ReadTime = DateTime.Parse(dt.Rows[i]["ReadTime"].ToString());
                    }
                    if (dt.Rows[i]["DevType"].ToString() != "")
                    {
                        model.DevType = int.Parse(dt.Rows[i]["DevType"].ToString());
                    }

                    lstDataItem.Add(model);
                }
                return lstDataItem;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere, params IDataParameter[] parms)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select DevID,DevType,DevAddress,DevModel,DevName,DevLocation,Temp,Humi,TempRange,HumiRange,ReadTime ");
			strSql.Append(" FROM tab_HistoricalData ");
			// A whitespace-only strWhere adds no filter, and a null one throws at Trim. The text
			// is appended as given, so any placeholders in it must match names in parms; for
			// example, strWhere "DevID=@DevID" needs a SqlParameter named @DevID.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            strSql.Append(" order by ReadTime");
			// Each parameter is cast to SqlParameter, so passing another IDataParameter
			// implementation throws InvalidCastException; unlike the other methods, errors here
			// propagate without being rewrapped.
			return SQLHelper.Query(strSql.ToString(), Array.ConvertAll(parms, p => (SqlParameter)p));
		}

		#endregion  BasicMethod
	}
}
