/*
 * Reads and writes device temperature and humidity records in the tab_HistoricalData table through
 * the static DbHelperOleDb helper. The constructor stores the connection string on that helper;
 * since it is static, every instance and every other user of the helper shares whichever string
 * was set last, so construct before any call. Add and UpdateContex write rows, Delete clears the
 * table, and GetModel returns the earliest reading. GetDataItems builds DataItemInfo objects from
 * the DataSet that GetList returns, so a filter passed to GetDataItems is the same SQL fragment
 * and parameter set GetList appends.
 */
using System.Data.OleDb;
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using DBHelper;
using IDAL;
using Module;


namespace AccessDAL
{

    public  class DataItem:IDataItem
    {
        public DataItem(string conn)
        {
            // Assigned through the type, so this replaces the connection used by all DataItem
            // instances, not just this one.
            DbHelperOleDb.connectionString = conn;
        }

        #region DataItem 成员

        public void UpdateContex(string key ,string name, string address)
        {
            // A null or empty key leaves the database untouched, so no update runs without a
            // device filter.
            if (string.IsNullOrEmpty(key))
                return;
            string sql = @"update tab_historicaldata set DevLocation=@DevLocation, DevName=@DevName where DevID=@DevID";
            // OleDb binds parameters by position, not by name, so this array must keep the same
            // order as the placeholders in the SQL above.
            OleDbParameter[] parameters = {
					new OleDbParameter("@DevLocation", OleDbType.VarChar),
					new OleDbParameter("@DevName", OleDbType.VarChar),
					new OleDbParameter("@DevID", OleDbType.VarChar)};
            // Null name or address is stored as an empty string rather than a database null.
            parameters[0].Value = address ?? "";
            parameters[1].Value = name ?? "";
            parameters[2].Value = key;
            try
            {
                DbHelperOleDb.ExecuteSql(sql, parameters);
            }
            catch (Exception ex)
            {
                // Only the message is kept; the new Exception replaces the original exception
                // type.
                throw new Exception(ex.Message);
            }
        }

