/*
 * Holds one phone alarm record: ring time, request text and number.
 */
namespace Module
{
    /// <summary>
    /// 电话报警记录
    /// </summary>
    public class RingInfo
    {
        public string RingTime { get; set; }
        public string AskContex { get; set; }
        public string Number { get; set; }
    }
}
