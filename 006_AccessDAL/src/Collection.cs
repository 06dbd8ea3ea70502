/*
 * Stores and loads the collection-settings record in tab_collection through DBHelper.ACCESS. The
 * constructor hands the connection string to ConnectDB, and every later command goes through
 * ACCESS.Connect. EditCollection overwrites the settings with one unfiltered UPDATE, and
 * GetSetting reads the first row back into a CollectionInfo. Both methods use the same fifteen
 * columns, so adding a setting means changing the SQL, the parameter list and the reader mapping
 * together. Read failures become a default object, while write failures reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace AccessDAL {
	public class Collection:IDAL.ICollection {
		public Collection(string conn)
        {
			// Configures DBHelper.ACCESS, which later calls reach through its static Connect
			// member rather than through this instance.
			DBHelper.ACCESS.ConnectDB(conn);
        }
		public bool EditCollection(Module.CollectionInfo item)
        {
			// A null item returns false before any database access.
			if (item==null)
            {
				return false;
            }
			// The UPDATE has no WHERE clause, so it rewrites every row. If the table has no rows,
			// nothing is updated and the method returns false.
			String strSql = "update tab_collection set collectiondate=@collectiondate " +
                ",ehour=@ehour," +
                "eminute=@eminute," +
                "[fixed]=@fexed," +
                "highfrequency=@highfrequency," +
                "oneday=@oneday," +
                "shour=@shour," +
                "sminute=@sminute," +
                "alarmsoundpath=@alarmsoundpath," +
                "AlarmTelNumber=@AlarmTelNumber," +
                "sendemail=@sendemail," +
                "smtp_port=@smtp_port," +
                "smtp_address=@smtp_address," +
                "mailpassword=@mailpassword," +
                "[_user]=@_user";
            // OleDb binds by position, so only the order of this array matters and it must follow
            // the SET list. That is why eminute without @, and @fixed against @fexed in the SQL,
            // still line up.
            System.Data.OleDb.OleDbParameter[] paras =
            {
                new System.Data.OleDb.OleDbParameter("@collectiondate", System.Data.OleDb.OleDbType.DBDate),
                new System.Data.OleDb.OleDbParameter("@ehour", System.Data.OleDb.OleDbType.Integer),
                new System.Data.OleDb.OleDbParameter("eminute", System.Data.OleDb.OleDbType.Integer),
                new System.Data.OleDb.OleDbParameter("@fixed",System.Data.OleDb.OleDbType.Boolean),
                new System.Data.OleDb.OleDbParameter("@highfrequency",System.Data.OleDb.OleDbType.Integer),
                new System.Data.OleDb.OleDbParameter("@oneday", System.Data.OleDb.OleDbType.VarChar, 10),
                new System.Data.OleDb.OleDbParameter("@shour", System.Data.OleDb.OleDbType.Integer),
                new System.Data.OleDb.OleDbParameter("@sminute", System.Data.OleDb.OleDbType.Integer),
                new System.Data.OleDb.OleDbParameter("@alarmsoundpath", System.Data.OleDb.OleDbType.VarChar, 100),
                new System.Data.OleDb.OleDbParameter("@AlarmTelNumber", System.Data.OleDb.OleDbType.VarChar, 100),
                new System.Data.OleDb.OleDbParameter("@sendemail", System.Data.OleDb.OleDbType.VarChar, 50),
                new System.Data.OleDb.OleDbParameter("@smtp_port", System.Data.OleDb.OleDbType.Integer),
                new System.Data.OleDb.OleDbParameter("@smtp_address", System.Data.OleDb.OleDbType.VarChar, 50),
                new System.Data.OleDb.OleDbParameter("@mailpassword", System.Data.OleDb.OleDbType.VarChar, 50),
                new System.Data.OleDb.OleDbParameter("@_user", System.Data.OleDb.OleDbType.VarChar, 50)
            };
            paras[0].Value = item.CollectionDate;
            paras[1].Value = item.eHour;
            paras[2].Value = item.eMinute;
            paras[3].Value = item.Fixed;
            paras[4].Value = item.HighFrequency;
            paras[5].Value = item.OneDay;
            paras[6].Value = item.sHour;
            paras[7].Value = item.sMinute;
            paras[8].Value = item.SoundPath;
            paras[9].Value = item.AlarmTel;
            paras[10].Value = item.EmailAddress;
            paras[11].Value = item.SmtpPort;
            paras[12].Value = item.SmtpAddress;
            paras[13].Value = item.Password;
            paras[14].Value = item.User;
            // There is no try block here, so OleDb errors reach the caller unchanged.
            int result = DBHelper.ACCESS.ExecuteNonQuery(DBHelper.ACCESS.Connect, strSql,paras);
            if (result >=1)
            {
                return true;
            }
            return false;
        }
		public Module.CollectionInfo GetSetting()
        {
			string strSql = "select * from tab_collection";
            // The try sits inside the using. An exception thrown while opening the reader
            // therefore escapes to the caller, while errors during row conversion are caught
            // below.
            using (System.Data.OleDb.OleDbDataReader reader = DBHelper.ACCESS.ExecuteReader(DBHelper.ACCESS.Connect, strSql))
            {
                try
                {
                    if(reader!=null)
                    {
                        Module.CollectionInfo collectItem=new Module.CollectionInfo();
                        // Only the first row is read. With no rows, the freshly constructed
                        // CollectionInfo is returned with its default values.
                        if(reader.Read())
                        {
                            collectItem.CollectionDate = Convert.ToDateTime(reader["collectiondate"]);
                            // The hour, minute and frequency columns go through Convert.ToInt16,
                            // which throws OverflowException above 32767. Such an error, or a
                            // DBNull column, lands in the bare catch.
                            collectItem.eHour = Convert.ToInt16(reader["ehour"]);
                            collectItem.eMinute = Convert.ToInt16(reader["eminute"]);
                            collectItem.Fixed = Convert.ToBoolean(reader["fixed"]);
                            collectItem.HighFrequency = Convert.ToInt16(reader["highfrequency"]);
                            collectItem.OneDay = reader["oneday"].ToString();
                            collectItem.sHour = Convert.ToInt16(reader["shour"]);
                            collectItem.sMinute = Convert.ToInt16(reader["sminute"]);
                            collectItem.SoundPath = reader["alarmsoundpath"].ToString();
                            collectItem.AlarmTel = reader["AlarmTelNumber"].ToString();
                            collectItem.EmailAddress = reader["sendemail"].ToString();
                            collectItem.SmtpAddress = reader["smtp_address"].ToString();
                            collectItem.SmtpPort = Convert.ToInt32(reader["smtp_port"]);
                            collectItem.Password = reader["mailpassword"].ToString();
                            collectItem.User = reader["_user"].ToString();
                        }
                        return collectItem;
                    }
                    return new Module.CollectionInfo();
                }
                catch 
                {
                    // Any read error turns into a default CollectionInfo, so callers cannot tell a
                    // failed read from an empty table.
                    return new Module.CollectionInfo();
                }
            }
		}
	}
}
