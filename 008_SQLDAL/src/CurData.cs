/*
 * Stores and reads rows of tab_CurData, one row per C_ID holding name, address, location,
 * temperature, humidity, C_Static and memo. UpdateDev is an upsert: it checks whether a row with
 * the model's ID exists and then hands the model to Update or Add. Every statement goes through
 * DBHelper.SQLHelper, and the constructor sets that helper's connection string on the type itself.
 * Single-row writes bind their values as typed parameters. The two GetList overloads paste
 * caller-supplied filter and ordering text into the statement verbatim.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using DBHelper;

namespace SQLDAL
{
    /// <summary>
    /// 数据访问类:CurData
    /// </summary>
    public class CurData : IDAL.ICurData
    {
        /// <summary>
        /// The connection string is assigned on the SQLHelper type, not on this instance, so
        /// constructing any CurData or Ring later changes the database used by every existing
        /// instance.
        /// </summary>
        public CurData(string conn)
        {
            DBHelper.SQLHelper.connectionString = conn;
        }

        /// <summary>
        /// 包含更新项，如果不存在则添加
        /// </summary>
        public void UpdateDev(Module.CurDataInfo model)
        {
            // Only C_ID is tested, so the choice between Update and Add depends on the ID alone;
            // the other fields of an existing row are overwritten whatever they hold.
            string strSql = "select * from tab_CurData where C_ID=@C_ID";
            SqlParameter[] parameters = {
					new SqlParameter("@C_ID", SqlDbType.VarChar,50)};
            parameters[0].Value = model.ID;
            if (DBHelper.SQLHelper.Exists(strSql, parameters))
            {
                 Update(model);
            }
            else
            {
                Add(model);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(Module.CurDataInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_CurData(");
            strSql.Append("C_ID,C_Name,C_Address,C_Location,C_Temp,C_Humi,C_Static,C_Memo)");
            strSql.Append(" values (");
            strSql.Append("@C_ID,@C_Name,@C_Address,@C_Location,@C_Temp,@C_Humi,@C_Static,@C_Memo)");
            // The array positions 0 to 7 are filled by index below, so the order here must match
            // the Value assignments or values land in the wrong columns.
            SqlParameter[] parameters = {
					new SqlParameter("@C_ID", SqlDbType.VarChar,50),
					new SqlParameter("@C_Name", SqlDbType.VarChar,255),
					new SqlParameter("@C_Address", SqlDbType.Int),
					new SqlParameter("@C_Location", SqlDbType.VarChar,50),
					new SqlParameter("@C_Temp", SqlDbType.Float),
					new SqlParameter("@C_Humi", SqlDbType.Float),
					new SqlParameter("@C_Static", SqlDbType.VarChar,50),
					new SqlParameter("@C_Memo", SqlDbType.VarChar,255)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Address;
            parameters[3].Value = model.Location;
            // Temp and Humi are bound as SqlDbType.Float, the SQL double-precision type, although
            // the model passes them in from its own fields.
            parameters[4].Value = model.Temp;
            parameters[5].Value = model.Humi;
            parameters[6].Value = model.Static;
            parameters[7].Value = model.Memo;

            // The count returned by ExecuteSql is discarded, so Add reports neither success nor
            // the number of rows written.
            DBHelper.SQLHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Module.CurDataInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_CurData set ");
            // C_ID is set from the same @C_ID parameter used in the where clause, so an update
            // writes the key back unchanged and can never move a row to a new ID.
            strSql.Append("C_ID=@C_ID,");
            strSql.Append("C_Name=@C_Name,");
            strSql.Append("C_Address=@C_Address,");
            strSql.Append("C_Location=@C_Location,");
            strSql.Append("C_Temp=@C_Temp,");
            strSql.Append("C_Humi=@C_Humi,");
            strSql.Append("C_Static=@C_Static,");
            strSql.Append("C_Memo=@C_Memo");
            strSql.Append(" where ");
            strSql.Append("C_ID= @C_ID");
            SqlParameter[] parameters = {
					new SqlParameter("@C_ID", SqlDbType.VarChar,50),
					new SqlParameter("@C_Name", SqlDbType.VarChar,255),
					new SqlParameter("@C_Address", SqlDbType.Int),
					new SqlParameter("@C_Location", SqlDbType.VarChar,50),
					new SqlParameter("@C_Temp", SqlDbType.Float),
					new SqlParameter("@C_Humi", SqlDbType.Float),
					new SqlParameter("@C_Static", SqlDbType.VarChar,50),
					new SqlParameter("@C_Memo", SqlDbType.VarChar,255)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Address;
            parameters[3].Value = model.Location;
            parameters[4].Value = model.Temp;
            parameters[5].Value = model.Humi;
            parameters[6].Value = model.Static;
            parameters[7].Value = model.Memo;

            // Zero rows means no row had this ID, and the method returns false instead of
            // inserting; UpdateDev is the path that adds missing rows.
            int rows = DBHelper.SQLHelper.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_CurData ");
            strSql.Append(" where");
            strSql.Append(" C_ID=@C_ID");
            SqlParameter[] parameters = {
					new SqlParameter("@C_ID", SqlDbType.VarChar,50)};
            parameters[0].Value = id;

            // Returns false when no row matched the ID, so deleting an unknown ID is reported but
            // not an error.
            int rows = DBHelper.SQLHelper.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除全部数据
        /// </summary>
        public bool Delete()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_CurData ");
            // The statement has no where clause, so every row is removed; the result is false when
            // the table was already empty.
            SqlParameter[] parameters = { };

            int rows = DBHelper.SQLHelper.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Module.CurDataInfo GetModel()
        {
            StringBuilder strSql = new StringBuilder();
            // Top 1 without an order by lets the server pick which row comes back when the table
            // holds several, so this only identifies a specific row when the table holds one.
            strSql.Append("select  top 1 C_ID,C_Name,C_Address,C_Location,C_Temp,C_Humi,C_Static,C_Memo from tab_CurData ");
            SqlParameter[] parameters = { };
            // The new model is returned only when a row is found; an empty table yields null, not
            // an empty model.
            Module.CurDataInfo model = new Module.CurDataInfo();
            DataSet ds = DBHelper.SQLHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.ID = ds.Tables[0].Rows[0]["C_ID"].ToString();
                model.Name = ds.Tables[0].Rows[0]["C_Name"].ToString();
                // A database null turns into an empty string through ToString, so the check leaves
                // Address at its default instead of letting int.Parse throw.
                if (ds.Tables[0].Rows[0]["C_Address"].ToString() != "")
                {
                    model.Address = int.Parse(ds.Tables[0].Rows[0]["C_Address"].ToString());
                }
                model.Location = ds.Tables[0].Rows[0]["C_Location"].ToString();
                if (ds.Tables[0].Rows[0]["C_Temp"].ToString() != "")
                {
                    // The SQL float arrives as a double and is narrowed to float here, so a stored
                    // 23.456789012 comes back as about 23.45679.
                    model.Temp = float.Parse(ds.Tables[0].Rows[0]["C_Temp"].ToString());
                }
                if (ds.Tables[0].Rows[0]["C_Humi"].ToString() != "")
                {
                    model.Humi = float.Parse(ds.Tables[0].Rows[0]["C_Humi"].ToString());
                }
                model.Static = ds.Tables[0].Rows[0]["C_Static"].ToString();
                model.Memo = ds.Tables[0].Rows[0]["C_Memo"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select C_ID,C_Name,C_Address,C_Location,C_Temp,C_Humi,C_Static,C_Memo ");
            strSql.Append(" FROM tab_CurData ");
            // strWhere must not be null, since Trim is called on it; pass an empty or blank string
            // to get every row.
            if (strWhere.Trim() != "")
            {
                // The filter is appended as written, e.g. "C_Temp > 30" gives "... FROM
                // tab_CurData  where C_Temp > 30", so it must be valid SQL over these columns.
                strSql.Append(" where " + strWhere);
            }
            return DBHelper.SQLHelper.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of zero or less leaves out the limit and returns all matching rows; Top 5 yields
            // "select  top 5 C_ID,...".
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" C_ID,C_Name,C_Address,C_Location,C_Temp,C_Humi,C_Static,C_Memo ");
            strSql.Append(" FROM tab_CurData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The order by clause is always appended, so filedOrder must name at least one column;
            // an empty value leaves the statement ending in a bare "order by".
            strSql.Append(" order by " + filedOrder);
            return DBHelper.SQLHelper.Query(strSql.ToString());
        }

    }
}
