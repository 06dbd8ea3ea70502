/*
 * Wraps current-data storage behind a data-access object that the constructor flag chooses between
 * Access and SQL. UpdateDev fills in a default name before the data layer updates or inserts.
 */
using Module;

namespace BLL
{
    public class CurData
    {
        private IDAL.ICurData dal;
        public CurData(string conn, bool type)
        {
            if (type)
            {
                dal = new AccessDAL.CurData(conn);
            }
            else
            {
                dal = new SQLDAL.CurData(conn);
            }
        }
        /// <summary>
        /// 更新数据,如果不存在，则插入
        /// </summary>
        /// <param name="model"></param>
        public void UpdateDev(Module.CurDataInfo model)
        {
            // The default name is written into the caller's own model object, so the caller sees
            // the change after the call.
            if (string.IsNullOrEmpty(model.Name))
            {
                model.Name = "未命名";
            }
            dal.UpdateDev(model);
        }
        /// <summary>
        /// Deletes by id, while the overload without arguments leaves the choice of rows to the
        /// data layer.
        /// </summary>
        public bool Delete(string id)
        {
            return dal.Delete(id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete()
        {
            return dal.Delete();
        }
    }
}
