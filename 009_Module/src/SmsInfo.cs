/*
 * Holds one SMS alarm record: sensor, name, text, request and send times, Flag and sending phone;
 * both dates are DateTime.MinValue until set.
 */
using System;

namespace Module
{
    /// <summary>
    /// 短信报警记录
    /// </summary>
    public class SmsInfo
    {
        public string ID { get; set; }
        public string DHT { get; set; }
        public string Name { get; set; }
        public string Contex { get; set; }
        public DateTime AskDate { get; set; }
        public string Flag { get; set; }
        public DateTime SendDate { get; set; }
        public string SendPhone { get; set; }
    }
}
