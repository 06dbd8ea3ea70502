using System;

namespace Module
{
    /// <summary>
    /// 产品设备存贮
    /// </summary>
    [Serializable]
    public class DHT
	{
        /// <summary>
        /// The constructor overrides the inline initializers.
        /// </summary>
        private String _id;					//DHT温湿度的ID
		private string _number;				//DHT温湿度地址对应的编号
		private string _name;
		private int _alarmfreq;					//采集频率
		private Int16 _address = 0;		//ModbusTCP地址
		private float _tvalue;				//温度值
		private float _hvalue;				//湿度值
		private float _tAlarmmax;			//最高报警温度
		private float _tAlarmmin;			//最底报警温度
		private float _hAlarmmax;			//最高报警湿度
		private float _hAlarmmin;			//最底报警湿度
		private bool _talarm;				//温度报警
		private bool _halarm;				//湿度报警
		private bool _alarm;				//报警中
		private bool _read;					//读取状态
		private bool _gsm;					//发送报警短信开关
		private bool _alarmstaic;			//记录本次采集到湿度或温度报警状态，直到所有报警状态清除才恢复false
		private bool _ringalarm;
		private bool _mailalarm;
		private Int16 _errCount = 0;			//连续读值失败次数
		private string _memo;				//描述
		private string _baddatetime;		//传感器失去连接时间
		private string _line;				//传感器所属机房
		private string _telNumber;			//发送短信的目标地电话号码
		private string _emailaddress;
		private string _fullpath;

		private AlarmDHT _tAlarm = null;    
        private AlarmDHT _hAlarm = null;

		public DHT()
		{
			this._name = string.Empty;
			_errCount = 0;
			_id = string.Empty;
			_address = 0;
			_number = string.Empty;
			_tvalue = 0;
			_hvalue = 0;
			_tAlarmmax = 0;
			_tAlarmmin = 0;
			_hAlarmmax = 0;
			_hAlarmmin = 0;
			_halarm = false;
			_talarm = false;
			_alarm = false;
			_memo = string.Empty;
			// A new sensor starts readable, and stays so until ErrCount reaches its limit.
			_read = true;
			_alarmstaic = false;
			_alarmfreq = 30;
			_ringalarm = false;
			_mailalarm = false;
		}

		/// <summary>
		/// 设备名称
		/// </summary>
		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}

		/// <summary>
		/// 启用邮件报警开关
		/// </summary>
		public bool EmailAlarm
		{
			get { return this._mailalarm; }
			set { this._mailalarm = value; }
		}

		/// <summary>
		/// 需要发送邮件报警的邮件地址
		/// </summary>
		public string EmailAddress
		{
			get { return this._emailaddress; }
			set { this._emailaddress = value; }
		}

		/// <summary>
		/// 启用本地蜂鸣器报警开关
		/// </summary>
		public bool RingAlarm
		{
			get { return this._ringalarm; }
			set { this._ringalarm = value; }
		}

		/// <summary>
		/// 采集频率
		/// </summary>
		public int AlarmFreq
		{
			get { return this._alarmfreq; }
			set { _alarmfreq = value; }
		}

		/// <summary>
		/// 文件保存路径
		/// </summary>
		public string FullPath
		{
			get { return _fullpath; }
			set { _fullpath = value; }
		}

		/// <summary>
		/// 发送报警短信开关
		/// </summary>
		public bool SendAlarm
		{
			get { return _gsm; }
			set { _gsm = value; }
		}

		/// <summary>
		/// 报警短信需要发送的目标号码
		/// </summary>
		public string PhoneCode
		{
			get { return _telNumber; }
			set { _telNumber = value; }
		}

		/// <summary>
		/// 传感器对应的机房名称
		/// </summary>
		public string Line
		{
			get { return _line; }
			set { _line = value; }
		}

		/// <summary>
		/// 读值失败次数累加，达到10次时判定为读值失败，
		/// 将设备状态设置为不可用
		/// </summary>
		public void ErrCount()
		{
			// After the tenth consecutive failure, Read goes false and the count restarts at 0, so
			// each further run of 10 failures overwrites BadDateTime. Nothing here or in the value
			// setters sets Read back to true.
			_errCount += 1;
			if (_errCount >= 10)
			{
				_read = false;
				_errCount = 0;
				_baddatetime = System.DateTime.Now.ToString();
			}
		}




		/// <summary>
		/// DHT对应的编号地址
		/// </summary>
		public string Number
		{
			get { return _number; }
			set { _number = value; }
		}

		/// <summary>
		/// DHT是否可读
		/// </summary>
		public bool Read
		{
			get { return _read; }
			set { _read = value; }
		}
		
		/// <summary>
		/// DHT数据ID
		/// </summary>
		public String ID
		{
			get{return _id;}
			set{_id = value;}
		}

        /// <summary>
        /// ModbusTCP对应地址
        /// </summary>
        public Int16 Address
		{
			get{return _address;}
			set{_address = value;}
		}

