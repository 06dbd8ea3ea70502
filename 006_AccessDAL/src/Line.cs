/*
 * Maintains a tree of lines in tab_line, where each row points to its parent through parentid, and
 * sends every command through DBHelper.ACCESS. Besides add, rename, delete and lookups by id or by
 * parent, GetFullPath climbs the parentid chain recursively to build a backslash-separated path
 * from the top ancestor down to the given line. Ids arrive as strings and are bound as values of
 * Integer parameters, which leaves the conversion to OleDb.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace AccessDAL
{
    public class Line:IDAL.ILine
    {
        public Line(string conn)
        {
            DBHelper.ACCESS.ConnectDB(conn);
            
        }
        public bool AddLine(Module.LineInfo item)
        {
            string strSql = @"insert into tab_line (parentid,lname) values(@parentid,@lname)";
            System.Data.OleDb.OleDbParameter[] paras=
            {
                new System.Data.OleDb.OleDbParameter("@parentid",System.Data.OleDb.OleDbType.Integer),
                new System.Data.OleDb.OleDbParameter("@lname",System.Data.OleDb.OleDbType.VarChar,255)
            };
            paras[0].Value = item.ParentID;
            paras[1].Value = item.Name;
            int result = DBHelper.ACCESS.ExecuteNonQuery(DBHelper.ACCESS.Connect, strSql,paras);
            if (result>=1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only the name changes and parentid is left as it is, so this method cannot move a line
        /// within the tree.
        /// </summary>
        public bool EditLine(Module.LineInfo item)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("update tab_line set ");
            sb.Append("lname=@lname ");
            sb.Append("where id=@id");
            System.Data.OleDb.OleDbParameter[] paras=
            {
                new System.Data.OleDb.OleDbParameter("@lname",System.Data.OleDb.OleDbType.VarChar,255),
                new System.Data.OleDb.OleDbParameter("@id",System.Data.OleDb.OleDbType.Integer)
            };
            paras[0].Value = item.Name;
            paras[1].Value = item.ID;
            int result = DBHelper.ACCESS.ExecuteNonQuery(DBHelper.ACCESS.Connect, sb.ToString(),paras);
            if (result>=1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The affected-row count is discarded, so the caller gets no indication of whether a row
        /// was removed.
        /// </summary>
        public void Delete(string id)
        {
            string strSql = "delete * from tab_line where [id]=@id";
            System.Data.OleDb.OleDbParameter[] paras=
            {
                new System.Data.OleDb.OleDbParameter("@id",System.Data.OleDb.OleDbType.Integer)
            };
            paras[0].Value = id;
            DBHelper.ACCESS.ExecuteNonQuery(DBHelper.ACCESS.Connect, strSql,paras);
        }
        /// <summary>
        /// Returns the first matching row as a LineInfo, or null when id is empty, the reader is
        /// null or no row matches.
        /// </summary>
        public Module.LineInfo GetModule(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            string strSql = "select * from tab_line where id=@id";
            System.Data.OleDb.OleDbParameter[] paras=
            {
                new System.Data.OleDb.OleDbParameter("@id",System.Data.OleDb.OleDbType.Integer)
            };
            paras[0].Value = id;
			using (System.Data.OleDb.OleDbDataReader reader = DBHelper.ACCESS.ExecuteReader(DBHelper.ACCESS.Connect, strSql, paras))
			{
				if (reader != null)
				{
					while (reader.Read())
					{
						Module.LineInfo item = new Module.LineInfo();
						item.ParentID = int.Parse(reader["parentid"].ToString());
						item.Name = reader["lname"].ToString();
						item.ID = int.Parse(reader["id"].ToString());
						return item;
					}
				}
				return null;
			}
        }
        /// <summary>
        /// An empty id selects all lines, using an empty parameter array; otherwise only the direct
        /// children of that parent are selected. A null reader gives null, whereas no matching rows
        /// give an empty list.
        /// </summary>
        public IList<Module.LineInfo> GetModuleForParentID(string id)
        {
            string strSql;
            System.Data.OleDb.OleDbParameter[] paras;
            if (string.IsNullOrEmpty(id))
            {
                strSql = "select * from tab_line";
                paras = new System.Data.OleDb.OleDbParameter[0];
            }
            else
            {
                strSql = "select * from tab_line where parentid=@parentid";
                paras = new System.Data.OleDb.OleDbParameter[]
                {
                    new System.Data.OleDb.OleDbParameter("@parentid",System.Data.OleDb.OleDbType.Integer)
                };
                paras[0].Value = id;
            }
            using (System.Data.OleDb.OleDbDataReader reader=DBHelper.ACCESS.ExecuteReader(DBHelper.ACCESS.Connect,strSql,paras))
            {
                IList<Module.LineInfo> result = new List<Module.LineInfo>();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Module.LineInfo item = new Module.LineInfo();
                        item.ParentID = int.Parse(reader["parentid"].ToString());
                        item.Name = reader["lname"].ToString();
                        item.ID = int.Parse(reader["id"].ToString());
                        result.Add(item);
                    }
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Recursive. Each level prepends its lname plus a backslash to name, then recurses on its
        /// parentid. It stops at an empty or "0" id, or at a parentid that is not an integer. With
        /// rows 3 Pump→2, 2 Floor→1 and 1 Plant→0, and name starting empty, name becomes Pump\ then
        /// Floor\Pump\ then Plant\Floor\Pump\. The outermost call then drops the last character and
        /// returns Plant\Floor\Pump.
        /// </summary>
        public string GetFullPath(string id, ref string name)
        {
            if (string.IsNullOrEmpty(id))
            {
                return "";
            }
            // An id of 0 ends the recursion just like an empty id.
            if (id == "0")
            {
                return "";
            }
            string strSql = "select * from tab_line where id=@id";
            System.Data.OleDb.OleDbParameter[] paras=
            {
                new System.Data.OleDb.OleDbParameter("@id",System.Data.OleDb.OleDbType.Integer)
            };
            paras[0].Value = id;
            using (System.Data.OleDb.OleDbDataReader reader= DBHelper.ACCESS.ExecuteReader(DBHelper.ACCESS.Connect,strSql,paras))
            {
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        string parentId = reader["parentid"].ToString();
                        name = reader["lname"].ToString() + @"\" + name;
                        int parsedParentId = 0;
                        if (int.TryParse(parentId, out parsedParentId))
                        {
                            // The inner call's return value is ignored. Only its changes to the
                            // shared name matter, and inner calls never trim name itself.
                            GetFullPath(parentId, ref name);
                        }
                    }
                }
            }
            // Trimming applies to the returned value only, so the caller's ref name still ends
            // with the separator. A one-character name is returned untrimmed.
            if (name.Length > 1)
            {
                return name.Substring(0, name.Length - 1);
            }
            else
            {
                return name;
            }
        }
    }
}
