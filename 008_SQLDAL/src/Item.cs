/*
 * Stores and queries sensor readings (temperature, humidity, read time, port number and address)
 * in tab_data through SQLHelper, plus a conditional delete. AddItem writes one ItemInfo; the
 * GetItem overloads, the paged GetItem and Find each run a select and map every row into a new
 * ItemInfo with the same six conversions. Find and Delete assemble their statement from fixed
 * fragments and an optional port test, passing all values as parameters. The constructor hands the
 * connection string to SQLHelper.ConnectDB, and every method then works through SQLHelper.Connect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using IDAL;
using DBHelper;
using Module;

namespace SQLDAL
{
    /// <summary>
    /// 类名：Item
    ///作用：数据库操作类
    /// </summary>
    public class Item : IItem
    {
        public Item(string conn)
        {
            //链接数据库
            SQLHelper.ConnectDB(conn);
        }

       /// <summary>
       /// 说明：添加一条数据
       /// </summary>
       /// <param name="item"></param>
       /// <returns></returns>
        public bool AddItem(ItemInfo item)
        {
            //sql语句
            string strsql = "insert into tab_Data (PortNo,Temp,Humidity,ReadDate,_parentID,_address) values(@portno,@temp,@humidity,@readdate,@_parentID,@_address)";  
            //参数集合
            SqlParameter[] para = new SqlParameter[]
            {
                new SqlParameter ("@portno",SqlDbType.VarChar,5),
                new SqlParameter("@temp",SqlDbType.Float),
                 new SqlParameter("@humidity",SqlDbType.Float),
                 new SqlParameter("@readdate",SqlDbType.VarChar,50),
                 new SqlParameter("@_parentID",SqlDbType.VarChar,50),
                 new SqlParameter("@_address",SqlDbType.Int)
         
            };
            // Values are set by index, so the parameter array order above must match these lines.
            para[0].Value = item.PortNo;
            para[1].Value = item.Temp;
            para[2].Value =item.Humidity;
            // The read time is stored as its ToString() text in a VarChar parameter; the query
            // methods turn it back with Convert.ToDateTime, so the stored text must stay in a form
            // that conversion accepts.
            para[3].Value = item.ReadTime.ToString();
            // ItemInfo.ID is written into _parentID here, while the query methods fill ItemInfo.ID
            // from the id column instead.
            para[4].Value = item.ID;
            para[5].Value = item.Address;

            //执行sql命令 插入数据
            int res = SQLHelper.ExecuteNonQuery(SQLHelper.Connect, strsql, para);
            // True when at least one row was inserted.
            if (res >= 1)
            {
                return true;
            }
            else
                return false;
        }

       /// <summary>
       /// 说明：得到数据库中存在的数据--分页
       /// </summary>
       /// <returns></returns>
        public IList<ItemInfo> GetItem(int Pagesize, int page)
        {   
            //得到总的数据量
            string sqlcount = "select count(id) from tab_data";
            // The total row count drives both the end-of-data test and the size of the inner TOP
            // below.
            object count = SQLHelper.ExecuteScalar(SQLHelper.Connect, sqlcount);
            //当总的数据量小于查询开始的值 返回空
            if (page * Pagesize > Convert.ToInt64(count))
            {
                return null;
            }
            //sql语句
            string strsql = "SELECT TOP " + Pagesize +
                " * FROM tab_data WHERE id in (select   top " +
               (Convert.ToInt32(count) - page * Pagesize) + " id  from tab_data ORDER BY id) ORDER BY id DESC";
            //存放读出的数据
            IList<ItemInfo> list = new List<ItemInfo>();
            //执行查询语句
            using (SqlDataReader dr = SQLHelper.ExecuteReader(SQLHelper.Connect, strsql))
            {
                //判断是否读到数据，并将数据库的数据再转化到对象中
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo info = new ItemInfo();
                        info.Humidity = Convert.ToSingle( dr["humidity"]);
                        info.Temp = Convert.ToSingle(dr["temp"]);
                        // Convert.ToSingle, ToDateTime and ToInt32 throw on DBNull, so a single
                        // row with a null temp, humidity, readdate or _address aborts the whole
                        // read.
                        info.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        info.PortNo = dr["portno"].ToString();
                        info.ID = dr["id"].ToString();
                        info.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(info);
                    }
                    dr.Close();
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Removes readings matching every condition; all ranges are inclusive at both ends, and
        /// the port test is added only for a non-empty port. The deleted row count is not returned.
        /// </summary>
        public void Delete(string port, float tMax, float tMin, float hMax, float hMin, DateTime sT, DateTime eT)
        {
            StringBuilder sqlstring = new StringBuilder();
            List<SqlParameter> para = new List<SqlParameter>();
            sqlstring.Append("delete from tab_data where");
            //端口不为空的时候
            if (!string.IsNullOrEmpty(port))
            {
                // The trailing "and" joins this test to the temperature range appended next, so
                // the fragments must stay in this order.
                sqlstring.Append(" portno=@port and");
                para.Add(new SqlParameter("@port", port));
            }
            sqlstring.Append(" temp >= @tMin and  temp <=@tMax");
            sqlstring.Append(" and humidity >=@hMin and humidity<=@hMax");
            sqlstring.Append(" and readdate>=@sT and readdate<=@eT");
            para.Add(new SqlParameter("@tMin", tMin));
            para.Add(new SqlParameter("@tMax", tMax));
            para.Add(new SqlParameter("@hMin", hMin));
            para.Add(new SqlParameter("@hMax", hMax));
            para.Add(new SqlParameter("@sT", sT));
            para.Add(new SqlParameter("@eT", eT));
            SQLHelper.ExecuteNonQuery(SQLHelper.Connect, sqlstring.ToString(), para.ToArray());
        }

        /// <summary>
        /// 说明：得到数据库中存在的数据--不分页
        /// </summary>
        /// <returns></returns>
        public IList<ItemInfo> GetItem()
        {
            //sql语句
            string strsql = "select * from tab_data";
            //存放读出的数据
            IList<ItemInfo> list = new List<ItemInfo>();
            //执行查询语句
            using (SqlDataReader dr = SQLHelper.ExecuteReader(SQLHelper.Connect, strsql))
            {
                //判断是否读到数据，并将数据库的数据再转化到对象中
                if (dr != null)
                {
                    // All of tab_data is read into memory with no limit and no order clause; a
                    // null reader returns null, as in the other query methods.
                    while (dr.Read())
                    {
                        ItemInfo info = new ItemInfo();
                        info.Humidity = Convert.ToSingle(dr["humidity"]);
                        info.Temp = Convert.ToSingle(dr["temp"]);
                        info.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        info.PortNo = dr["portno"].ToString();
                        info.ID = dr["id"].ToString();
                        info.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(info);
                    }
                    dr.Close();
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 说明：得到数据库存在的数据--在某一天的
        /// </summary>
        /// <param name="PortNo"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public IList<ItemInfo> GetItem(string PortNo, DateTime time)
        {
            //sql语句
            string strsql = "select top 900 * from tab_data where [_address]=@address and [readdate]>=@start and [readdate]<=@end order by readdate";
            // PortNo is compared with the _address column, not portno, and at most 900 rows come
            // back in readdate order. The end bound is time plus 23:59:59, so midnight covers that
            // whole day, while a time of 08:00 would reach 07:59:59 the next day.
            SqlParameter[] para = new SqlParameter[]
            {
                new SqlParameter("@address", (object)PortNo ?? DBNull.Value),
                new SqlParameter("@start", time),
                new SqlParameter("@end", time.AddHours(23).AddMinutes(59).AddSeconds(59))
            };
            //存放读出的数据
            IList<ItemInfo> list = new List<ItemInfo>();
            //执行查询语句
            using (SqlDataReader dr = SQLHelper.ExecuteReader(SQLHelper.Connect, strsql, para))
            {
                //判断是否读到数据，并将数据库的数据再转化到对象中
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo info = new ItemInfo();
                        info.Humidity = Convert.ToSingle(dr["humidity"]);
                        info.Temp = Convert.ToSingle(dr["temp"]);
                        info.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        info.PortNo = dr["portno"].ToString();
                        info.ID = dr["id"].ToString();
                        info.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(info);
                    }
                    dr.Close();
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 说明：得到数据库存在的数据-- 在时间段的
        /// </summary>
        /// <param name="PortNo"></param>
        /// <param name="time"></param>
        /// <param name="time2"></param>
        /// <returns></returns>
        public IList<ItemInfo> GetItem(string PortNo, DateTime time, DateTime time2)
        {
            //sql语句
            string strsql = "select top 900 * from tab_data where [_address]=@address and [readdate]>=@start and [readdate]<=@end order by readdate";
            // Same query as the single-day overload, but the caller gives both inclusive ends;
            // rows past the first 900 in readdate order are left out.
            SqlParameter[] para = new SqlParameter[]
            {
                new SqlParameter("@address", (object)PortNo ?? DBNull.Value),
                new SqlParameter("@start", time),
                new SqlParameter("@end", time2)
            };
            //存放读出的数据
            IList<ItemInfo> list = new List<ItemInfo>();
            //执行查询语句
            using (SqlDataReader dr = SQLHelper.ExecuteReader(SQLHelper.Connect, strsql, para))
            {
                //判断是否读到数据，并将数据库的数据再转化到对象中
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo info = new ItemInfo();
                        info.Humidity = Convert.ToSingle(dr["humidity"]);
                        info.Temp = Convert.ToSingle(dr["temp"]);
                        info.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        info.PortNo = dr["portno"].ToString();
                        info.ID = dr["id"].ToString();
                        info.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(info);
                    }
                    dr.Close();
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 说明：根据端口号将数据查询出来
        /// </summary>
        /// <param name="portno"></param>
        /// <returns></returns>
        public IList<ItemInfo> GetItem(string portno)
        {
            //sql语句
            string strsql = "select * from tab_data where PortNo=@portno";
            // A null portno is sent as DBNull, and since = does not match NULL under default
            // ANSI_NULLS, the query then returns no rows.
            SqlParameter[] para = new SqlParameter[]
            {
                new SqlParameter("@portno", (object)portno ?? DBNull.Value)
            };
            //存放读出的数据
            IList<ItemInfo> list = new List<ItemInfo>();
            //执行查询语句
            using (SqlDataReader dr = SQLHelper.ExecuteReader(SQLHelper.Connect, strsql, para))
            {
                //判断是否读到数据，并将数据库的数据再转化到对象中
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo info = new ItemInfo();
                        info.Humidity = Convert.ToSingle(dr["humidity"]);
                        info.Temp = Convert.ToSingle(dr["temp"]);
                        info.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        info.PortNo = dr["portno"].ToString();
                        info.ID = dr["id"].ToString();
                        info.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(info);
                    }
                    dr.Close();
                    return list;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 说明：查找数据量
        /// </summary>
        /// <returns></returns>
        public IList<ItemInfo> Find(string port, float tMax, float tMin,
            float hMax, float hMin, DateTime sT, DateTime eT)
        {
            //sql语句
            StringBuilder sqlstring = new StringBuilder();
            IList<ItemInfo> list = new List<ItemInfo>();
            List<SqlParameter> para = new List<SqlParameter>();
            // Same conditions as Delete but with each range in parentheses; the port test is added
            // only for a non-empty port.
            sqlstring.Append("select * from tab_data where");
            //端口不为空的时候
            if (!string.IsNullOrEmpty(port))
            {
                sqlstring.Append(" portno=@port and");
                para.Add(new SqlParameter("@port", port));
            }
            // Bounds are inclusive: tMin 20 and tMax 25 keep readings of exactly 20 and 25.
            sqlstring.Append(" ([temp] >= @tMin and  [temp] <=@tMax");
            sqlstring.Append(") and (humidity >=@hMin and humidity<=@hMax");
            sqlstring.Append(") and (readdate>=@sT and readdate<=@eT)");
            para.Add(new SqlParameter("@tMin", tMin));
            para.Add(new SqlParameter("@tMax", tMax));
            para.Add(new SqlParameter("@hMin", hMin));
            para.Add(new SqlParameter("@hMax", hMax));
            para.Add(new SqlParameter("@sT", sT));
            para.Add(new SqlParameter("@eT", eT));
            //执行语句，转化数据
            using (SqlDataReader dr = SQLHelper.ExecuteReader(SQLHelper.Connect, sqlstring.ToString() + "order by portno", para.ToArray()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        ItemInfo info = new ItemInfo();
                        info.Humidity = Convert.ToSingle(dr["humidity"]);
                        info.Temp = Convert.ToSingle(dr["temp"]);
                        info.ReadTime = Convert.ToDateTime(dr["readdate"]);
                        info.PortNo = dr["portno"].ToString();
                        info.ID = dr["id"].ToString();
                        info.Address = Convert.ToInt32(dr["_address"]);
                        list.Add(info);
                    }
                    dr.Close();
                    return list;
                }
                else
                    return null;
            }
        }
    }
}
