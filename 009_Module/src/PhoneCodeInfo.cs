namespace Module
{
    /// <summary>
    /// 报警电话号码或邮件地址（Type 为 "Tel" 或 "Email"）
    /// </summary>
    public class PhoneCodeInfo
    {
        public int ID { get; set; }
        public string Number { get; set; }
        public string Memo { get; set; }
        public string Type { get; set; }
    }
}
