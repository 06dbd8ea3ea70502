/*
 * Forwards phone report records to a data-access object chosen once in the constructor, Access
 * when the flag is true and SQL otherwise. Adding, deleting by id, fetching one record by id and
 * listing by a where text all pass their arguments through unchanged.
 */
using System.Collections.Generic;
using Module;

namespace BLL
{
    /// <summary>
    /// 电话回报信息
    /// </summary>
    public class Ring
    {
        private IDAL.IRing dal;
        public Ring(string conn, bool type)
        {
            if (type)
            {
                dal = new AccessDAL.Ring(conn);
            }
            else
            {
                dal = new SQLDAL.Ring(conn);
            }
        }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddItem(RingInfo item)
        {
            // The data layer's success flag is returned to the caller as is.
            return dal.AddItem(item);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string id)
        {
            dal.Delete(id);
        }
        /// <summary>
        /// 获取字段
        /// </summary>
        public RingInfo GetModule(string id)
        {
            return dal.GetModule(id);
        }
        /// <summary>
        /// The where text is passed on unchecked, and the list comes back exactly as the data layer
        /// builds it.
        /// </summary>
        public IList<RingInfo> GetMoudles(string where)
        {
            return dal.GetMoudles(where);
        }
        #endregion
    }
}
