/*
 * Holds settings as plain mutable properties: mail server and login details, an alarm phone
 * number, a sound file path, and a collection schedule made of a mode flag, an interval, a date,
 * and start and end hours and minutes. No setter validates or converts its value, and no property
 * depends on another, so callers must keep values consistent themselves. The constructor sets the
 * only starting values that differ from the defaults.
 */
using System;

namespace Module
{
    public class CollectionInfo
    {
        /// <summary>
        /// Starts HighFrequency at 5 and Fixed at true; every other field keeps its language
        /// default, so strings are null, SmtpPort and the hour and minute values are 0, and
        /// CollectionDate is DateTime.MinValue until set.
        /// </summary>
        public CollectionInfo() { _highFrequency = 5; _fixed = true; }

        private Int16 _highFrequency;
		private bool _fixed;
        private string _oneDay;
        private DateTime _collectiondate;
        /// <summary>
        /// Start and end times are kept as separate Int16 hour and minute values; nothing checks
        /// that they form a real time or that the end follows the start.
        /// </summary>
        private Int16 _sHour;
        private Int16 _sMinute;
        private Int16 _eHour;
        private Int16 _eMinute;
        private string _soundPath;
		private string _AlarmTel;
		private string _smtpaddress;
		private int _smtpport;
		private string _emailaddress;
		private string _password;
		private string _user;

		/// <summary>
		/// 邮件用户名
		/// </summary>
		public string User
		{
			get { return _user; }
			set { _user = value; }
		}


		/// <summary>
		/// SMTP邮件地址
		/// </summary>
		public string SmtpAddress
		{
			get { return _smtpaddress; }
			set { _smtpaddress = value; }
		}

		/// <summary>
		/// 发送FROM地址
		/// </summary>
		public string EmailAddress
		{
			get { return _emailaddress; }
			set { _emailaddress = value; }
		}

		/// <summary>
		/// SMTP端口([0-65535])
		/// </summary>
		public int SmtpPort
		{
			// Any int is stored, including values outside the range named in the summary.
			get { return _smtpport; }
			set { _smtpport = value; }
		}

		/// <summary>
		/// 邮件密码
		/// </summary>
		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// 告警短信号码
		/// </summary>
		public string AlarmTel
        {
            get { return _AlarmTel; }
			set { _AlarmTel = value; }
        }
        /// <summary>
        /// 声音路径
        /// </summary>
        public string SoundPath
        {
            get { return _soundPath; }
            set { _soundPath = value; }
        }
        /// <summary>
        /// 周期
        /// </summary>
        public string OneDay
        {
            get { return _oneDay; }
            set { _oneDay = value; }
        }
        /// <summary>
        /// 间隔时间
        /// </summary>
        public Int16 HighFrequency
        {
            get { return _highFrequency; }
            set { _highFrequency = value; }
        }
        /// <summary>
        /// true 固定，false定时
        /// </summary>
        public bool Fixed
        {
            get { return _fixed; }
            set { _fixed = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime CollectionDate
        {
            get { return _collectiondate; }
            set { _collectiondate = value; }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public Int16 sHour
        {
            get { return _sHour; }
            set { _sHour = value; }
        }
        /// <summary>
        /// 开始
        /// </summary>
        public Int16 sMinute
        {
            get { return _sMinute; }
            set { _sMinute = value; }
        }
        /// <summary>
        /// 结束
        /// </summary>
        public Int16 eHour
        {
            get { return _eHour; }
            set { _eHour = value; }
        }
        /// <summary>
        /// 结束
        /// </summary>
        public Int16 eMinute
        {
            get { return _eMinute; }
            set { _eMinute = value; }
        }

    }




}
