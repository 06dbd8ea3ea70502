/*
 * Stores and reads rows of the tab_CurData table through the static DbHelperOleDb helper, mapping
 * each of the eight C_ columns to a field of Module.CurDataInfo. The constructor sets the helper's
 * shared connection string, so it must run before any other call, and each new instance overwrites
 * that string for all instances. UpdateDev picks Update or Add by first checking whether a row
 * with the model's ID exists. Update and both Delete overloads report success by the affected row
 * count. GetModel and the two GetList overloads read rows back, and GetList splices
 * caller-supplied filter and ordering text into its query.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using DBHelper;
using System.Data.OleDb;


namespace AccessDAL
{
  public class CurData : IDAL.ICurData
  {
    public CurData(string conn)
    {
      // A static field on the helper, so the last connection string passed to any CurData is the
      // one every instance uses.
      DbHelperOleDb.connectionString = conn;
    }

    /// <summary>
    /// Acts as an upsert keyed on C_ID. It runs one existence query and then either an update or an
    /// insert, so two round trips happen per call.
    /// </summary>
    public void UpdateDev(Module.CurDataInfo model)
    {
      string sql = "select * from tab_CurData where C_ID=@C_ID";
      OleDbParameter[] idParameters = { new OleDbParameter("@C_ID", OleDbType.VarChar, 50) };
      // A null ID is sent as DBNull so the query still runs and normally finds no row, which leads
      // to Add.
      idParameters[0].Value = (object)model.ID ?? DBNull.Value;
      if (DbHelperOleDb.Exists(sql, idParameters))
      {
        Update(model);
      }
      else
      {
        Add(model);
      }
    }
    public void Add(Module.CurDataInfo model)
    {
      StringBuilder strSql1 = new StringBuilder();
      strSql1.Append("insert into tab_CurData(");
      strSql1.Append("C_ID,C_Name,C_Address,C_Location,C_Temp,C_Humi,C_Static,C_Memo)");
      strSql1.Append(" values (");
      strSql1.Append("@C_ID,@C_Name,@C_Address,@C_Location,@C_Temp,@C_Humi,@C_Static,@C_Memo)");
      // OleDb binds parameters by position, so this array must stay in the same order as the
      // column list above.
      OleDbParameter[] parameters ={
                    new OleDbParameter("@C_ID", OleDbType.VarChar,50),
                    new OleDbParameter("@C_Name", OleDbType.VarChar,255),
                    new OleDbParameter("@C_Address", OleDbType.Integer),
                    new OleDbParameter("@C_Location", OleDbType.VarChar,50),
          new OleDbParameter("@C_Temp", OleDbType.Single),
          new OleDbParameter("@C_Humi", OleDbType.Single),
          new OleDbParameter("@C_Static", OleDbType.VarChar,50),
          new OleDbParameter("@C_Memo", OleDbType.VarChar,255)};
      // Values are assigned as they stand, with no null-to-DBNull mapping like the one in
      // UpdateDev.
      parameters[0].Value = model.ID;
      parameters[1].Value = model.Name;
      parameters[2].Value = model.Address;
      parameters[3].Value = model.Location;
      parameters[4].Value = model.Temp;
      parameters[5].Value = model.Humi;
      parameters[6].Value = model.Static;
      parameters[7].Value = model.Memo;

      DbHelperOleDb.ExecuteSql(strSql1.ToString(), parameters);
    }
    /// <summary>
    /// Rewrites every column of the row matching the model's ID. It returns true when at least one
    /// row changed and false when no row matched.
    /// </summary>
    public bool Update(Module.CurDataInfo model)
    {
      StringBuilder strSql1 = new StringBuilder();
      strSql1.Append("update tab_CurData set ");
      strSql1.Append("C_ID=@C_ID,");
      strSql1.Append("C_Name=@C_Name,");
      strSql1.Append("C_Address=@C_Address,");
      strSql1.Append("C_Location=@C_Location,");
      strSql1.Append("C_Temp=@C_Temp,");
      strSql1.Append("C_Humi=@C_Humi,");
      strSql1.Append("C_Static=@C_Static,");
      strSql1.Append("C_Memo=@C_Memo");
      strSql1.Append(" where ");
      strSql1.Append("C_ID= @C_ID");
      // The order here must match the SET list, because OleDb matches parameters by position and
      // not by name.
      OleDbParameter[] parameters ={
                    new OleDbParameter("@C_ID", OleDbType.VarChar,50),
                    new OleDbParameter("@C_Name", OleDbType.VarChar,255),
                    new OleDbParameter("@C_Address",OleDbType.Integer,4),
                    new OleDbParameter("@C_Location", OleDbType.VarChar,50),
          new OleDbParameter("@C_Temp", OleDbType.Single,8),
          new OleDbParameter("@C_Humi", OleDbType.Single,8),
          new OleDbParameter("@C_Static", OleDbType.VarChar,50),
          new OleDbParameter("@C_Memo", OleDbType.VarChar,255)};
      parameters[0].Value = model.ID;
      parameters[1].Value = model.Name;
      parameters[2].Value = model.Address;
      parameters[3].Value = model.Location;
      parameters[4].Value = model.Temp;
      parameters[5].Value = model.Humi;
      parameters[6].Value = model.Static;
      parameters[7].Value = model.Memo;

      int rows = DbHelperOleDb.ExecuteSql(strSql1.ToString(), parameters);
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
    /// Returns false when no row has this ID. A null id is sent as DBNull.
    /// </summary>
    public bool Delete(string id)
    {

      StringBuilder strSql = new StringBuilder();
      strSql.Append("delete from tab_CurData ");
      strSql.Append(" where");
      strSql.Append(" C_ID=@C_ID");
      OleDbParameter[] parameters = { new OleDbParameter("@C_ID", OleDbType.VarChar, 50) };
      parameters[0].Value = (object)id ?? DBNull.Value;

      int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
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
    /// Has no WHERE clause, so it removes every row. It returns false only when the table was
    /// already empty.
    /// </summary>
    public bool Delete()
    {
      StringBuilder strSql = new StringBuilder();
      strSql.Append("delete from tab_CurData ");
      OleDbParameter[] parameters = { };

      int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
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
    /// Reads one row with no ORDER BY, so which row comes back is up to the database. It returns
    /// null when the table is empty.
    /// </summary>
    public Module.CurDataInfo GetModel()
    {

      StringBuilder strSql = new StringBuilder();
      strSql.Append("select  top 1 C_ID,C_Name,C_Address,C_Location,C_Temp,C_Humi,C_Static,C_Memo from tab_CurData ");
      OleDbParameter[] parameters = { };

      Module.CurDataInfo model = new Module.CurDataInfo();
      DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
      if (ds.Tables[0].Rows.Count > 0)
      {
        model.ID = ds.Tables[0].Rows[0]["C_ID"].ToString();
        model.Name = ds.Tables[0].Rows[0]["C_Name"].ToString();
        // A DBNull cell gives "" from ToString, so empty numeric columns are skipped and keep the
        // model's default values instead of failing in int.Parse.
        if (ds.Tables[0].Rows[0]["C_Address"].ToString() != "")
        {
          model.Address = int.Parse(ds.Tables[0].Rows[0]["C_Address"].ToString());
        }
        model.Location = ds.Tables[0].Rows[0]["C_Location"].ToString();
        if (ds.Tables[0].Rows[0]["C_Temp"].ToString() != "")
        {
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
    /// A blank or whitespace strWhere returns all rows. Any other text is appended verbatim after
    /// WHERE.
    /// </summary>
    public DataSet GetList(string strWhere)
    {
      StringBuilder strSql = new StringBuilder();
      strSql.Append("select C_ID,C_Name,C_Address,C_Location,C_Temp,C_Humi,C_Static,C_Memo ");
      strSql.Append(" FROM tab_CurData ");
      if (strWhere.Trim() != "")
      {
        strSql.Append(" where " + strWhere);
      }
      return DbHelperOleDb.Query(strSql.ToString());
    }

    /// <summary>
    /// If Top is 0 or less, no TOP clause is added. For example, Top = 5 gives "select  top 5
    /// C_ID,...". filedOrder always follows "order by", so callers must pass a column list.
    /// </summary>
    public DataSet GetList(int Top, string strWhere, string filedOrder)
    {
      StringBuilder strSql = new StringBuilder();
      strSql.Append("select ");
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
      strSql.Append(" order by " + filedOrder);

      return DbHelperOleDb.Query(strSql.ToString());
    }
  }
}
