/*
 * Business-layer wrapper for phone code records. The constructor flag selects an Access or SQL
 * data-access object, and each method forwards to it without checks.
 */
using System.Collections.Generic;
using Module;

namespace BLL
{
    public class PhoneCode
    {
        private IDAL.IPhoneCode dal;
        public PhoneCode(string conn, bool type)
        {
            if (type)
            {
                dal = new AccessDAL.PhoneCode(conn);
            }
            else
            {
                dal = new SQLDAL.PhoneCode(conn);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool AddItem(PhoneCodeInfo item)
        {
            return dal.AddItem(item);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string id)
        {
            // This overload gives the caller no result, unlike the parameterless Delete, which
            // returns a bool.
            dal.Delete(id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete()
        {
            return dal.Delete();
        }

        /// <summary>
        /// The type string is handed to the data layer as the selection key for the returned list.
        /// </summary>
        public IList<PhoneCodeInfo> GetItem(string type)
        {
            return dal.GetItem(type);
        }
    }
}
