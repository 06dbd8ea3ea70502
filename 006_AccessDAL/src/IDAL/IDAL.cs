/*
 * Declares the data-access contracts, one per table or record kind, written in terms of the Module
 * entity classes. Methods taking a where string with IDataParameter values pair a filter text with
 * its parameters. IAlarm, IPhoneCode, IRing and ISMS extend IDisposable, so their instances should
 * be disposed after use. The ILine here is unrelated to the chart interface in the Control
 * namespace.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Module;

namespace IDAL
{
    /// <summary>报警记录</summary>
    public interface IAlarm : IDisposable
    {
        bool AddAlarm(AlarmDHT item);
        bool Delete();
        IList<AlarmDHT> GetAlarm(string id);
        IList<AlarmDHT> GetModule(string where, params IDataParameter[] parms);
    }

    /// <summary>设备当前数据</summary>
    public interface ICurData
    {
        void UpdateDev(CurDataInfo model);
        bool Delete(string id);
        bool Delete();
    }

    /// <summary>历史数据</summary>
    public interface IDataItem
    {
        void Add(DataItemInfo model);
        bool Delete();
        IList<DataItemInfo> GetDataItems(string strWhere, params IDataParameter[] parms);
        DataSet GetList(string strWhere, params IDataParameter[] parms);
        DataItemInfo GetModel();
        void UpdateContex(string key, string name, string address);
    }

    /// <summary>报警电话与邮件地址</summary>
    public interface IPhoneCode : IDisposable
    {
        bool AddItem(PhoneCodeInfo item);
        void Delete(string id);
        bool Delete();
        IList<PhoneCodeInfo> GetItem(string type);
    }

    /// <summary>电话报警记录</summary>
    public interface IRing : IDisposable
    {
        bool AddItem(RingInfo item);
        void Delete(string id);
        RingInfo GetModule(string id);
        IList<RingInfo> GetMoudles(string where);
    }

    /// <summary>短信报警记录</summary>
    public interface ISMS : IDisposable
    {
        bool AddItem(SmsInfo item);
        void Delete(string id);
        void Delete();
        SmsInfo GetModule(string id);
        IList<SmsInfo> GetMoudles(string where);
        bool UpdateMoudle(SmsInfo item);
    }

    /// <summary>传感器（tab_dht）</summary>
    public interface IDHT
    {
        /// <summary>
        /// CheckAddress yields short values, matching AlarmDHT.Address as Int16 rather than the
        /// UInt16 Param.Address.
        /// </summary>
        IList<short> CheckAddress();
        DataTable GetDHT_Table();
        IList<DHT> GetDHT();
        void Delete(string id);
        bool AddDHL(DHT item);
        IList<DHT> GetModules(string where);
        DHT GetModule(string id);
        bool EditDHL(DHT item);
        bool EditDHL(DHT item, bool some);
    }

    /// <summary>机房（tab_line）</summary>
    public interface ILine
    {
        bool AddLine(LineInfo item);
        bool EditLine(LineInfo item);
        void Delete(string id);
        LineInfo GetModule(string id);
        IList<LineInfo> GetModuleForParentID(string id);
        /// <summary>
        /// Besides the returned string, GetFullPath hands back a second result through name;
        /// because it is ref, the argument must be assigned before the call.
        /// </summary>
        string GetFullPath(string id, ref string name);
    }

    /// <summary>数据采集设置（tab_collection）</summary>
    public interface ICollection
    {
        bool EditCollection(CollectionInfo item);
        CollectionInfo GetSetting();
    }
}