		/// <summary>
		/// 温度
		/// </summary>
		public float TValue
		{
			get
			{
				return _tvalue;
			}
			set
			{
				// A successful reading clears the failure count but leaves Read unchanged.
				_errCount = 0;
				_tvalue = value;
				// All limits default to 0, so until tAlarmMin/tAlarmMax are set, any nonzero
				// reading counts as out of range.
				if (value < _tAlarmmin || value > _tAlarmmax)
				{
					// A new record is made only when the reading goes further out than the last
					// stored value: higher above the upper limit, lower below the lower one.
					// With limits 10─30 and a last in-range reading of 28, readings 35, 33, 36
					// give a record, none, a record; readings 5, 7, 3 likewise.
					if (value > _tAlarmmax ? value > _tlastValue : value < _tlastValue)
					{
						_tlastValue = value;
						_talarm = true;
						// AlarmState latches true here and no value setter clears it; only the
						// AlarmState setter does.
						_alarmstaic = true;
						// TAlarm holds a record only after the set that produced it, so read it
						// right after each TValue set.
						_tAlarm = new AlarmDHT();
						_tAlarm.Type = "温度";
						_tAlarm.Address = _address;
						_tAlarm.AlarmTime = System.DateTime.Now.ToString();
						_tAlarm.AlarmValue = value;
						// Shows as e.g. "10─30".
						_tAlarm.Bound = _tAlarmmin.ToString() + "─" + _tAlarmmax.ToString();
						_tAlarm.Number = _id;
						_tAlarm.SMS = _gsm.ToString();
					}
					else
					{
						// _talarm stays true while the value remains out of range, even though no
						// new record is made.
						_tAlarm = null;
					}
				}
				else
				{
					// Back in range: the last stored value restarts from this reading and the flag
					// clears.
					_tlastValue = value;
					_talarm = false;
					_tAlarm = null;
				}
			}
		}

		/// <summary>
		/// 重新开始报警判断：上次值回到报警范围的中点，下一次超限读数产生新记录
		/// </summary>
		public void ResetAlarm()
		{
			_tlastValue = (_tAlarmmin + _tAlarmmax) / 2;
			_hlastValue = (_hAlarmmin + _hAlarmmax) / 2;
			_talarm = false;
			_halarm = false;
			_tAlarm = null;
			_hAlarm = null;
		}

		/// <summary>
		/// 温度报警
		/// </summary>
		public AlarmDHT TAlarm
		{
			get
			{
				return _tAlarm;
			}
		}

		/// <summary>
		/// 湿度报警
		/// </summary>
		public AlarmDHT HAlarm
		{
			get
			{
				return _hAlarm;
			}
		}

		/// <summary>
		/// 报警状态
		/// </summary>
		public bool AlarmState
		{
			get
			{
				return _alarmstaic;
			}
			set
			{
				_alarmstaic = value;
			}
		}

		/// <summary>
		/// 湿度
		/// </summary>
		public float HValue
		{
			get
			{
				return _hvalue;
			}
			set
			{
				_errCount = 0;
				_hvalue = value;
				if (value < _hAlarmmin || value > _hAlarmmax)
				{
					// The same rule as temperature. With limits 40─70 and a last value of 65,
					// readings 80, 75, 85 give a record, none, a record.
					if (value > _hAlarmmax ? value <= _hlastValue : value >= _hlastValue)
					{
						_hAlarm =null;
					}
					else
					{
						_hAlarm = new AlarmDHT();
						_hlastValue = value;
						_halarm = true;
						_alarmstaic = true;
						_hAlarm.Type = "湿度";
						_hAlarm.Address = _address;
						_hAlarm.AlarmTime = System.DateTime.Now.ToString();
						_hAlarm.AlarmValue = value;
						_hAlarm.Bound = _hAlarmmin.ToString() + "─" + _hAlarmmax.ToString();
						_hAlarm.Number = _id;
						_hAlarm.SMS = _gsm.ToString();
					}
				}
				else
				{
					_hlastValue = value;
					_halarm = false;
					_hAlarm =null;
				}
			}
		}

		public float User
		{
			set
			{
				// Zeroes both readings directly, skipping alarm checks and the failure count; the
				// assigned value is ignored.
				_hvalue = 0;
				_tvalue = 0;
			}
		}

		/// <summary>
		/// 最高温度
		/// </summary>
		public float tAlarmMax
		{
			get{return _tAlarmmax;}
			set{_tAlarmmax = value;}
		}

		/// <summary>
		/// 最低温度
		/// </summary>
		public float tAlarmMin
		{
			get{return _tAlarmmin;}
			set{_tAlarmmin = value;}
		}

		/// <summary>
		/// 最高湿度
		/// </summary>
		public float  hAlarmMax
		{
			get{return _hAlarmmax;}
			set{_hAlarmmax = value;}
		}

		/// <summary>
		/// 最低湿度
		/// </summary>
		public float  hAlarmMin
		{
			get{return _hAlarmmin;}
			set{_hAlarmmin = value;}
		}

		/// <summary>
		/// 返回是否触发报警
		/// </summary>
		public bool Alarm
		{
			get
			{
				// Computed from the latest temperature and humidity checks.
				if (!_talarm && !_halarm) return false;
				return true;
			}
			set
			{
				_alarm = value;
			}
		}

		/// <summary>
		/// 描述
		/// </summary>
		public string Memo
		{
			get{return _memo;}
			set{_memo = value;}
		}

		/// <summary>
		/// 返回传感器未获取到数据的连接失败的时间
		/// </summary>
		public string BadDateTime
		{
			get { return _baddatetime; }
			set { _baddatetime = value; }
		}

		private System.DateTime _humidlastAlarmTime;
		private System.DateTime _tempLastAlarmTime;
		/// <summary>
		/// 温度最后报警时间
		/// </summary>
		public System.DateTime TempLastAlarmTime
		{
			get { return _tempLastAlarmTime; }
			set { _tempLastAlarmTime = value; }
		}

		/// <summary>
		/// 湿度最后报警时间
		/// </summary>
		public System.DateTime HumidLastAlarmTime
		{
			get { return _humidlastAlarmTime; }
			set { _humidlastAlarmTime = value; }
		}


		/// <summary>
		/// Both start at 0, so the first out-of-range reading makes a record when it lies above 0
		/// over the upper limit or below 0 under the lower one.
		/// </summary>
		private float _tlastValue;
		private float _hlastValue;
	}
}
