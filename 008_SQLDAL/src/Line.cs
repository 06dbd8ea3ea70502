/*
 * Data access for tab_line, a tree of named lines in which each row points to its parent through
 * parentid. The constructor hands the connection string to the static SQLHelper, and all methods
 * use SQLHelper.Connect. Besides adding, renaming, deleting and fetching a single row or the
 * children of a parent, the class builds full paths. GetFullPath climbs the parent links
 * recursively, one query per level, to build a backslash-separated path from the root down to a
 * given line.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DBHelper;
using Module;

namespace SQLDAL
{
    public class Line:IDAL.ILine
    {
        public Line(string conn)
        {
            SQLHelper.ConnectDB(conn);
        }

        #region ILine 成员

        /// <summary>
        /// Inserts a child under item.ParentID named item.Name and returns true when a row was
        /// added. There is no try block here, so a null item throws to the caller.
        /// </summary>
        public bool AddLine(Module.LineInfo item)
        {
            string strSql = "insert into tab_line (parentid,lname) values(@parentid,@lname)";

            SqlParameter[] parm={
                                    new SqlParameter("@parentid",SqlDbType.Int),
                                    new SqlParameter("@lname",SqlDbType.VarChar,255)
                                };
            parm[0].Value = item.ParentID;
            parm[1].Value = item.Name;

            int rows = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strSql, parm);
            if (rows >= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only the name can change; the parent link stays as it is. Returns false when no row has
        /// the given ID.
        /// </summary>
        public bool EditLine(Module.LineInfo item)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("update tab_line set ");
            sbSql.Append("lname=@lname ");
            sbSql.Append("where id=@id");

            SqlParameter[] parm =
                                {
                                    new SqlParameter("@lname",SqlDbType.VarChar,255),
                                    new SqlParameter("@id",SqlDbType.Int)
                                };
            parm[0].Value = item.Name;
            parm[1].Value = item.ID;

            int rows = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, sbSql.ToString(), parm);
            if (rows >= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes one row by id. Rows whose parentid points to it are not touched here, and the
        /// affected-row count is discarded.
        /// </summary>
        public void Delete(string id)
        {
            string strSql = "delete from tab_line where [id]=@id";
            SqlParameter[] parm =
                                {
                                    new SqlParameter("@id",SqlDbType.Int)
                                };
            parm[0].Value = id;
            SQLHelper.ExecuteNonQuery(SQLHelper.Connect,strSql,parm);
        }

        /// <summary>
        /// Returns the first matching line, or null for a null or empty id, a missing reader or no
        /// row. The loop body returns on its first pass, so it acts as a single if.
        /// </summary>
        public Module.LineInfo GetModule(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            string strSql = "select * from tab_line where id=@id";
            SqlParameter[] parm =
                                {
                                    new SqlParameter("@id",SqlDbType.Int)
                                };
            parm[0].Value = id;
            SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql, parm);
            if (dtreader != null)
            {
                    while (dtreader.Read())
                    {
                        LineInfo line = new LineInfo();
                        // int.Parse on the text form throws for a NULL parentid or id, since
                        // DBNull reads as empty text.
                        line.ParentID = int.Parse(dtreader["parentid"].ToString());
                        line.Name = dtreader["lname"].ToString();
                        line.ID = int.Parse(dtreader["id"].ToString());
                        dtreader.Close();
                        return line;
                    }
                    dtreader.Close();
            }
            return null;
        }

        /// <summary>
        /// A null or empty id lists every line; otherwise only the direct children of that parent,
        /// not deeper descendants. The empty parameter array lets both branches share one
        /// ExecuteReader call. Returns null when no reader comes back.
        /// </summary>
        public IList<Module.LineInfo> GetModuleForParentID(string id)
        {
            string strSql="";
            SqlParameter[] parm = new SqlParameter[0];
            if(string.IsNullOrEmpty(id))
            {
                strSql = "select * from tab_line";
            }

            else
            {
                strSql = "select * from tab_line where parentid=@parentid";
                parm = new SqlParameter[] { new SqlParameter("@parentid", SqlDbType.Int) };
                parm[0].Value = id;
            }
            SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql, parm);
            IList<Module.LineInfo > list = new List<LineInfo>();
            if (dtreader != null)
            {
                    while (dtreader.Read())
                    {
                        LineInfo line = new LineInfo();
                        line.ParentID = int.Parse(dtreader["parentid"].ToString());
                        line.Name = dtreader["lname"].ToString();
                        line.ID = int.Parse(dtreader["id"].ToString());
                        list.Add(line);
                    }
                    dtreader.Close();
                    return list;
            }
            else
            {
                return null;
            }
        }

        public string GetFullPath(string id, ref string name)
        {
            // An empty id or "0" ends the climb without changing name. Recursive calls ignore
            // their return values, so only name carries the result upward.
            if (string.IsNullOrEmpty(id))
                return "";
            if (id == "0")
                return "";
            string strSql = "select * from tab_line where id=@id";
            SqlParameter[] parm =
                                {
                                    new SqlParameter("@id",SqlDbType.Int)
                                };
            parm[0].Value = id;
            SqlDataReader dtreader = SQLHelper.ExecuteReader(SQLHelper.Connect, strSql, parm);
            if (dtreader != null)
            {
                    while (dtreader.Read())
                    {
                        string cid = dtreader["parentid"].ToString();
                        name = dtreader["lname"].ToString() + @"\" + name;
                        int parentid = 0;
                        // A NULL parentid reads as empty text, fails TryParse and stops the
                        // recursion at this level.
                        if (int.TryParse(cid, out parentid))
                        {
                            GetFullPath(cid, ref name);

                        }
                    }
                    dtreader.Close();
            }
            // Drops the one trailing backslash. A name of one character or less is returned
            // unchanged.
            if(name.Length>1)
            return name.Substring(0,name.Length -1);
            return name;

        }

        #endregion
    }
}
