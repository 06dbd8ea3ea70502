/*
 * Drives an external control board over a serial port to switch two relays and a buzzer and to
 * read one power status value. Each public call first runs OpenComm, which creates the SerialPort
 * once and reopens it with the current port settings. A private helper then writes one fixed
 * 8-byte frame and closes the port again. Because every helper closes the port, each command needs
 * its own OpenComm beforehand. GetSystemPower follows the same open-write-close pattern, but waits
 * for a reply and checks it with CRCStuff.checkCRC before using it.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace ZenmeFen
{
	/// <summary>
	/// 控制板调用类
	/// </summary>
    public class ControlBroad
    {
        /// <summary>
        /// These settings are copied into the port on every OpenComm, so a change takes effect with
        /// the next command.
        /// </summary>
        private string _portName;
        private int _baudrate;
        private int _databit;
        private Handshake _handshake;
        private StopBits _stopbits;
        private Parity _parity;

        public int Baudrate
        {
            get { return _baudrate; }
            set { _baudrate = value; }
        }
        public int Databit
        {
            get { return _databit; }
            set { _databit = value; }
        }
        public Handshake Handshake
        {
            get { return _handshake; }
            set { _handshake = value; }
        }
        public StopBits Stopbits
        {
            get { return _stopbits; }
            set { _stopbits = value; }
        }
        public Parity Parity
        {
            get { return _parity; }
            set { _parity = value; }
        }
        public String PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        /// <summary>
        /// Created on first use by OpenComm and reused; the port name, baud rate, data bits,
        /// handshake, parity and stop bits are applied on each open.
        /// </summary>
        SerialPort _port;

		/// <summary>
		/// 自检
		/// </summary>
        public void Test_Board()
        {
            // Opens twice because each helper closes the port: relay A and the buzzer are switched
            // on first, then relay A, the buzzer and relay B are switched off.
            if (OpenComm())
            {
                RelayOpen();
                BeepCtrl(true);
            }
            if (OpenComm())
            {
                RelayClose();
                BeepCtrl(false);
                RelayCtrlA(false);
                RelayCtrlB(false);
            }
        }

		/// <summary>
		/// B灯控制
		/// </summary>
		/// <param name="ctr">true开灯；false关灯</param>
        public void RelayCtrlB(bool ctr)
        {
            // RelayCtrlA and BeepCtrl follow the same pattern: open the port, then send the on or
            // off frame.
            if (OpenComm())
            {
                if (ctr)
                {
                    RelayBOpen();
                }
                else
                {
                    RelayBClose();
                }
            }
        }

		/// <summary>
		/// A灯控制
		/// </summary>
		/// <param name="ctr">true开灯；false关灯</param>
        public void RelayCtrlA(bool ctr)
        {
            if (OpenComm())
            {
                if (ctr)
                {
                    RelayOpen();
                }
                else
                {
                    RelayClose();
                }
            }
        }

		/// <summary>
		/// 蜂鸣器控制
		/// </summary>
		/// <param name="ctr">true开蜂鸣器；false关闭蜂鸣器</param>
        public void BeepCtrl(bool ctr)
        {
            if (OpenComm())
            {
                if (ctr)
                {
                    StartBeep();
                }
                else
                {
                    StopBeep();
                }
            }
        }

        /// <summary>
        /// Each read opens the port, sends a request, waits, reads any reply and closes the port.
        /// </summary>
        public bool GetSystemPower
        {
            get
            {
                byte[] sendbuf = new byte[9];
                byte[] rcvbuf = new byte[8];
                if (OpenComm())
                {
                    sendbuf[0] = 0x01;
                    sendbuf[1] = 0x03;
                    sendbuf[2] = 0x00;
                    sendbuf[3] = 0x02;
                    sendbuf[4] = 0x00;
                    sendbuf[5] = 0x01;
                    sendbuf[6] = 0X25;
                    sendbuf[7] = 0XCA;
                    // Stale bytes are dropped so that the length check below sees only this reply.
                    _port.DiscardInBuffer();
                    _port.DiscardOutBuffer();
                    _port.Write(sendbuf, 0, 9);
                    // Fixed 50 ms wait for the board to answer; no read timeout is used.
                    System.Threading.Thread.Sleep(50);
                    // Reads only when exactly 7 bytes are waiting; otherwise rcvbuf keeps the
                    // zeros it was allocated with.
                    if (_port.BytesToRead == 7)
                        _port.Read(rcvbuf, 0, 8);
                    // The port is closed before the reply is checked, matching the other commands.
                    _port.Close();
                    // True only when checkCRC accepts the 8-byte buffer and byte 4 is nonzero.
                    if (CRCStuff.checkCRC(ref rcvbuf, 8))
                    {
                        return Convert.ToBoolean(rcvbuf[4]);
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Reuses one SerialPort and closes it first if it is still open, so that new settings can
        /// be applied. It returns true on success; any failure is rethrown as a plain Exception
        /// with only the original message, so callers get an exception, never false.
        /// </summary>
        private bool OpenComm()
        {
            try
            {
                if (_port == null)
                {
                    _port = new SerialPort();
                }
                if (_port.IsOpen)
                {
                    _port.Close();
                }
                _port.PortName = _portName;
                _port.BaudRate = _baudrate;
                _port.DataBits = _databit;
                _port.Handshake = _handshake;
                _port.Parity = _parity;
                _port.StopBits = _stopbits;
                _port.Open();
                return true;

            }
            catch(Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Precondition: OpenComm has just opened the port. Writes one frame without reading a
        /// reply and closes the port.
        /// </summary>
        private void StartBeep()
        {
            byte[] sendbuf = new byte[8];
            sendbuf[0] = 0x01;
            sendbuf[1] = 0x06;
            sendbuf[2] = 0x00;
            sendbuf[3] = 0x03;
            sendbuf[4] = 0x00;
            sendbuf[5] = 0x01;
            sendbuf[6] = 0XB8;
            sendbuf[7] = 0X0A;
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            _port.Write(sendbuf, 0, 8);
            _port.Close();
        }

        /// <summary>
        /// Same write-then-close pattern as StartBeep, with its own fixed frame.
        /// </summary>
        private void StopBeep()
        {
            byte[] sendbuf = new byte[8];
            sendbuf[0] = 0x01;
            sendbuf[1] = 0x06;
            sendbuf[2] = 0x00;
            sendbuf[3] = 0x03;
            sendbuf[4] = 0x00;
            sendbuf[5] = 0x00;
            sendbuf[6] = 0X79;
            sendbuf[7] = 0XCA;
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            _port.Write(sendbuf, 0, 8);
            _port.Close();
        }

        /// <summary>
        /// Relay B off; the same write-then-close pattern as the other helpers.
        /// </summary>
        private void RelayBClose()
        {
            byte[] sendbuf = new byte[8];
            sendbuf[0] = 0x01;
            sendbuf[1] = 0x06;
            sendbuf[2] = 0x00;
            sendbuf[3] = 0x05;
            sendbuf[4] = 0x00;
            sendbuf[5] = 0x00;
            sendbuf[6] = 0X99;
            sendbuf[7] = 0XCB;
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            _port.Write(sendbuf, 0, 8);
            _port.Close();
        }

        private void RelayBOpen()
        {
            byte[] sendbuf = new byte[8];
            sendbuf[0] = 0x01;
            sendbuf[1] = 0x06;
            sendbuf[2] = 0x00;
            sendbuf[3] = 0x05;
            sendbuf[4] = 0x00;
            sendbuf[5] = 0x01;
            sendbuf[6] = 0X58;
            sendbuf[7] = 0X0B;
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            _port.Write(sendbuf, 0, 8);
            _port.Close();
        }

        private void RelayClose()
        {
            byte[] sendbuf = new byte[8];
            sendbuf[0] = 0x01;
            sendbuf[1] = 0x06;
            sendbuf[2] = 0x00;
            sendbuf[3] = 0x04;
            sendbuf[4] = 0x00;
            sendbuf[5] = 0x00;
            sendbuf[6] = 0XC8;
            sendbuf[7] = 0X0B;
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            _port.Write(sendbuf, 0, 8);
            _port.Close();
        }

        /// <summary>
        /// Relay A on; Test_Board and RelayCtrlA(true) both reach this frame.
        /// </summary>
        private void RelayOpen()
        {
            byte[] sendbuf = new byte[8];
            sendbuf[0] = 0x01;
            sendbuf[1] = 0x06;
            sendbuf[2] = 0x00;
            sendbuf[3] = 0x04;
            sendbuf[4] = 0x00;
            sendbuf[5] = 0x01;
            sendbuf[6] = 0X09;
            sendbuf[7] = 0XCB;
            _port.DiscardInBuffer();
            _port.DiscardOutBuffer();
            _port.Write(sendbuf, 0, 8);
            _port.Close();
        }
    }
}
