/*
 * Stores and queries temperature and humidity readings in tab_data and maps rows to ItemInfo
 * objects. Each reading is tagged with a port number, a probe address, a parent id and a read
 * time. All methods share the static ACCESS connection set up by the constructor, and every reader
 * copies the same six columns into a new ItemInfo. Queries filter by port, probe address, value
 * ranges and read-time windows. Date bounds are written into the SQL as #date# literals, while
 * other values are bound as positional OleDb parameters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Text;
using DBHelper;
using Module;

namespace AccessDAL
{
    public class Item : IDAL.IItem
    {
        /// <summary>
        /// Points the shared static ACCESS helper at conn; all methods below use ACCESS.Connect
        /// afterwards.
        /// </summary>
        public Item(string conn)
        {
            ACCESS.ConnectDB(conn);
        }
        /// <summary>
        /// 添加数据
        /// </summary>
        public bool AddItem(ItemInfo item)
        {
            // The item's ID is written to _parentID, not to id. ReadTime is stored as its
            // ToString() text, so its format follows the current culture, and the readers turn it
            // back with Convert.ToDateTime.
            string sql = "insert into tab_Data (PortNo,Temp,Humidity,ReadDate,_parentID,_address) values(@portno,@temp,@humidity,@readdate,@_parentID,@_address)";
            // OleDb binds by position, so this order must match the placeholder order in the
            // values clause.
            OleDbParameter[] parms ={   
                new OleDbParameter("@portno",OleDbType.VarChar,5),
                new OleDbParameter("@temp",OleDbType.Single),
                new OleDbParameter("@humidity",OleDbType.Single),
                new OleDbParameter("@readdate",OleDbType.VarChar,50),
                new OleDbParameter("@_parentID",OleDbType.VarChar,50),
                new OleDbParameter("@_address",OleDbType.Integer),
            };
            parms[0].Value = item.PortNo;
            parms[1].Value = item.Temp;
            parms[2].Value = item.Humidity;
            parms[3].Value = item.ReadTime.ToString();
            parms[4].Value = item.ID;
            parms[5].Value = item.Address;
            int result = ACCESS.ExecuteNonQuery(ACCESS.Connect, sql, parms);
            if (result >= 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 查询列表数据
        /// </summary>
        public IList<ItemInfo> GetItem(int Pagesize, int page)
        {
            // Pages count back from the newest end, so page 0 holds the highest ids. When
            // page*Pagesize exceeds the row count, the method returns null instead of an empty
            // list.
            string countSql = "select count(id) from tab_data";
            object result = ACCESS.ExecuteScalar(ACCESS.Connect, countSql);
            if (page * Pagesize > Convert.ToInt64(result))
                return null;
            // Worked example: with 100 rows, Pagesize 10 and page 2, the subquery takes the top 80
            // ids, and the outer query returns the 10 highest of those in descending id order.
            string sql = "SELECT TOP " + Pagesize + " * FROM tab_data WHERE id in (select   top " + (Convert.ToInt32(result) - page * Pagesize) + " id  from tab_data) ORDER BY id DESC";
            IList<ItemInfo> list = new List<ItemInfo>();
         
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect,sql))
            {
                if (dr != null)
                {   
                    while (dr.Read())
                    {
                        ItemInfo item = new ItemInfo();
                        item.Humidity = Convert.ToSingle(dr["humidity"]);
                        item.Temp = Convert.ToSingle(dr["temp"]);
                        item.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        item.PortNo = dr["portno"].ToString();
                        item.ID = dr["id"].ToString();
                        item.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(item);
                    }
                    return list;
                }
                else
                    return null;       
            }

            
        }

        

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(string port, float tMax, float tMin, float hMax, float hMin, DateTime sT, DateTime eT)
        {
            // Deletes the readings that meet every condition at once: the optional port, the
            // inclusive temperature and humidity ranges, and an inclusive read-time window. A null
            // or empty port drops only the port condition. That condition is the only parameter
            // and comes first in the text, so the list order matches.
            StringBuilder sb = new StringBuilder();
            List<OleDbParameter> parms = new List<OleDbParameter>();
            sb.Append("delete from tab_data where");
            if (!string.IsNullOrEmpty(port))
            {
                sb.Append(" portno=@portno and");
                parms.Add(new OleDbParameter("@portno", port));
            }
            sb.Append(" temp >= " + tMin + " and  temp <=" + tMax);
            sb.Append(" and humidity >=" + hMin + " and humidity<=" + hMax);
            // Dates go between # marks as DateTime.ToString() text in the current culture, so the
            // text Access receives depends on that format.
            sb.Append(" and readdate>=#" + sT + "# and readdate<=#"+eT+"#");
            ACCESS.ExecuteNonQuery(ACCESS.Connect, sb.ToString(), parms.ToArray());
        }

        /// <summary>
        /// 查询列表数据
        /// </summary>
        public IList<ItemInfo> GetItem()
        {
            // Returns every reading, with no order or limit; null comes back only when the reader
            // is null.
            string sql="select * from tab_data";    
            IList<ItemInfo> list = new List<ItemInfo>();
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo item = new ItemInfo();
                        item.Humidity = Convert.ToSingle(dr["humidity"]);
                        item.Temp = Convert.ToSingle(dr["temp"]);
                        item.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        item.PortNo = dr["portno"].ToString();
                        item.ID = dr["id"].ToString();
                        item.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(item);
                    }
                    return list;
                }
            }
            return null;
        }

        public IList<ItemInfo> GetItem(string PortNo, DateTime time)
        {
            // Filters on the _address column, not PortNo, and binds the PortNo argument as an
            // Integer. The window runs from time through time plus 23:59:59, so a midnight time
            // covers its whole day. At most 900 rows return, oldest first.
            string sql = "select top 900 * from tab_data where [_address]=@address and [readdate]>=#" + time + "# and [readdate]<=#" + time.AddHours(23).AddMinutes(59).AddSeconds(59) + "# order by readdate";
            OleDbParameter[] parms ={   
                    new OleDbParameter("@address",OleDbType.Integer)
            };
            parms[0].Value = PortNo;
            IList<ItemInfo> list = new List<ItemInfo>();
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql, parms))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo item = new ItemInfo();
                        item.Humidity = Convert.ToSingle(dr["humidity"]);
                        item.Temp = Convert.ToSingle(dr["temp"]);
                        item.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        item.PortNo = dr["portno"].ToString();
                        item.ID = dr["id"].ToString();
                        item.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(item);
                    }
                    return list;
                }
                else
                    return null;
            }
        }

        public IList<ItemInfo> GetItem(string PortNo, DateTime time,DateTime time2)
        {
            // Works like the one-day overload but with an explicit inclusive window from time to
            // time2. If time2 is earlier than time, nothing matches.
            string sql = "select top 900 * from tab_data where [_address]=@address and [readdate]>=#" + time + "# and [readdate]<=#" + time2 + "# order by readdate";
            OleDbParameter[] parms ={   
                    new OleDbParameter("@address",OleDbType.Integer)
            };
            parms[0].Value = PortNo;
            IList<ItemInfo> list = new List<ItemInfo>();
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql, parms))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo item = new ItemInfo();
                        item.Humidity = Convert.ToSingle(dr["humidity"]);
                        item.Temp = Convert.ToSingle(dr["temp"]);
                        item.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        item.PortNo = dr["portno"].ToString();
                        item.ID = dr["id"].ToString();
                        item.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(item);
                    }
                    return list;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// 查询列表数据
        /// </summary>
        public IList<ItemInfo> GetItem(string portno)
        {
            // Matches the PortNo text column, unlike the date overloads, which match _address.
            string sql = "select * from tab_data where PortNo=@portno";
            OleDbParameter[] parms ={   
                    new OleDbParameter("@portno",OleDbType.VarChar)
            };
            parms[0].Value = portno;
            IList<ItemInfo> list = new List<ItemInfo>();
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sql, parms))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo item = new ItemInfo();
                        item.Humidity = Convert.ToSingle(dr["humidity"]);
                        item.Temp = Convert.ToSingle(dr["temp"]);
                        item.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        item.PortNo = dr["portno"].ToString();
                        item.ID = dr["id"].ToString();
                        item.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(item);
                    }
                    return list;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the same conditions as Delete but selects the matching readings instead of
        /// removing them.
        /// </summary>
        public IList<ItemInfo> Find(string port, float tMax, float tMin, float hMax, float hMin, DateTime sT, DateTime eT)
        {
            StringBuilder sb = new StringBuilder();
            IList<ItemInfo> list = new List<ItemInfo>();
            List<OleDbParameter> parms = new List<OleDbParameter>();
            sb.Append("select * from tab_data where");
            if (!string.IsNullOrEmpty(port))
            {
                sb.Append(" portno=@portno and");
                parms.Add(new OleDbParameter("@portno", port));
            }
            
            sb.Append(@" ([temp] >= " + tMin + " and  [temp] <=" + tMax);
            sb.Append(@") and (humidity >=" + hMin + " and humidity<=" + hMax);
            sb.Append(@") and (readdate>=#" + sT + "# and readdate<=#" + eT + "#)");

            // The closing parenthesis lets "order by readdate" follow without a space. Results
            // come back oldest first; no match gives an empty list, and a null reader gives null.
            using (OleDbDataReader dr = ACCESS.ExecuteReader(ACCESS.Connect, sb.ToString() + "order by readdate", parms.ToArray()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo item = new ItemInfo();
                        item.Humidity = Convert.ToSingle(dr["humidity"]);
                        item.Temp = Convert.ToSingle(dr["temp"]);
                        item.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        item.PortNo = dr["portno"].ToString();
                        item.ID = dr["id"].ToString();
                        item.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(item);
                    }
                    return list;
                }
            }
            return null;
        }
    }
}
