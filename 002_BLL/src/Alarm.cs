/*
 * Business-layer wrapper for alarm records. The constructor picks an Access or SQL data-access
 * object once, and every call is forwarded to it. AddAlarm and GetAlarm check their input first
 * and answer false or null without calling the data layer.
 */
using System.Collections.Generic;
using System.Data;
using Module;

namespace BLL
{
    public class Alarm
    {
        private IDAL.IAlarm dal;
        public Alarm(string conn, bool type)
        {
            // True selects the AccessDAL implementation and false the SQLDAL one, for the object's
            // whole life.
            if (type)
            {
                dal = new AccessDAL.Alarm(conn);
            }
            else
            {
                dal = new SQLDAL.Alarm(conn);
            }
        }

/// <summary>
        /// 增加一条数据
/// </summary>
        public bool AddAlarm(AlarmDHT item)
        {
            if (item != null)
                return dal.AddAlarm(item);
            return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete()
        {
            return dal.Delete();
        }

        /// <summary>
        /// 获取字段
        /// </summary>
        public IList<AlarmDHT> GetAlarm(string id)
        {
            // A null or empty id gives null rather than an empty list, so callers must check for
            // null.
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            return dal.GetAlarm(id);
        }

        /// <summary>
        /// The where text and parameters are passed on unchecked.
        /// </summary>
        public IList<AlarmDHT> GetModule(string where, params IDataParameter[] parms)
        {
            return dal.GetModule(where, parms);
        }
    }
}