        public void Add(DataItemInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_HistoricalData(");
            strSql.Append("DevID,DevType,DevAddress,DevModel,DevName,DevLocation,Temp,Humi,TempRange,HumiRange,ReadTime)");
            strSql.Append(" values (");
            strSql.Append("@DevID,@DevType,@DevAddress,@DevModel,@DevName,@DevLocation,@Temp,@Humi,@TempRange,@HumiRange,@ReadTime)");
            // The eleven parameters line up one to one, in order, with the column list and
            // placeholders above, because OleDb matches them by position.
            OleDbParameter[] parameters = {
					new OleDbParameter("@DevID", OleDbType.VarChar,255),
					new OleDbParameter("@DevType", OleDbType.Integer),
					new OleDbParameter("@DevAddress", OleDbType.VarChar,50),
					new OleDbParameter("@DevModel", OleDbType.VarChar,50),
					new OleDbParameter("@DevName", OleDbType.VarChar,255),
					new OleDbParameter("@DevLocation", OleDbType.VarChar,255),
					new OleDbParameter("@Temp", OleDbType.Single),
					new OleDbParameter("@Humi", OleDbType.Single),
					new OleDbParameter("@TempRange", OleDbType.VarChar,50),
					new OleDbParameter("@HumiRange", OleDbType.VarChar,50),
					new OleDbParameter("@ReadTime", OleDbType.Date)};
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
            parameters[10].Value = model.ReadTime;
            try
            {
                DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public bool Delete()
        {
            StringBuilder strSql = new StringBuilder();
            // No where clause, so every row of the table is removed.
            strSql.Append("delete from tab_HistoricalData ");
            try
            {
                int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
                // Returns true only when at least one row was deleted, so an already empty table
                // gives false just as a failed command does.
                if (rows > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public DataItemInfo GetModel()
        {
            StringBuilder strSql = new StringBuilder();
            // Ascending order by ReadTime makes the single row the oldest reading, not the newest.
            strSql.Append("select  top 1 DevID,DevType,DevAddress,DevModel,DevName,DevLocation,Temp,Humi,TempRange,HumiRange,ReadTime from tab_HistoricalData order by ReadTime");
            OleDbParameter[] parameters = {				
					};
            try
            {
                DataItemInfo model = new DataItemInfo();
                DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
                // No rows gives null; any query or parse error also gives null through the catch
                // below.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.DevID = ds.Tables[0].Rows[0]["DevID"].ToString();
                    // A database null turns into an empty string through ToString, so this test
                    // skips parsing null columns and leaves the model's default value in place.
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
                        // DateTime.Parse reads the ToString text of the stored value under the
                        // current culture.
                        model.ReadTime = DateTime.Parse(ds.Tables[0].Rows[0]["ReadTime"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Calls GetList with the same filter and parameters and turns each row into a DataItemInfo
        /// in ReadTime order. No matching rows gives an empty list, while any failure, including a
        /// parse error in one row, gives null and drops rows already read.
        /// </summary>
        public IList<DataItemInfo> GetDataItems(string strWhere, params IDataParameter[] parms)
        {
            IList<DataItemInfo> dhts = new List<DataItemInfo>();
            try
            {
                DataSet ds = GetList(strWhere, parms);
                DataTable xTable = ds.Tables[0];
                int n = xTable.Rows.Count;
                for (int i = 0; i < n; i++)
                {
                    DataItemInfo dht = new DataItemInfo();
                    dht.DevAddress = xTable.Rows[i]["DevAddress"].ToString();
                    dht.DevID = xTable.Rows[i]["DevID"].ToString();
                    dht.DevLocation = xTable.Rows[i]["DevLocation"].ToString();
                    dht.DevModel = xTable.Rows[i]["DevModel"].ToString();
                    dht.DevName = xTable.Rows[i]["DevName"].ToString();
                    dht.HumiRange = xTable.Rows[i]["HumiRange"].ToString();
                    dht.TempRange = xTable.Rows[i]["TempRange"].ToString();
                    // The empty-string checks on Temp, Humi, ReadTime and DevType skip null
                    // columns, which keep their default values.
                    if (xTable.Rows[i]["Temp"].ToString() != "")
                    {
                        dht.Temp = float.Parse(xTable.Rows[i]["Temp"].ToString());
                    }
                    if (xTable.Rows[i]["Humi"].ToString() != "")
                    {
                        dht.Humi = float.Parse(xTable.Rows[i]["Humi"].ToString());
                    }
                    if (xTable.Rows[i]["ReadTime"].ToString() != "")
                    {
                        dht.ReadTime = DateTime.Parse(xTable.Rows[i]["ReadTime"].ToString());
                    }
                    if (xTable.Rows[i]["DevType"].ToString() != "")
                    {
                        dht.DevType = int.Parse(xTable.Rows[i]["DevType"].ToString());
                    }
                    dhts.Add(dht);
                }
                return dhts;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere, params IDataParameter[] parms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevID,DevType,DevAddress,DevModel,DevName,DevLocation,Temp,Humi,TempRange,HumiRange,ReadTime ");
            strSql.Append(" FROM tab_HistoricalData ");
            // strWhere must not be null, because Trim is called on it; pass an empty or blank
            // string for no filter.
            if (strWhere.Trim() != "")
            {
                // The fragment goes into the SQL verbatim, and any placeholders in it bind to
                // parms by position.
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by ReadTime");
            // Each parameter is cast to OleDbParameter, so any other IDataParameter type throws
            // InvalidCastException here. With no parms the call passes an empty array.
            return DbHelperOleDb.Query(strSql.ToString(), Array.ConvertAll(parms, p => (OleDbParameter)p));
        }
       

        #endregion



    }
}
