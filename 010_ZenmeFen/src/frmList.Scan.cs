/*
 * Reads device type, ID and alarm settings from humidity and temperature transducers, either over
 * the serial bus through writePort or over UDP. It decodes the big-endian reply words into
 * Transducer.Param, and it also scans address ranges for devices that answer. The sync methods all
 * follow one order: build a request with m_protocol, check the reply length and CRC, decode the
 * fields, hand the result to Program.SysParam.SetTransducer, refresh the list view and save
 * SysParam. ScanDrv clears tmp_Transducer and runs the enabled 485, 5045 and 5433 scans, which all
 * append to it. It then lets the user replace or extend the stored list and, if enabled, download
 * parameters. The shared state is tmp_Transducer, tmp_WirelessHost, m_protocol and the serial
 * port, and every request and reply runs on the UI thread.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Module;

namespace ZenmeFen
{
    public partial class frmList : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// 5485型用户点击列表从设备获取设备类型
        /// </summary>
        private void GetDev5485Type(Transducer trans)
        {
            // A null transducer returns before any request is built, so no serial traffic is sent
            // and no message is shown.
            if (trans == null)
            {

                return;
            }
            // Any exception from the protocol, port or settings calls is swallowed by the empty
            // catch below, and the method ends with no message.
            try
            {
                byte[] buff = new byte[8];
                byte[] rcv = new byte[43];
                ushort type = 0;
                String type_s = String.Empty;
                // The request addresses the device by its stored bus address, and this buffer
                // replaces the preallocated 8-byte array.
                buff = m_protocol.GetDevType(trans.Param.Address);
                // writePort fills rcv by reference, and its return value is compared as the number
                // of reply bytes. Exactly 13 bytes are expected within DelayTime_485.
                int retv = writePort(buff, ref rcv, 13, DelayTime_485);
                // Any other count, including no reply at all, falls to the warning in the else
                // branch.
                if (retv == 13)
                {
                    // A reply that fails the CRC is dropped silently. The warning below is shown
                    // only when the byte count is wrong.
                    if (CRCStuff.checkCRC(ref rcv, rcv.Length))
                    {
                        // The top two bits of the type word give the suffix and the low 14 bits
                        // give the model number. For example, 0x9561 has 0x8000 set, which gives
                        // "Y", and 0x1561 = 5473, so the type is "5473Y". Values 0 and 0x4000 add
                        // no suffix.
                        type = (ushort)((rcv[3] << 8) | rcv[4]);
                        switch (type & 0xC000)
                        {
                            case 0:
                                break;
                            case 0x4000:
                                break;
                            case 0x8000:
                                type_s = "Y";
                                break;
                            case 0xC000:
                                type_s = "YK";
                                break;
                        }
                        trans.Param.DevType = Convert.ToString(type & 0x3FFF) + type_s;
                        // The device ID is four bytes, most significant first. For example, bytes
                        // 00 01 E2 40 give 123456.
                        trans.Param.DevID = (rcv[7] << 24) | (rcv[8] << 16) | (rcv[9] << 8) | rcv[10];
                        // The display row and the saved configuration are updated only when
                        // SetTransducer accepts the device.
                        if (Program.SysParam.SetTransducer(trans))
                        {
                            // ShowType changes only the type column of the matching row, while
                            // SaveSysParam writes the whole parameter set.
                            ShowType(trans);
                            FrmMain.SaveSysParam(Program.SysParam);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("参数更新失败，读取数据失败！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 显示设备类型
        /// </summary>
        /// <param name="trans"></param>
        private void ShowType(Transducer trans)
        {
            // Rows are scanned in order. Each row's Tag must hold a Transducer, because the cast
            // runs on every row visited before the match.
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // The row is matched by GetKey, and only the first matching row's type column
                // (sub-item 3) is updated.
                if (trans.GetKey == ((Transducer)listView1.Items[i].Tag).GetKey)
                {
                    listView1.Items[i].SubItems[3].Text = trans.Param.DevType;
                    break;
                }
            }
        }

        /// <summary>
        /// 5433型用户点击列表从设备获取设备类型
        /// </summary>
        public void GetDev5433Type(Transducer trans)
        {
            // datalen sizes the request buffer, the reply buffer and the byte count passed to
            // writePort.
            const int datalen = 16;
            if (trans == null)
            {
                return;
            }
            try
            {
                byte[] buff = new byte[datalen];
                byte[] rcv = new byte[datalen];
                ushort type = 0;
                String type_s = String.Empty;
                // The request names the wireless group and the slave address and asks for 4
                // registers from register 8. SlaveDev builds this same block by hand during a
                // scan.
                buff = m_protocol.Read5433Register(trans.Param.WFGroupAddress, trans.Param.Address, 8, 4);
                int retv = writePort(buff, ref rcv, datalen, DelayTime_485);
                // Only a count of 15 is accepted: 5 header bytes, 4 registers of 2 bytes each and
                // 2 CRC bytes. SlaveDev uses the same length for this block.
                if (retv == 15)
                {
                    if (CRCStuff.checkCRC(ref rcv, rcv.Length))
                    {
                        // The type word sits two bytes later here than in the 5485 reply (bytes 5
                        // and 6, not 3 and 4), and the ID likewise (bytes 9 to 12). This follows
                        // the 5433 read-register reply layout.
                        type = (ushort)((rcv[5] << 8) | rcv[6]);
                        switch (type & 0xC000)
                        {
                            case 0:
                                break;
                            case 0x4000:
                                break;
                            case 0x8000:
                                type_s = "Y";
                                break;
                            case 0xC000:
                                type_s = "YK";
                                break;
                        }
                        trans.Param.DevType = Convert.ToString(type & 0x3FFF) + type_s;
                        trans.Param.DevID = (rcv[9] << 24) | (rcv[10] << 16) | (rcv[11] << 8) | rcv[12];
                        if (Program.SysParam.SetTransducer(trans))
                        {
                            ShowType(trans);
                            FrmMain.SaveSysParam(Program.SysParam);
                        }
                    }
                }
                else
                {
                    // This warning is shown only for a wrong byte count. A CRC failure returns
                    // silently.
                    MessageBox.Show("参数更新失败，读取数据失败！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
            }

            return;
        }

        /// <summary>
        /// 5045型用户点击列表从设备获取设备类型
        /// </summary>
        public void GetDev5045Type(Transducer trans)
        {
            // As in the serial variants, a null transducer returns before any socket is created.
            if (trans == null)
            {
                return;
            }

            try
            {
                byte[] buff = new byte[8];
                byte[] ip = new byte[4];
                byte[] rcv = new byte[4];
                ushort type = 0;
                String type_s = String.Empty;
                // The 5045 request uses the last octet of the device IP as its bus address, and
                // the reply is decoded the same way as a 5485 reply.
                buff = m_protocol.GetDevType(IPAddress.IP_4(trans.Param.IPAddress));
                // The IPAddress helpers here split the stored packed address into four octets,
                // first to last. The System.Net.IPAddress built on the next line is a different
                // type and is written out in full.
                ip[0] = IPAddress.IP_1(trans.Param.IPAddress);
                ip[1] = IPAddress.IP_2(trans.Param.IPAddress);
                ip[2] = IPAddress.IP_3(trans.Param.IPAddress);
                ip[3] = IPAddress.IP_4(trans.Param.IPAddress);
                // The endpoint uses the port stored on the transducer, which Scan5045Drv copies
                // from Setting.ScanPort when it finds the device.
                System.Net.IPEndPoint rip = new System.Net.IPEndPoint(new System.Net.IPAddress(ip), trans.Param.Port);
                // A new UdpClient is created for each query and disposed when the block ends, so
                // no socket outlives the call.
                using (UdpClient udpClient = new UdpClient())
                {
                    // Socket.ReceiveTimeout is in milliseconds, so DelayTime_UDP is how long
                    // Receive waits before it throws.
                    udpClient.Client.ReceiveTimeout = DelayTime_UDP;
                    udpClient.Send(buff, buff.Length, rip);
                    // Receive throws when DelayTime_UDP passes without a reply. The empty catch
                    // then swallows it, so a silent device shows no warning.
                    rcv = udpClient.Receive(ref rip);
                    // Only a 13-byte datagram is decoded, which is the same reply length as the
                    // serial 5485 type query.
                    if (rcv != null && rcv.Length == 13)
                    {
                        if (CRCStuff.checkCRC(ref rcv, rcv.Length))
                        {
                            type = (ushort)((rcv[3] << 8) | rcv[4]);
                            switch (type & 0xC000)
                            {
                                case 0:
                                    break;
                                case 0x4000:
                                    break;
                                case 0x8000:
                                    type_s = "Y";
                                    break;
                                case 0xC000:
                                    type_s = "YK";
                                    break;
                            }
                            trans.Param.DevType = Convert.ToString(type & 0x3FFF) + type_s;
                            trans.Param.DevID = (rcv[7] << 24) | (rcv[8] << 16) | (rcv[9] << 8) | rcv[10];
                            if (Program.SysParam.SetTransducer(trans))
                            {
                                ShowType(trans);
                                FrmMain.SaveSysParam(Program.SysParam);
                            }
                        }
                    }
                    else
                    {
                        // This branch runs only for a datagram of the wrong length. A timeout
                        // throws inside Receive and never reaches it.
                        MessageBox.Show("参数更新失败，读取数据失败！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch
            {
            }

            return;
        }
        /// <summary>
        /// Reads the alarm, control and function register blocks of a 5433 slave over the serial
        /// port. When all three pass, it decodes them through paramconver, stores the result and
        /// refreshes the properties view.
        /// </summary>
        private void GetDev5433Param(Transducer trans)
        { 
            // Parameter sync is refused while the settings password lock is on.
            if (Program.SysParam.Setting.Passwordcheck)
            {
                MessageBox.Show("系统已经禁用设置功能请启用设置功能后同步参数！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The null check comes after the lock check, so the lock warning is shown even when
            // trans is null.
            if (trans == null)
                return;
            try
            {
                byte[] buff = new byte[8];
                // 23 bytes holds an 8-register reply: 5 header bytes, 16 data bytes and 2 CRC
                // bytes.
                byte[] rcv = new byte[23];
                byte[] rcv1 = new byte[23];
                byte[] rcv2 = new byte[50];

                // The 5433 alarm block (8 registers from 12) must pass its length and CRC checks
                // before the control block (8 from 20) and the function block (3 from 28) are
                // read.
                buff = m_protocol.Read5433Register(trans.Param.WFGroupAddress, trans.Param.Address, 12, 8);
                // All three reads use DelayTime_433 as the wait, not the 485 delay that
                // GetDev5433Type uses.
                int retv = writePort(buff, ref rcv, 23,DelayTime_433);
                if (retv == 23)
                {
                    if (CRCStuff.checkCRC(ref rcv, rcv.Length))
                    {
                        // The control and function blocks are both requested before either reply
                        // is checked, so both frames go out whenever the alarm block passed.
                        buff = m_protocol.Read5433Register(trans.Param.WFGroupAddress, trans.Param.Address, 20, 8);
                        int retv1 = writePort(buff, ref rcv1, 23, DelayTime_433);
                        buff = m_protocol.Read5433Register(trans.Param.WFGroupAddress, trans.Param.Address, 28, 3);
                        // retv is reused for the function block. Its expected 13 bytes are 5
                        // header bytes, 3 registers of 2 bytes each and 2 CRC bytes.
                        retv = writePort(buff, ref rcv2, 13, DelayTime_433);

                        // The control and function blocks pass the same length and CRC checks
                        // before paramconver parses them.
                        if ((retv1 == 23) && CRCStuff.checkCRC(ref rcv1, rcv1.Length) && (retv == 13) && CRCStuff.checkCRC(ref rcv2, rcv2.Length)
                            && paramconver(rcv, rcv1, rcv2, ref trans))
                        {
                            // paramconver has already written the decoded values into trans before
                            // SetTransducer is asked to accept it.
                            if (Program.SysParam.SetTransducer(trans))
                            {
                                ShowProperites(trans);
                                FrmMain.SaveSysParam(Program.SysParam);
                            }
                        }
                    }
                }
                else
                {
                    // The warning depends only on the alarm block's byte count. Failures in the
                    // later blocks, or any CRC failure, end the method silently.
                    MessageBox.Show("参数更新失败，读取数据失败！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fetches all alarm and function settings of a 5485 device in one request, then decodes
        /// them with paramconvert.
        /// </summary>
        private void GetDev5485Param(Transducer trans)
        {
            // Like the 5433 path, the sync is refused while the settings password lock is on.
            if (Program.SysParam.Setting.Passwordcheck)
            {
                MessageBox.Show("系统已经禁用设置功能请启用设置功能后同步参数！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (trans == null)
                return;
            try
            {
                byte[] buff = new byte[8];
                byte[] rcv = new byte[43];
                buff = m_protocol.GetDevParam(trans.Param.Address);
                // The 43-byte reply is 3 header bytes, 19 words (38 bytes) and 2 CRC bytes.
                // paramconvert reads exactly bytes 3 to 40.
                int retv = writePort(buff, ref rcv, 43,DelayTime_485);
                if (retv == 43)
                {
                    if (CRCStuff.checkCRC(ref rcv, rcv.Length))
                    {
                        // paramconvert returns false only when an exception is thrown while
                        // decoding.
                        if (paramconvert(rcv, ref trans))
                        {
                           
                            if (Program.SysParam.SetTransducer(trans))
                            {
                                ShowProperites(trans);
                                FrmMain.SaveSysParam(Program.SysParam);
                            }
                        }
                    }
                }
                else
                {
                    // Only a wrong byte count shows this warning. A failed CRC or decode ends
                    // without a message.
                    MessageBox.Show("参数更新失败，读取数据失败！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decodes the three 5433 register blocks into trans. Each value is a big-endian word
        /// starting at byte 5, after the 5-byte reply header. The method returns false for null or
        /// wrong-length blocks, and also when an exception stops decoding part way, which leaves
        /// the fields already written changed.
        /// </summary>
        private bool paramconver(byte[] alarm, byte[] ctr, byte[] fun, ref Transducer trans)
        {
            ushort tempval = 0;
            if (alarm == null || ctr == null || fun == null || trans == null)
                return false;
            // Every field below is read at a fixed offset, so blocks of any other length are
            // rejected before parsing.
            if (alarm.Length != 23 || ctr.Length != 23 || fun.Length != 13)
                return false;

            try
            {
                // 5433 temperatures are sent with an offset of 2000 in tenths of a degree. For
                // example, a raw value of 2250 gives (2250 - 2000) / 10 = 25.0, and a raw value of
                // 1800 gives -20.0.
                tempval = (ushort)((alarm[5] << 8) + alarm[6]);
                // tempval is a ushort, so tempval - 2000 is computed as an int and can go below
                // zero before it becomes a float.
                float value = tempval - 2000;
                value /= 10;
                trans.Param.TempBuzzerVal_Max = value;
                tempval = (ushort)((alarm[7] << 8) + alarm[8]);
                // Any non-zero control word means the buzzer is enabled.
                if (tempval > 0)
                    trans.Param.TempBuzzerCtl_Max = true;
                else
                    trans.Param.TempBuzzerCtl_Max = false;

                tempval = (ushort)((alarm[9] << 8) + alarm[10]);
                value = tempval - 2000;
                value /= 10;
                trans.Param.TempBuzzerVal_Min = value;
                tempval = (ushort)((alarm[11] << 8) + alarm[12]);
                if (tempval > 0)
                    trans.Param.TempBuzzerCtl_Min = true;
                else
                    trans.Param.TempBuzzerCtl_Min = false;

                tempval = (ushort)((alarm[13] << 8) + alarm[14]);
                // Humidity values carry no offset and are in tenths. For example, a raw value of
                // 655 gives 65.5.
                value = tempval;
                value /= 10;
                trans.Param.HumiBuzzerVal_Max = value;
                tempval = (ushort)((alarm[15] << 8) + alarm[16]);
                if (tempval > 0)
                    trans.Param.HumiBuzzerCtl_Max = true;
                else
                    trans.Param.HumiBuzzerCtl_Max = false;

                tempval = (ushort)((alarm[17] << 8) + alarm[18]);
                value = tempval;
                value /= 10;
                trans.Param.HumiBuzzerVal_Min = value;
                tempval = (ushort)((alarm[19] << 8) + alarm[20]);
                if (tempval > 0)
                    trans.Param.HumiBuzzerCtl_Min = true;
                else
                    trans.Param.HumiBuzzerCtl_Min = false;

                // The control block alternates a limit and its error band. Temperature limits keep
                // the 2000 offset, while the error bands have no offset and are in tenths. For
                // example, raw 5 gives 0.5.
                tempval = (ushort)((ctr[5] << 8) + ctr[6]);
                value = tempval - 2000;
                value /= 10;
                trans.Param.TempAlarmMax = value;
                tempval = (ushort)((ctr[7] << 8) + ctr[8]);
                value = tempval;
                value /= 10;
                trans.Param.Temp_Error_Max = value;

                tempval = (ushort)((ctr[9] << 8) + ctr[10]);
                value = tempval - 2000;
                value /= 10;
                trans.Param.TempAlarmMin = value;
                tempval = (ushort)((ctr[11] << 8) + ctr[12]);
                value = tempval;
                value /= 10;
                trans.Param.Temp_Error_Min = value;

                // Humidity limits and their error bands both carry no offset and are in tenths.
                tempval = (ushort)((ctr[13] << 8) + ctr[14]);
                value = tempval;
                value /= 10;
                trans.Param.HumiAlarmMax = value;
                tempval = (ushort)((ctr[15] << 8) + ctr[16]);
                value = tempval;
                value /= 10;
                trans.Param.Humi_Error_Max = value;

                tempval = (ushort)((ctr[17] << 8) + ctr[18]);
                value = tempval;
                value /= 10;
                trans.Param.HumiAlarmMin = value;
                tempval = (ushort)((ctr[19] << 8) + ctr[20]);
                value = tempval;
                value /= 10;
                trans.Param.Humi_Error_Min = value;

                // DelayOutput is stored as the raw word with no scaling.
                tempval = (ushort)((fun[5] << 8) + fun[6]);
                trans.Param.DelayOutput = tempval;
                tempval = (ushort)((fun[7] << 8) + fun[8]);
                // Adjustments are offset by 128 in tenths. For example, a raw value of 118 gives
                // (118 - 128) / 10 = -1.0.
                value = tempval - 128;
                value /= 10;
                trans.Param.Temp_Adjust = value;
                tempval = (ushort)((fun[9] << 8) + fun[10]);
                // The humidity adjustment uses the same 128 offset as the temperature adjustment.
                value = tempval - 128;
                value /= 10;
                trans.Param.Humi_Adjust = value;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Decodes a 43-byte 5485 parameter reply whose big-endian words start at byte 3. There is
        /// no length check, so a shorter array throws IndexOutOfRange. The catch turns that into
        /// false, and the fields already written keep their new values.
        /// </summary>
        private bool paramconvert(byte[] param, ref Transducer trans)
        {
            int tempval = 0;
            try
            {
                float value;
                // 5485 values are 16-bit two's complement, treated as negative only when the top
                // nibble is F. For example, FF 9C gives 65436 - 65536 = -100, which is -10.0.
                if ((param[3] & 0xF0) == 0xF0)
                {
                    //负数
                    tempval = (param[3] << 8) + param[4];
                    // Only a top nibble of F counts as negative. A word from 0x8000 to 0xEFFF is
                    // read as positive, so 0x8000 gives 3276.8.
                    tempval = tempval - 65536;
                    value = tempval / 10.0f;
                }
                else
                {
                    tempval = (param[3] << 8) + param[4];
                    value = tempval / 10.0f;
                }
                trans.Param.TempBuzzerVal_Max = value;
                // As with the 5433 block, any non-zero control word enables the buzzer.
                tempval = (param[5] << 8) + param[6];
                if (tempval > 0)
                    trans.Param.TempBuzzerCtl_Max = true;
                else
                    trans.Param.TempBuzzerCtl_Max = false;

                // The minimum temperature alarm uses the same signed rule as the maximum.
                if ((param[7] & 0xf0) == 0xf0)
                {
                    tempval = (param[7] << 8) + param[8];
                    tempval = tempval - 65536;
                    value = tempval / 10.0f;
                }
                else
                {
                    tempval = (param[7] << 8) + param[8];
                    value = tempval / 10.0f;
                }
                trans.Param.TempBuzzerVal_Min = value;
                tempval = (param[9] << 8) + param[10];
                if (tempval > 0)
                    trans.Param.TempBuzzerCtl_Min = true;
                else
                    trans.Param.TempBuzzerCtl_Min = false;

                // Humidity words are taken as unsigned, in tenths.
                tempval = (param[11] << 8) + param[12];
                value = tempval;
                value = tempval / 10.0f;
                trans.Param.HumiBuzzerVal_Max = value;
                tempval = (param[13] << 8) + param[14];
                if (tempval > 0)
                    trans.Param.HumiBuzzerCtl_Max = true;
                else
                    trans.Param.HumiBuzzerCtl_Max = false;

                tempval = (param[15] << 8) + param[16];
                value = tempval;
                value = tempval / 10.0f;
                trans.Param.HumiBuzzerVal_Min = value;
                tempval = (param[17] << 8) + param[18];
                if (tempval > 0)
                    trans.Param.HumiBuzzerCtl_Min = true;
                else
                    trans.Param.HumiBuzzerCtl_Min = false;

                // SaveFrq and SaveType are kept as raw words with no scaling.
                tempval = (param[19] << 8) + param[20];
                trans.Param.SaveFrq = (ushort)tempval;
                tempval = (param[21] << 8) + param[22];
                trans.Param.SaveType = (ushort)tempval;

                // The low temperature alarm limit is signed by the same top-nibble rule. For
                // example, FF 38 gives 65336 - 65536 = -200, which is -20.0.
                if ((param[23] & 0xf0) == 0xf0)
                {
                    tempval = (param[23] << 8) + param[24];
                    tempval = tempval - 65536;
                    value = tempval / 10.0f;
                }
                else
                {
                    tempval = (param[23] << 8) + param[24];
                    value = tempval / 10.0f;
                }
                trans.Param.TempAlarmMin = value;

                // Error bands are read as unsigned tenths.
                tempval = (param[25] << 8) + param[26];
                value = tempval / 10.0f;
                trans.Param.Temp_Error_Min = value;

                tempval = (param[27] << 8) + param[28];
                value = tempval;
                value = tempval / 10.0f;
                trans.Param.HumiAlarmMax = value;
                tempval = (param[29] << 8) + param[30];
                value = tempval / 10.0f;
                trans.Param.Humi_Error_Max = value;

                tempval = (param[31] << 8) + param[32];
                value = tempval / 10.0f;
                trans.Param.HumiAlarmMin = value;
                tempval = (param[33] << 8) + param[34];
                value = tempval / 10.0f;
                trans.Param.Humi_Error_Min = value;

                // DelayOutput is kept as the raw word, as in the 5433 decoder.
                tempval = (param[35] << 8) + param[36];
                trans.Param.DelayOutput = (ushort)tempval;

                // The 5485 adjustments are signed tenths with no offset, unlike the 128 offset
                // used for 5433. For example, FF F6 gives -10, which is -1.0.
                if ((param[37] & 0xf0) == 0xf0)
                {
                    tempval = ((param[37] << 8) + param[38]) - 65536;
                    value = tempval / 10.0f;
                    trans.Param.Temp_Adjust = value;
                }
                else
                {
                    tempval = (param[37] << 8) + param[38];
                    value = tempval / 10.0f;
                    trans.Param.Temp_Adjust = value;
                }

                if ((param[39] & 0xf0) == 0xf0)
                {
                    tempval = ((param[39] << 8) + param[40]) - 65536;
                    value = tempval / 10.0f;
                    trans.Param.Humi_Adjust = value;
                }
                else
                {
                    tempval = (param[39] << 8) + param[40];
                    value = tempval / 10.0f;
                    trans.Param.Humi_Adjust = value;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 添加检索设备
        /// </summary>
        public void ScanDrv()
        {
            // Results from any earlier scan are cleared, so only this run's devices are offered
            // for saving.
            tmp_Transducer.Clear();
            // The scans run in a fixed order: serial 5485 first, then network 5045, then wireless
            // 5433. Each one appends what it finds to tmp_Transducer.
            if (Program.SysParam.Setting.ScanRSDrv)
            {
                //检测485传感器
                Scan5485Drv(null);
            }
            if (Program.SysParam.Setting.ScanEthDrv)
            {
                //检测5045型网络传感器
                Scan5045Drv(null);
            }
            if (Program.SysParam.Setting.ScanWifiDrv)
            {
                //检测433传感器
                Scan5433Drv(null);
            }

            // Nothing below runs when no scan found a device. The save dialog and the parameter
            // download are offered only when at least one device was collected into
            // tmp_Transducer.
            if (tmp_Transducer.Count > 0)
            {
                // The dialog receives the number of devices found, and its result selects the save
                // path.
                using (frmSaveComfim frm = new frmSaveComfim())
                {
                    // Abort returns at once and skips the parameter download below. OK replaces
                    // the stored device list. No appends only the devices not already stored.
                    // Cancel stores nothing but still reaches the download step.
                    switch (frm.ShowDialog(tmp_Transducer.Count))
                    {
                        case DialogResult.Abort:
                            {
                                return;
                            }
                        case DialogResult.OK:
                            {
                                SaveToDatabase();

                                break;
                            }
                        case DialogResult.No:
                            {
                                //追加
                                AdditionalDev();

                                break;
                            }
                        case DialogResult.Cancel:
                            {
                                break;
                            }
                    }
                }

                // The download dialog receives the whole found list, whichever save choice was
                // made, unless Abort returned earlier.
                if (Program.SysParam.Setting.Downparam)
                {
                    using (frmDownParam frms = new frmDownParam())
                    {
                        frms.ShowDialog(tmp_Transducer);
                    }
                }
            }
        }

        /// <summary>
        /// 将新检测到的设备追加到数据库
        /// </summary>
        private void AdditionalDev()
        {
            // For each found device, bfind records whether any stored entry already has the same
            // key.
            bool bfind ;
            // Every found device is compared with every stored entry. With 20 found and 30 stored,
            // that is up to 600 comparisons.
            for (int i = 0; i < tmp_Transducer.Count; i++)
            {
                bfind = false;
                // A found device counts as already stored when some stored entry has the same key.
                // Serial (AddrType 0) and wireless (AddrType 3) entries match on Address, and
                // network entries (AddrType 1) match on IPAddress. The key comes from the stored
                // entry's type, not from the found device's type.
                for (int j = 0; j < Program.SysParam.Transducer.Count; j++)
                {
                    if (Program.SysParam.Transducer[j].AddrType == Program.RS485_TYPE)
                    {
                        if (tmp_Transducer[i].Param.Address == Program.SysParam.Transducer[j].Param.Address)
                        {
                            bfind = true;
                            break;
                        }
                    }
                    if (Program.SysParam.Transducer[j].AddrType == Program.ETH_TYPE)
                    {
                        if (tmp_Transducer[i].Param.IPAddress == Program.SysParam.Transducer[j].Param.IPAddress)
                        {
                            bfind = true;
                            break;
                        }
                    }
                    if (Program.SysParam.Transducer[j].AddrType == Program.WIFI_TYPE)
                    {
                        if (tmp_Transducer[i].Param.Address == Program.SysParam.Transducer[j].Param.Address)
                        {
                            bfind = true;
                            break;
                        }
                    }
                }
                // Only devices with no matching stored entry are appended. Stored entries are
                // never changed or removed here.
                if (!bfind)
                {
                    Program.SysParam.Transducer.Add(tmp_Transducer[i]);
                }
            }
            // The parameters are saved and the list reloaded even when nothing was appended.
            FrmMain.SaveSysParam(Program.SysParam);
            // LoadDev rebuilds the list view from the updated stored list.
            LoadDev();
        }

        /// <summary>
        /// 将新检测到的设备保存到数据库
        /// </summary>
        private void SaveToDatabase()
        {
            // The stored list is replaced as a whole by the devices found in this scan, so stored
            // devices that did not answer are dropped. AdditionalDev is the path that keeps them.
            Program.SysParam.Transducer = tmp_Transducer.ToList();
            // ToList gives a new list, so the later tmp_Transducer.Clear in the next scan does not
            // empty the stored list. The agent and SysParam share this new list object.
            Agent.AgentObj.GetDev = Program.SysParam.Transducer;
            FrmMain.SaveSysParam(Program.SysParam);
            LoadDev();
        }

        /// <summary>
        /// 检测5045型网络传感器
        /// </summary>
        /// <param name="state"></param>
        private void Scan5045Drv(object state)
        {
            // LoopCount counts probed addresses for the progress bar. prg.Inc counts only the
            // devices that answered.
            int LoopCount = 0;
            int rtype = 0;
            string rtype_s = String.Empty;
            byte[] ip = new byte[4];
            byte[] data = new byte[6];
            using (frmScanProcess prg = new frmScanProcess())
            {
                prg.SetText = "正在搜索5045型变送器";
                // The progress total uses only the last octet of the address range, so it matches
                // the loop length only when the range stays inside one /24.
                prg.Count = IPAddress.IP_4(Program.SysParam.Setting.IpAddr_e - Program.SysParam.Setting.IpAddr_s) + 1u;
                prg.Show();
                // The range is walked as packed address values, inclusive at both ends, and each
                // address gets one probe.
                for (long i = Program.SysParam.Setting.IpAddr_s; i <= Program.SysParam.Setting.IpAddr_e; i++)
                {
                    // DoEvents lets the progress form repaint and take a stop request, which is
                    // checked at the end of each pass.
                    Application.DoEvents();
                    try
                    {
                        byte[] rcv = new byte[0];
                        ip[0] = IPAddress.IP_1(i);
                        ip[1] = IPAddress.IP_2(i);
                        ip[2] = IPAddress.IP_3(i);
                        ip[3] = IPAddress.IP_4(i);
                        // Every candidate is probed on the single Setting.ScanPort.
                        System.Net.IPEndPoint rip = new System.Net.IPEndPoint(new System.Net.IPAddress(ip), Program.SysParam.Setting.ScanPort);
                        using (UdpClient udpClient = new UdpClient())
                        {
                            udpClient.Client.ReceiveTimeout = DelayTime_UDP;
                            // Each request carries the last octet of the candidate address as its
                            // bus address, the same rule GetDev5045Type uses.
                            data = m_protocol.GetDevType(IPAddress.IP_4(i));
                            // The progress form is updated before sending, so it shows the address
                            // currently being waited on.
                            prg.Addr = i;
                            prg.Process = LoopCount++;
                            udpClient.Send(data, data.Length, rip);
                            // A silent address blocks here for DelayTime_UDP and then throws. The
                            // catch below moves on, so a range of 100 silent addresses takes about
                            // 100 timeouts.
                            rcv = udpClient.Receive(ref rip);
                        }

                        if (rcv != null && rcv.Length == 13)
                        {
                            if (m_protocol.checkCRC(ref rcv, rcv.Length))
                            {
                                Transducer trans = new Transducer();
                                // Address keeps only the low 16 bits of the packed IP. For network
                                // devices the IPAddress field is the key that AdditionalDev uses.
                                trans.Param.Address = (ushort)i;
                                // A new device takes the configured default alarm settings, not
                                // the device's own, until its parameters are synced.
                                trans.Param.Humi_Adjust = Program.SysParam.Setting.Param.Humi_Adjust;
                                trans.Param.Humi_Error_Max = Program.SysParam.Setting.Param.Humi_Error_Max;
                                trans.Param.Humi_Error_Min = Program.SysParam.Setting.Param.Humi_Error_Min;
                                trans.Param.HumiAlarmMax = Program.SysParam.Setting.Param.HumiAlarmMax;
                                trans.Param.HumiAlarmMin = Program.SysParam.Setting.Param.HumiAlarmMin;
                                trans.Param.HumiBuzzerCtl_Max = Program.SysParam.Setting.Param.HumiBuzzerCtl_Max;
                                trans.Param.HumiBuzzerCtl_Min = Program.SysParam.Setting.Param.HumiBuzzerCtl_Min;
                                trans.Param.HumiBuzzerVal_Max = Program.SysParam.Setting.Param.HumiBuzzerVal_Max;
                                trans.Param.HumiBuzzerVal_Min = Program.SysParam.Setting.Param.HumiBuzzerVal_Min;
                                trans.Param.Temp_Adjust = Program.SysParam.Setting.Param.Temp_Adjust;
                                trans.Param.Temp_Error_Max = Program.SysParam.Setting.Param.Temp_Error_Max;
                                trans.Param.Temp_Error_Min = Program.SysParam.Setting.Param.Temp_Error_Min;
                                trans.Param.TempAlarmMax = Program.SysParam.Setting.Param.TempAlarmMax;
                                trans.Param.TempAlarmMin = Program.SysParam.Setting.Param.TempAlarmMin;
                                trans.Param.TempBuzzerCtl_Max = Program.SysParam.Setting.Param.TempBuzzerCtl_Max;
                                trans.Param.TempBuzzerCtl_Min = Program.SysParam.Setting.Param.TempBuzzerCtl_Min;
                                trans.Param.TempBuzzerVal_Max = Program.SysParam.Setting.Param.TempBuzzerVal_Max;
                                trans.Param.TempBuzzerVal_Min = Program.SysParam.Setting.Param.TempBuzzerVal_Min;
                                trans.Param.DelayOutput = Program.SysParam.Setting.Param.DelayOutput;

                                // AddrType ETH_TYPE makes AdditionalDev compare this entry by
                                // IPAddress.
                                trans.AutoScan = true;
                                trans.AddrType = Program.ETH_TYPE;
                                // The full packed address is kept here, unlike the truncated
                                // Address above.
                                trans.Param.IPAddress = i;

                                // The alarm frequency is fixed at 5, the same value the 485 scan
                                // sets.
                                trans.AlarmFrequency = 5;
                                rtype = rcv[3] << 8 | rcv[4];
                                rtype_s = String.Empty;
                                switch (rtype & 0xc000)
                                {
                                    case 0:
                                        break;
                                    case 0x4000:
                                        break;
                                    case 0x8000:
                                        rtype_s = "Y";
                                        break;
                                    case 0xC000:
                                        rtype_s = "YK";
                                        break;
                                }
                                trans.Param.DevType = Convert.ToString(rtype & 0x3FFF) + rtype_s;
                                trans.Param.DevID = (rcv[7] << 24) | (rcv[8] << 16) | (rcv[9] << 8) | rcv[10];
                                trans.DisableHumi = false;
                                trans.DisableTemp = false;
                                trans.Read = true;
                                // The scan port is saved on the device so later UDP queries reach
                                // the same port.
                                trans.Param.Port = Program.SysParam.Setting.ScanPort;
                                prg.Inc();

                                tmp_Transducer.Add(trans);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // The stop request is checked only after a probe finishes, so a stop can wait
                    // for one full receive timeout.
                    if (prg.Stoped)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 检测5485型485传感器
        /// 同步
        /// </summary>
        /// <param name="state"></param>
        private void Scan5485Drv(object state)
        {
            int LoopCount = 0;
            int rtype = 0;
            string rtype_s = String.Empty;
            byte[] data = new byte[6];
            // The serial port is opened on demand before polling.
            if (!port.IsOpen)
            {
                // InitComm is given _config so the bus is ready before the first request.
                InitComm(_config);
            }
            using (frmScanProcess prg = new frmScanProcess())
            {
                prg.SetText = "正在搜索5485型变送器";
                // The total is inclusive. For example, start 1 and end 32 give 32 steps.
                prg.Count = (uint)Program.SysParam.Setting.Rs485Addr_end - (uint)Program.SysParam.Setting.Rs485Addr_start + 1;
                prg.Show();
                for (int i = Program.SysParam.Setting.Rs485Addr_start; i <= Program.SysParam.Setting.Rs485Addr_end; i++)
                {
                    Application.DoEvents();
                    // The loop index is cast to a byte for the request, so each probe addresses
                    // one bus byte.
                    data = m_protocol.GetDevType((byte)i);
                    prg.Addr = i;
                    prg.Process = LoopCount++;
                    try
                    {
                        // The short pause spaces out requests on the shared bus.
                        Thread.Sleep(5);
                        byte[] rcv = new byte[13];
                        // Each address waits up to DelayTime_485 for a 13-byte type reply.
                        int retv = writePort(data, ref rcv, 13, DelayTime_485);

                        if (rcv != null && rcv.Length == 13)
                        {
                            if (m_protocol.checkCRC(ref rcv, rcv.Length))
                            {
                                Transducer trans = new Transducer();
                                trans.Param.Address = (byte)i;
                                // The default name ends with the bus address. For example, address
                                // 7 gets a name ending in "-7".
                                trans.Name = "未命名-" + i.ToString();
                                trans.AlarmFrequency = 5;
                                trans.Param.Humi_Adjust = Program.SysParam.Setting.Param.Humi_Adjust;
                                trans.Param.Humi_Error_Max = Program.SysParam.Setting.Param.Humi_Error_Max;
                                trans.Param.Humi_Error_Min = Program.SysParam.Setting.Param.Humi_Error_Min;
                                trans.Param.HumiAlarmMax = Program.SysParam.Setting.Param.HumiAlarmMax;
                                trans.Param.HumiAlarmMin = Program.SysParam.Setting.Param.HumiAlarmMin;
                                trans.Param.HumiBuzzerCtl_Max = Program.SysParam.Setting.Param.HumiBuzzerCtl_Max;
                                trans.Param.HumiBuzzerCtl_Min = Program.SysParam.Setting.Param.HumiBuzzerCtl_Min;
                                trans.Param.HumiBuzzerVal_Max = Program.SysParam.Setting.Param.HumiBuzzerVal_Max;
                                trans.Param.HumiBuzzerVal_Min = Program.SysParam.Setting.Param.HumiBuzzerVal_Min;
                                trans.Param.Temp_Adjust = Program.SysParam.Setting.Param.Temp_Adjust;
                                trans.Param.Temp_Error_Max = Program.SysParam.Setting.Param.Temp_Error_Max;
                                trans.Param.Temp_Error_Min = Program.SysParam.Setting.Param.Temp_Error_Min;
                                trans.Param.TempAlarmMax = Program.SysParam.Setting.Param.TempAlarmMax;
                                trans.Param.TempAlarmMin = Program.SysParam.Setting.Param.TempAlarmMin;
                                trans.Param.TempBuzzerCtl_Max = Program.SysParam.Setting.Param.TempBuzzerCtl_Max;
                                trans.Param.TempBuzzerCtl_Min = Program.SysParam.Setting.Param.TempBuzzerCtl_Min;
                                trans.Param.TempBuzzerVal_Max = Program.SysParam.Setting.Param.TempBuzzerVal_Max;
                                trans.Param.TempBuzzerVal_Min = Program.SysParam.Setting.Param.TempBuzzerVal_Min;
                                trans.AutoScan = true;
                                // AddrType RS485_TYPE makes AdditionalDev compare this entry by
                                // Address.
                                trans.AddrType = Program.RS485_TYPE;
                                trans.Param.DevID = (rcv[7] << 24) | (rcv[8] << 16) | (rcv[9] << 8) | rcv[10];
                                rtype = rcv[3] << 8 | rcv[4];
                                rtype_s = String.Empty;
                                switch (rtype & 0xc000)
                                {
                                    case 0:
                                        break;
                                    case 0x4000:
                                        break;
                                    case 0x8000:
                                        rtype_s = "Y";
                                        break;
                                    case 0xC000:
                                        rtype_s = "YK";
                                        break;
                                }
                                trans.Param.DevType = Convert.ToString(rtype & 0x3FFF) + rtype_s;
                                trans.Read = true;
                                trans.DisableHumi = false;
                                trans.DisableTemp = false;
                                prg.Inc();

                                tmp_Transducer.Add(trans);
                            }
                        }
                    }
                    catch
                    {
                    }

                    if (prg.Stoped)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 同步
        /// </summary>
        private void Scan5433Drv(object state)
        {
            int LoopCount = 0;
            byte[] buff;
            using (frmScanProcess prg = new frmScanProcess())
            {
                prg.SetText = "正在搜索5433型主机";
                // The progress total is fixed at 16, matching the group addresses probed below.
                prg.Count = 16;
                prg.Show();
                // Wireless hosts are probed at group addresses 1 to 16, each with a fixed 10 ms
                // wait on the serial port.
                for (byte i = 1; i <= 16; i++)
                {
                    Application.DoEvents();
                    buff = m_protocol.GetDevType(i);
                    prg.Addr = i;
                    prg.Process = LoopCount++;
                    // This request replaces the type request built just above. It reads 5
                    // registers from register 7 of group i, so a full reply is 3 header bytes, 10
                    // data bytes and 2 CRC bytes, which is 15.
                    buff = m_protocol.ReadRegister(i, 7, 5);
                    byte[] rcv = new byte[15];
                    // Each group gets a fixed 10 ms wait instead of a configured delay, so a
                    // silent group costs little.
                    int retv = writePort(buff, ref rcv, 15, 10);
                    if (retv == 15)
                    {
                        if (CRCStuff.checkCRC(ref rcv, rcv.Length))
                        {
                            // A host entry is made only for a group whose status reply passed its
                            // length and CRC checks.
                            WirelessHost host = new WirelessHost();
                            host.GroupAddress = i;
                            host.Error = false;
                            host.State = true;
                            // rcv[4] is the first data byte of register 7. Only when it is zero is
                            // the host's slave bitmap (16 registers from 32) read and its slaves
                            // listed. The host itself is added either way.
                            if (rcv[4] == 0)
                            {
                                host.ScanState = false;
                                //进行设备搜索
                                buff = m_protocol.ReadRegister(i, 32, 16);
                                byte[] rcv2 = new byte[37];
                                int retv2 = writePort(buff, ref rcv2, 37, 10);
                                if (retv2 == 37)
                                {
                                    if (CRCStuff.checkCRC(ref rcv2, rcv2.Length))
                                    {
                                        SlaveDev(ref host, rcv2);
                                    }
                                }
                            }
                            else
                            {
                                host.ScanState = false;
                            }

                            // Hosts go into tmp_WirelessHost, and only their slaves reach
                            // tmp_Transducer and the save dialog in ScanDrv.
                            tmp_WirelessHost.Add(host);

                            prg.Inc();
                        }
                    }
                }
            }
        }

        //5433型从设备搜索
        private void SlaveDev(ref WirelessHost host, byte[] data)
        {
            String type_s = String.Empty;
            ushort type = 0;
            ushort Count = 0;
            byte[] request = new byte[8];
            // Addresses 0 to 254 are tested, which reads bitmap bytes data[3] to data[34]. For
            // example, i = 254 reads data[34].
            for (int i = 0; i < 255; i++)
            {
                // The reply holds one bit per slave address, least significant bit first, starting
                // at data[3]. For example, address 10 is bit 2 of data[4] (10 / 8 = 1, 10 % 8 =
                // 2).
                if ((data[i / 8 + 3] & (1 << (i % 8))) != 0)
                {

                    // Each flagged slave is keyed by its slave address within the host's group. As
                    // a WIFI_TYPE entry, AdditionalDev compares it by Address.
                    Transducer trans = new Transducer();
                    trans.Param.Address = (ushort)i;
                    trans.Param.WFGroupAddress = host.GroupAddress;
                    trans.AddrType = Program.WIFI_TYPE;
                    trans.DisableHumi = false;
                    trans.DisableTemp = false;

                    Count++;
                    //获取设备信息
                    request[0] = (byte)host.GroupAddress;
                    request[1] = 3;
                    request[2] = (byte)i;
                    request[3] = 8;
                    request[4] = 0;
                    request[5] = 4;
                    // The CRC is calculated over the first 6 bytes, and its two bytes fill
                    // positions 6 and 7.
                    byte[] send = CRCStuff.calculateCRC(ref request, 6);
                    request[6] = send[0];
                    request[7] = send[1];

                    byte[] rcv = new byte[16];
                    // Each flagged slave gets up to 20 ms to answer its type query.
                    int retv = writePort(request, ref rcv, 16, 20);
                    // A slave is added to the found list only when its type query answers with 15
                    // bytes. A slave that is flagged in the bitmap but gives no such reply is left
                    // out.
                    if (retv == 15)
                    {
                        // The ID and type words sit at the 5433 offsets, 9 to 12 and 5 to 6, the
                        // same as in GetDev5433Type.
                        trans.Param.DevID = (rcv[9] << 24) | (rcv[10] << 16) | (rcv[11] << 8) | rcv[12];
                        type = (ushort)((rcv[5] << 8) | rcv[6]);
                        type_s = String.Empty;
                        switch (type & 0xC000)
                        {
                            case 0:
                                break;
                            case 0x4000:
                                break;
                            case 0x8000:
                                type_s = "Y";
                                break;
                            case 0xC000:
                                type_s = "YK";
                                break;
                        }
                        trans.Param.DevType = Convert.ToString(type & 0x3FFF) + type_s;
                        // Unlike the 485 and 5045 scans, these entries get no default alarm
                        // settings, name, AutoScan or Read flag here.
                        tmp_Transducer.Add(trans);
                    }
                }
            }
        }
    }
}
