/*
 * Turns a transducer's alarm into notifications. BuildSMS and BuildEmail queue messages on
 * Program.que_SMS and Program.que_Email, and each queue is drained by one thread-pool worker
 * started on demand; b_SendSMS_state and b_SendEmail_state mark whether that worker is running.
 * SMS sending and RingAlarm both drive the modem through Modem, and ModemLock keeps their AT
 * command sequences from interleaving. Results and alarm records go back to the main window
 * through events posted to the UI thread, so the workers never touch controls directly.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Module;

namespace ZenmeFen
{
    public partial class frmList : DockContent
    {
        /// <summary>
        /// 电话报警每次振铃的时间（秒）
        /// </summary>
        const int RingSeconds = 15;
        /// <summary>
        /// Held for a whole command sequence, not a single command, so an SMS send and a phone call
        /// never mix their AT exchanges on the port.
        /// </summary>
        static readonly object ModemLock = new object();

        /// <summary>
        /// 报警说明
        /// </summary>
        public static string AlarmText(AlarmDHT alarm)
        {
            return alarm.Name + "[" + alarm.FullPath + "] " + alarm.Type + "报警：" + alarm.AlarmValue + "（报警范围 " + alarm.Bound + "） " + alarm.AlarmTime;
        }

        /// <summary>
        /// 本次报警扫描要通知的报警：刚记下报警时间的那一个
        /// </summary>
        private static AlarmDHT CurrentAlarm(Transducer trans)
        {
            // Picks whichever alarm time was set later, with ties going to temperature. If that
            // alarm object is null it falls back to the other one, so a null result means the
            // transducer has neither.
            AlarmDHT alarm = trans.TempLastAlarmTime >= trans.HumidLastAlarmTime ? trans.TAlarm : trans.HAlarm;
            return alarm ?? trans.TAlarm ?? trans.HAlarm;
        }

        /// <summary>
        /// 在界面线程上通知主窗口
        /// </summary>
        private void UI(MethodInvoker action)
        {
            try
            {
                // BeginInvoke only posts the call. It throws InvalidOperationException when the
                // window handle is not available, for example while the form is closing, and the
                // notification is then dropped.
                BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// 报警记录：交给主窗口记录（报警数据窗口与 tab_alarm）
        /// </summary>
        private void RecordAlarm(AlarmDHT alarm)
        {
            UI(delegate
            {
                string info = AlarmText(alarm);
                // Whenever a handler is attached, its out parameter replaces the default text
                // built by AlarmText.
                if (OnBulidAlarmInfo != null) OnBulidAlarmInfo(alarm, out info);
                if (OnMessageInfo != null) OnMessageInfo(info, "alarm");
            });
        }

        private void InsertRing(string mode, string target, string content, string state)
        {
            UI(delegate
            {
                if (OnInsertRing != null) OnInsertRing(mode, target, content, state);
            });
        }

        #region 短信与电话（调制解调器）
        /// <summary>
        /// 报警短信：主窗口给出内容与号码，每个号码一条排入短信队列
        /// </summary>
        private void BuildSMS(Transducer trans)
        {
            AlarmDHT alarm = CurrentAlarm(trans);
            if (alarm == null || OnBulidSms == null) return;
            string sms, pn;
            OnBulidSms(alarm, out sms, out pn);
            lock (Program.que_SMS)
            {
                // Numbers are separated by '|' and empty entries are skipped, so "A|B|" queues two
                // messages and a null list queues none.
                foreach (string number in (pn ?? string.Empty).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    SmsInfo info = new SmsInfo();
                    info.DHT = trans.GetKey;
                    info.Name = trans.Name;
                    info.Contex = sms;
                    info.SendPhone = number;
                    info.AskDate = DateTime.Now;
                    info.Flag = "等待发送";
                    Program.que_SMS.Enqueue(info);
                }
                // The flag is checked and set inside the same lock that SendSMS takes when it
                // clears the flag on an empty queue. This keeps exactly one worker running: an
                // item enqueued after the worker saw an empty queue always finds the flag cleared
                // and starts a new worker.
                if (!b_SendSMS_state)
                {
                    b_SendSMS_state = true;
                    ThreadPool.QueueUserWorkItem(SendSMS);
                }
            }
        }

        /// <summary>
        /// 发送短信队列
        /// </summary>
        private void SendSMS(object state)
        {
            while (true)
            {
                SmsInfo sms;
                lock (Program.que_SMS)
                {
                    if (Program.que_SMS.Count == 0)
                    {
                        b_SendSMS_state = false;
                        return;
                    }
                    sms = Program.que_SMS.Dequeue();
                }
                bool ok;
                lock (ModemLock)
                {
                    // Sends text mode, then the UCS2 character set, then the recipient, then the
                    // body, and && stops at the first step that fails. The number is UCS2-encoded
                    // too because the character set applies to it. The body ends with character 26
                    // (Ctrl-Z), which submits the message.
                    ok = Modem("AT+CMGF=1\r", "OK", 1000) && Modem("AT+CSCS=\"UCS2\"\r", "OK", 1000)
                        && Modem("AT+CMGS=\"" + Ucs2(sms.SendPhone) + "\"\r", ">", 2000)
                        && Modem(Ucs2(sms.Contex) + (char)26, "OK", 10000);
                }
                InsertRing("SMS", sms.SendPhone, sms.Contex, ok ? "发送成功" : "发送失败");
            }
        }

        /// <summary>
        /// 电话报警：拨打系统设置中的报警电话
        /// </summary>
        private void RingAlarm(object state)
        {
            string tel = Program.SysParam.Setting.AlarmTel;
            foreach (string number in (tel ?? string.Empty).Split(new char[] { '|', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                bool ok;
                lock (ModemLock)
                {
                    // The trailing ';' in ATD makes it a voice call. The modem lock stays held
                    // through the ring and the hang-up, so each number blocks SMS sending for at
                    // least RingSeconds; three numbers take at least 45 seconds.
                    ok = Modem("ATD" + number + ";\r", "OK", 5000);
                    if (ok)
                    {
                        Thread.Sleep(RingSeconds * 1000);
                        Modem("ATH\r", "OK", 1000);
                    }
                }
                InsertRing("Ring", number, "报警电话", ok ? "已拨打" : "拨打失败");
            }
        }

        /// <summary>
        /// UCS2 十六进制编码（AT+CSCS="UCS2"）
        /// </summary>
        private static string Ucs2(string text)
        {
            StringBuilder sb = new StringBuilder();
            // Each UTF-16 code unit becomes four hex digits, so "A" gives "0041"; null gives an
            // empty string.
            foreach (char c in text ?? string.Empty) sb.Append(((int)c).ToString("X4"));
            return sb.ToString();
        }

        /// <summary>
        /// 向调制解调器发送命令，等待应答中出现 expect
        /// </summary>
        private bool Modem(string command, string expect, int timeout)
        {
            try
            {
                // Reopens the modem through ModemInit when the port is missing or closed, and
                // returns false if that fails.
                if ((M_port == null || !M_port.IsOpen) && !ModemInit()) return false;
                // Old input is discarded so that a leftover reply from an earlier command cannot
                // satisfy expect.
                M_port.DiscardInBuffer();
                M_port.Write(command);
                string reply = string.Empty;
                // Polls every 50 ms, so a timeout of 1000 means up to 20 reads. The reply
                // accumulates across reads because the expected text may arrive in pieces, and any
                // exception ends in false.
                for (int t = 0; t < timeout; t += 50)
                {
                    Thread.Sleep(50);
                    reply += M_port.ReadExisting();
                    if (reply.Contains(expect)) return true;
                    if (reply.Contains("ERROR")) return false;
                }
            }
            catch
            {
            }
            return false;
        }
        #endregion

        #region 邮件
        /// <summary>
        /// 报警邮件：发往设备选中的邮件地址，排入邮件队列
        /// </summary>
        private void BuildEmail(Transducer trans)
        {
            AlarmDHT alarm = CurrentAlarm(trans);
            // Needs a non-null alarm and at least one address on the transducer. A malformed
            // sender or recipient address throws here and is recorded as a failed email instead of
            // being queued.
            if (alarm == null || string.IsNullOrEmpty(trans.EmailAddress)) return;
            try
            {
                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(Program.SysParam.Setting.EmailAddress);
                foreach (string address in trans.EmailAddress.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    mail.To.Add(address);
                }
                mail.Subject = "温湿度报警：" + trans.Name;
                mail.Body = AlarmText(alarm);
                mail.SubjectEncoding = mail.BodyEncoding = Encoding.UTF8;
                // Uses the same single-worker handshake as the SMS queue.
                lock (Program.que_Email)
                {
                    Program.que_Email.Enqueue(mail);
                    if (!b_SendEmail_state)
                    {
                        b_SendEmail_state = true;
                        ThreadPool.QueueUserWorkItem(SendEmail);
                    }
                }
            }
            catch (Exception ex)
            {
                InsertRing("Email", trans.EmailAddress, ex.Message, "发送失败");
            }
        }

        /// <summary>
        /// 发送邮件队列
        /// </summary>
        private void SendEmail(object state)
        {
            while (true)
            {
                MailMessage mail;
                lock (Program.que_Email)
                {
                    if (Program.que_Email.Count == 0)
                    {
                        b_SendEmail_state = false;
                        return;
                    }
                    mail = Program.que_Email.Dequeue();
                }
                SendMailResult result = SendMail(mail);
                // Set after every attempt, whether it succeeded or not.
                LastSendMailTime = DateTime.Now;
                InsertRing("Email", mail.To.ToString(), mail.Subject, result == SendMailResult.Success ? "发送成功" : "发送失败");
            }
        }

        /// <summary>
        /// 用系统设置的SMTP服务器发送邮件
        /// </summary>
        public static SendMailResult SendMail(MailMessage mail)
        {
            Setting setting = Program.SysParam.Setting;
            try
            {
                // A new client is created per message and disposed after sending. Credentials are
                // set only when a user name is configured, and any failure becomes
                // SendMailResult.Failure.
                using (SmtpClient client = new SmtpClient(setting.SmtpAddress, (int)setting.SmtpPort))
                {
                    if (!string.IsNullOrEmpty(setting.User)) client.Credentials = new NetworkCredential(setting.User, setting.Password);
                    client.Send(mail);
                }
                return SendMailResult.Success;
            }
            catch
            {
                return SendMailResult.Failure;
            }
        }
        #endregion
    }
}
