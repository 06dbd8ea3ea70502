/*
 * Business-layer access to data items. When the flag is true, the constructor binds an AccessDAL
 * object, and when it is false, a SQLDAL object. Every method then forwards its arguments to that
 * object unchanged and returns its result, with no checks at this layer.
 */
using System.Collections.Generic;
using Module;
using System.Data;

namespace BLL
{
	public class DataItem
    {
        private IDAL.IDataItem dal;
        public DataItem(string conn, bool type)
        {
            if (type)
            {
                dal = new AccessDAL.DataItem(conn);
            }
            else
            {
                dal = new SQLDAL.DataItem(conn);
            }
        }

        public void Add(DataItemInfo model)
        {
            dal.Add(model);
        }
        
        public bool Delete()
        {
            return dal.Delete();
        }
        /// <summary>
        /// The condition text and its parameters reach the data layer together, so values can be
        /// supplied as parameters rather than written into strWhere.
        /// </summary>
        public IList<DataItemInfo> GetDataItems(string strWhere, params IDataParameter[] parms)
        {
            return dal.GetDataItems(strWhere, parms);
        }

        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        public DataItemInfo GetModel()
        {
            return dal.GetModel();
        }

        /// <summary>
        /// The key, name and address are passed in this order.
        /// </summary>
        public void UpdateContex(string key, string name, string address)
        {
            dal.UpdateContex(key, name, address);
        }
    }
}
