/*
 * Carries one device's current temperature and humidity with its identity, address, location,
 * status text and memo; these are plain properties without defaults or checks.
 */
namespace Module
{
    /// <summary>
    /// 设备当前数据
    /// </summary>
    public class CurDataInfo
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public int Address { get; set; }
        public string Location { get; set; }
        public float Temp { get; set; }
        public float Humi { get; set; }
        public string Static { get; set; }
        public string Memo { get; set; }
    }
}
