/*
 * Business-layer wrapper for SMS report records. The constructor binds an Access or SQL
 * data-access object from its flag. Add, delete, fetch, list and update calls are then forwarded
 * to that object with their arguments unchanged. There are two delete overloads: one takes an id
 * and one takes no argument.
 */
using System.Collections.Generic;
using Module;

namespace BLL
{
    /// <summary>
    /// 短信回报信息
    /// </summary>
    public class SMS
    {
        private IDAL.ISMS dal;
        public SMS(string conn, bool type)
        {
            if (type)
            {
                dal = new AccessDAL.SMS(conn);
            }
            else
            {
                dal = new SQLDAL.SMS(conn);
            }
        }
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddItem(SmsInfo item)
        {
            return dal.AddItem(item);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string id)
        {
            // Any result from deleting by id is not passed back, so callers cannot tell here
            // whether a row was removed.
            dal.Delete(id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete()
        {
            // Without an id, the data layer alone decides which rows are deleted.
            dal.Delete();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 获取字段
        /// </summary>
        public SmsInfo GetModule(string id)
        {
            return dal.GetModule(id);
        }
        /// <summary>
        /// The where text goes straight to the data layer, which builds the returned list.
        /// </summary>
        public IList<SmsInfo> GetMoudles(string where)
        {
            return dal.GetMoudles(where);
        }

        public bool UpdateMoudle(SmsInfo item)
        {
             // The data layer's success flag for the update is returned unchanged.
             return dal.UpdateMoudle(item);
        }
        #endregion
    }
}
