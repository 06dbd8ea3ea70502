/*
 * Holds one serializable history row: device identity and location, temperature and humidity,
 * their ranges as text, and ReadTime, which is DateTime.MinValue until set.
 */
using System;

namespace Module
{
    /// <summary>
    /// 历史数据
    /// </summary>
    [Serializable]
    public class DataItemInfo
    {
        public string DevID { get; set; }
        public int DevType { get; set; }
        public string DevAddress { get; set; }
        public string DevModel { get; set; }
        public string DevName { get; set; }
        public string DevLocation { get; set; }
        public float Temp { get; set; }
        public float Humi { get; set; }
        public string TempRange { get; set; }
        public string HumiRange { get; set; }
        public DateTime ReadTime { get; set; }
    }
}
