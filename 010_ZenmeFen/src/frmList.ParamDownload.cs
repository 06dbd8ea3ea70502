/*
 * Keeps the monitoring view in step with device readings and moves parameter sets between this
 * form and the sensors. UpdateDispay and DisplayTimeOut each take an index into
 * Program.SysParam.Transducer, write that device's state to the database through UpdateSQL, then
 * refresh either the matching list row or the matching col_Transducer display. The create_*
 * builders turn a device's Param values into fixed-length frames of big-endian 16-bit words, each
 * ending in two CRC bytes from CRCStuff.calculateCRC. create_param serves both the UDP and
 * writePort download paths, while the three create_5433_* frames are sent one after another to
 * 5433 devices. The static CallDownload* methods report success as a bool, whereas the
 * DownloadParam_* handlers first trigger a save and then report the outcome in message boxes;
 * GetDev5045Param goes the other way, reading a device's parameters over UDP into the editor and
 * the saved settings.
 */
using WeifenLuo.WinFormsUI.Docking;
using System;
using System.Windows.Forms;
using ZedGraph;
using Microsoft.Win32;
using System.Net;
using System.Net.Sockets;
using Module;
using BLL;
namespace ZenmeFen
{
    public partial class frmList : DockContent
    {
        /// <summary>
        /// Shows a device as timed out. indx indexes Program.SysParam.Transducer; the database row
        /// is updated first, then the screen in whichever DisplayMode is active.
        /// </summary>
        private void DisplayTimeOut(int indx)
        {
            if (Program.SysParam.Transducer == null)
            {
                // With no device array loaded there is nothing to mark, and UpdateSQL is not
                // reached either.
                return;
            }
            UpdateSQL(Program.SysParam.Transducer[indx]);
            if (DisplayMode == "List")
            {
                // Rows are matched by the GetKey of the Transducer kept in each item's Tag, so row
                // order need not follow indx.
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    if (Program.SysParam.Transducer[indx].GetKey == ((Transducer)listView1.Items[i].Tag).GetKey)//获得传感器找到对应的项
                    {
                        // Image 2 marks a timed-out row, and a row already showing it is left as
                        // is; because the break sits inside this check, the scan then carries on
                        // over the remaining rows.
                        if (listView1.Items[i].ImageIndex != 2)
                        {
                            listView1.Items[i].ImageIndex = 2;
                            // Column 10 holds the status text and columns 3 and 4 hold temperature
                            // and humidity, which are blanked with "--" since there is no reading.
                            listView1.Items[i].SubItems[10].Text = "超时";
                            listView1.Items[i].SubItems[3].Text = "--";
                            listView1.Items[i].SubItems[4].Text = "--";
                            break;
                        }
                    }
                }
            }
            else
            {
                // Fast path: the display at the same index usually holds this device. An index
                // past the end of col_Transducer, or a slot with no Item, throws here, and the
                // empty catch drops through to the full search.
                try
                {
                    if (Program.SysParam.Transducer[indx].ID == col_Transducer[indx].Item.ID)
                    {
                        col_Transducer[indx].Item = Program.SysParam.Transducer[indx];
                        return;
                    }
                }
                catch { }
                // Fallback search by ID; the first display whose Item has the same ID receives the
                // updated device, and if none matches nothing changes.
                for (int i = 0; i < col_Transducer.Length; i++)
                {
                    if (Program.SysParam.Transducer[indx].ID == col_Transducer[i].Item.ID)
                    {
                        col_Transducer[i].Item = Program.SysParam.Transducer[indx];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Writes one device's current state to the current-data table through CurData.UpdateDev.
        /// Does nothing when the database connection has not succeeded; any exception is shown in a
        /// message box rather than passed on.
        /// </summary>
        private void UpdateSQL(Transducer trans)
        {
            try
            {
                if (!Program.SysParam.Setting.DataBaseSucceed) return;
                CurData cur = new CurData(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
                CurDataInfo cur_info = new CurDataInfo();
                cur_info.ID = trans.GetKey;
                cur_info.Address = (int)trans.Param.Address;
                cur_info.Humi = trans.HumiValue;
                cur_info.Temp = trans.TempValue;
                cur_info.Name = trans.Name;
                cur_info.Location = trans.FullPath;
                cur_info.Memo = trans.Memo;
                // Status is resolved as "正常" when there is no error and "超时" with readings zeroed
                // when Error is set, and "报警" overrides either. Example: with Error and Alarm both
                // true, Static is "报警" while Humi and Temp are stored as 0.
                if (!trans.Error)
                {
                    cur_info.Static = "正常";
                }
                else
                {
                    cur_info.Static = "超时";
                    cur_info.Humi = 0;
                    cur_info.Temp = 0;
                }
                if (trans.Alarm)
                {
                    cur_info.Static = "报警";
                }
                cur.UpdateDev(cur_info);               
            }
            catch (Exception ex)
            {
                // The box shows message, source, failing method and stack trace run together with
                // no separators.
                MessageBox.Show(ex.Message + ex.Source + ex.TargetSite + ex.StackTrace);
            }
        }       
        /// <summary>
        /// Refreshes the display for one device after a new reading. Like DisplayTimeOut, it
        /// updates the database first and then either the matching list row or the matching
        /// col_Transducer display; every exception in the whole method is swallowed.
        /// </summary>
        private void UpdateDispay(int indx)
        {
            try
            {
                if (Program.SysParam.Transducer == null) return;
                UpdateSQL(Program.SysParam.Transducer[indx]);
                if (DisplayMode == "List")
                {
                    try
                    {
                        for (int i = 0; i < listView1.Items.Count; i++)
                        {
                            // Processes pending window messages between rows so the form stays
                            // responsive during a long scan; other handlers can run at this point,
                            // before the row is found.
                            Application.DoEvents();
                            if (Program.SysParam.Transducer[indx].GetKey == ((Transducer)listView1.Items[i].Tag).GetKey)//获得传感器找到对应的项
                            {
                                // Only the current temperature and humidity writes are inside the
                                // lock; the min, max and count columns below are written outside
                                // it.
                                lock (this)
                                {
                                    listView1.Items[i].SubItems[3].Text = Program.SysParam.Transducer[indx].TempValue.ToString() + "℃";
                                    listView1.Items[i].SubItems[4].Text = Program.SysParam.Transducer[indx].HumiValue.ToString() + "%Rh";                                    
                                }
                                // Format "00.0" pads to two integer digits and one decimal, so a
                                // minimum of 5 shows as "05.0℃" and 23.4 as "23.4℃".
                                listView1.Items[i].SubItems[5].Text = Program.SysParam.Transducer[indx].TempMinValue.ToString("00.0") + "℃";
                                listView1.Items[i].SubItems[6].Text = Program.SysParam.Transducer[indx].TempMaxValue.ToString("00.0") + "℃";
                                listView1.Items[i].SubItems[7].Text = Program.SysParam.Transducer[indx].HumiMinValue.ToString("00.0") + "%Rh";
                                listView1.Items[i].SubItems[8].Text = Program.SysParam.Transducer[indx].HumiMaxValue.ToString("00.0") + "%Rh";
                                listView1.Items[i].SubItems[9].Text = Program.SysParam.Transducer[indx].AlarmCount.ToString();
                                // The status set here ("正常" or "超时") stands unless the Alarm
                                // branch below replaces it with "报警".
                                if (Program.SysParam.Transducer[indx].Read)
                                {
                                    // CurrentLine is compared with the array index indx, not with
                                    // the row index i; the device at that index gets image 3, and
                                    // other readable devices get image 1.
                                    if (CurrentLine == indx)
                                    {
                                        listView1.Items[i].ImageIndex = 3;
                                    }
                                    else
                                    {
                                        listView1.Items[i].ImageIndex = 1;
                                    }
                                    listView1.Items[i].SubItems[10].Text = "正常";                                    
                                }
                                else
                                {
                                    listView1.Items[i].ImageIndex = 2;
                                    listView1.Items[i].SubItems[10].Text = "超时";                                    
                                }
                                if (Program.SysParam.Transducer[indx].Alarm)
                                {
                                    // Image 0 marks an alarm and replaces whichever image was
                                    // chosen just above.
                                    listView1.Items[i].ImageIndex = 0;
                                    listView1.Items[i].SubItems[10].Text = "报警";
                                    // The alarm colour is applied here and reset below when the
                                    // alarm clears.
                                    listView1.Items[i].BackColor = Program.SysParam.Setting.AlarmColor;
                                }
                                else
                                {
                                    // With no alarm, the Read check is repeated after the
                                    // background reset and sets the same image and status as the
                                    // first branch, so a non-readable device keeps image 2 and
                                    // "超时".
                                    listView1.Items[i].BackColor = listView1.BackColor;
                                    if (Program.SysParam.Transducer[indx].Read)
                                    {
                                        if (CurrentLine == indx)
                                        {
                                            listView1.Items[i].ImageIndex = 3;
                                        }
                                        else
                                        {
                                            listView1.Items[i].ImageIndex = 1;
                                        }
                                        listView1.Items[i].SubItems[10].Text = "正常";
                                    }
                                }
                                // The chart point is stamped with the local time as
                                // ToLongTimeString text and handed to the device's ChartPoint;
                                // this happens only in list mode and only for the row that
                                // matched.
                                CurvePoint point = new CurvePoint();
                                point.Time = DateTime.Now.ToLongTimeString();
                                point.HumiValue = Program.SysParam.Transducer[indx].HumiValue;
                                point.TempValue = Program.SysParam.Transducer[indx].TempValue;
                                Program.SysParam.Transducer[indx].ChartPoint = point;
                                break;
                            }
                        }
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        // Same lookup as in DisplayTimeOut: try the display at the same index, and
                        // on a mismatch or an exception fall back to searching by ID.
                        if (col_Transducer[indx].Item.ID == Program.SysParam.Transducer[indx].ID)
                        {
                            col_Transducer[indx].Item = Program.SysParam.Transducer[indx];
                            return;
                        }
                    }
                    catch { }
                    for (int i = 0; i < col_Transducer.Length; i++)
                    {
                        if (col_Transducer[i].Item.ID == Program.SysParam.Transducer[indx].ID)
                        {
                            col_Transducer[i].Item = Program.SysParam.Transducer[indx];
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds the 25-byte frame of alarm limits and their error margins for a 5433 device.
        /// Bytes 4–5 give a count of 8 and byte 6 a count of 16, matching the eight big-endian
        /// 16-bit values in bytes 7–22; bytes 23–24 hold the CRC over bytes 0–22.
        /// </summary>
        public static byte[] create_5433_setCtr(Transducer trans)
        {
            UInt16 value = 0;
            byte[] buff = new byte[25];
            byte[] result;
            float tval = 0;
            // Byte 0 is the group number and byte 2 the device's own address; the casts keep only
            // the low byte of each.
            buff[0] = (byte)trans.Param.WFGroupAddress;
            buff[1] = 0x10;
            buff[2] = (byte)trans.Param.Address;
            buff[3] = 0x14;
            buff[4] = 0x00;
            buff[5] = 0x08;
            buff[6] = 0x10;
            // Temperatures are sent as tenths of a degree plus 2000, so negative values stay
            // positive. Both branches yield T*10 + 2000: 35.5 gives 2355 (0x09 0x33), and −10.0
            // gives 2000 − 100 = 1900 (0x07 0x6C).
            tval = trans.Param.TempAlarmMax;
            if (tval >= 0)
            {
                tval = tval * 10;
                tval += 2000.0f;
                // The cast to UInt16 truncates toward zero, so any fraction below a tenth is
                // dropped.
                value = (UInt16)tval;
                buff[7] = (byte)(value >> 8);
                buff[8] = (byte)value;
            }
            else
            {
                tval = tval * 10;
                tval = Math.Abs(tval);
                tval = 2000.0f - tval;
                value = (UInt16)tval;
                buff[7] = (byte)(value >> 8);
                buff[8] = (byte)value;
            }
            // Error margins and humidity values carry no offset: a humidity limit of 80.0 becomes
            // 800, sent as 0x03 0x20.
            value = (UInt16)(trans.Param.Temp_Error_Max * 10);
            buff[9] = (byte)(value >> 8);
            buff[10] = (byte)value;
            tval = trans.Param.TempAlarmMin;
            if (tval >= 0)
            {
                tval = tval * 10;
                tval += 2000.0f;
                value = (UInt16)tval;
                buff[11] = (byte)(value >> 8);
                buff[12] = (byte)value;
            }
            else
            {
                tval = tval * 10;
                tval = Math.Abs(tval);
                tval = 2000.0f - tval;
                value = (UInt16)tval;
                buff[11] = (byte)(value >> 8);
                buff[12] = (byte)value;
            }
            value = (UInt16)(trans.Param.Temp_Error_Min * 10);
            buff[13] = (byte)(value >> 8);
            buff[14] = (byte)value;
            value = (UInt16)(trans.Param.HumiAlarmMax * 10);
            buff[15] = (byte)(value >> 8);
            buff[16] = (byte)value;
            value = (UInt16)(trans.Param.Humi_Error_Max * 10);
            buff[17] = (byte)(value >> 8);
            buff[18] = (byte)value;
            value = (UInt16)(trans.Param.HumiAlarmMin * 10);
            buff[19] = (byte)(value >> 8);
            buff[20] = (byte)value;
            value = (UInt16)(trans.Param.Humi_Error_Min * 10);
            buff[21] = (byte)(value >> 8);
            buff[22] = (byte)value;
            // calculateCRC covers the first 23 bytes, and its two result bytes are stored in the
            // order returned to end the frame.
            result = CRCStuff.calculateCRC(ref buff, 23);
            buff[23] = result[0];
            buff[24] = result[1];
            return buff;
        }
        /// <summary>
        /// Builds the 25-byte buzzer frame for a 5433 device. It uses the same header layout as
        /// create_5433_setCtr but with byte 3 set to 0x0C, and carries four threshold-and-switch
        /// pairs: high and low temperature, then high and low humidity.
        /// </summary>
        public static byte[] create_5433_alarm(Transducer trans)
        {
            UInt16 value = 0;
            byte[] buff = new byte[25];
            byte[] result;
            float tval = 0;
            buff[0] = (byte)trans.Param.WFGroupAddress;
            buff[1] = 0x10;
            buff[2] = (byte)trans.Param.Address;
            buff[3] = 0x0C;
            buff[4] = 0x00;
            buff[5] = 0x08;
            buff[6] = 0x10;
            // Buzzer temperature thresholds use the same tenths-plus-2000 encoding as the alarm
            // limits, so −5.0 becomes 1950.
            tval = trans.Param.TempBuzzerVal_Max;
            if (tval >= 0)
            {
                tval = tval * 10;
                tval += 2000.0f;
                value = (UInt16)tval;
                buff[7] = (byte)(value >> 8);
                buff[8] = (byte)value;
            }
            else
            {
                tval = tval * 10;
                tval = Math.Abs(tval);
                tval = 2000.0f - tval;
                value = (UInt16)tval;
                buff[7] = (byte)(value >> 8);
                buff[8] = (byte)value;
            }
            // Each buzzer switch is sent as a whole 16-bit word: 0x0001 when enabled and 0x0000
            // when not.
            if (trans.Param.TempBuzzerCtl_Max == true)
            {
                buff[9] = 0x00;
                buff[10] = 0x01;
            }
            else
            {
                buff[9] = 0x00;
                buff[10] = 0x00;
            }
            tval = trans.Param.TempBuzzerVal_Min;
            if (tval >= 0)
            {
                tval = tval * 10;
                tval += 2000.0f;
                value = (UInt16)tval;
                buff[11] = (byte)(value >> 8);
                buff[12] = (byte)value;
            }
            else
            {
                tval = tval * 10;
                tval = Math.Abs(tval);
                tval = 2000.0f - tval;
                value = (UInt16)tval;
                buff[11] = (byte)(value >> 8);
                buff[12] = (byte)value;
            }
            if (trans.Param.TempBuzzerCtl_Min == true)
            {
                buff[13] = 0x00;
                buff[14] = 0x01;
            }
            else
            {
                buff[13] = 0x00;
                buff[14] = 0x00;
            }
            // Humidity thresholds are plain tenths; for example, 20.0 becomes 200 (0x00 0xC8).
            value = (UInt16)(trans.Param.HumiBuzzerVal_Max * 10);
            buff[15] = (byte)(value >> 8);
            buff[16] = (byte)value;
            if (trans.Param.HumiBuzzerCtl_Max == true)
            {
                buff[17] = 0x00;
                buff[18] = 0x01;
            }
            else
            {
                buff[17] = 0x00;
                buff[18] = 0x00;
            }
            value = (UInt16)(trans.Param.HumiBuzzerVal_Min * 10);
            buff[19] = (byte)(value >> 8);
            buff[20] = (byte)value;
            if (trans.Param.HumiBuzzerCtl_Min == true)
            {
                buff[21] = 0x00;
                buff[22] = 0x01;
            }
            else
            {
                buff[21] = 0x00;
                buff[22] = 0x00;
            }
            // The CRC over bytes 0–22 goes into bytes 23–24.
            result = CRCStuff.calculateCRC(ref buff, 23);
            buff[23] = result[0];
            buff[24] = result[1];
            return buff;
        }
        /// <summary>
        /// Builds the 15-byte frame of output delay and calibration offsets for a 5433 device. The
        /// header has a count of 3 and a byte count of 6, followed by three 16-bit values in bytes
        /// 7–12 and the CRC in bytes 13–14.
        /// </summary>
        public static byte[] create_5433_fun(Transducer trans)
        {
            UInt16 value = 0;
            byte[] buff = new byte[15];
            byte[] result;
            float tval = 0;
            buff[0] = (byte)trans.Param.WFGroupAddress;
            buff[1] = 0x10;
            buff[2] = (byte)trans.Param.Address;
            buff[3] = 0x1C;
            buff[4] = 0x00;
            buff[5] = 0x03;
            buff[6] = 0x06;
            // DelayOutput is already a UInt16 and is sent unchanged.
            value = trans.Param.DelayOutput;
            buff[7] = (byte)(value >> 8);
            buff[8] = (byte)value;
            // Offsets are sent as tenths plus 128, and both branches give 128 + adj*10: +2.0 gives
            // 148, and −1.5 gives 128 − 15 = 113.
            tval = trans.Param.Temp_Adjust; 
            if (tval >= 0)
            {
                tval = tval * 10;
                tval = 128.0f + tval;
                value = (UInt16)tval;
                buff[9] = (byte)(value >> 8);
                buff[10] = (byte)value;
            }
            else
            {
                tval = tval * -10;
                tval = 128.0f - tval;
                value = (UInt16)tval;
                buff[9] = (byte)(value >> 8);
                buff[10] = (byte)value;
            }
            tval = trans.Param.Humi_Adjust;
            if (tval >= 0)
            {
                tval = tval * 10;
                tval = 128.0f + tval;
                value = (UInt16)tval;
                buff[11] = (byte)(value >> 8);
                buff[12] = (byte)value;
            }
            else
            {
                tval = tval * -10;
                tval = 128.0f - tval;
                value = (UInt16)tval;
                buff[11] = (byte)(value >> 8);
                buff[12] = (byte)value;
            }
            // The CRC covers the first 13 bytes.
            result = CRCStuff.calculateCRC(ref buff, 13);
            buff[13] = result[0];
            buff[14] = result[1];
            return buff;
        }
        /// <summary>
        /// Builds the 47-byte parameter frame shared by the UDP and writePort download paths. Bytes
        /// 4–5 give 19 and byte 6 gives 38, matching the nineteen 16-bit values in bytes 7–44;
        /// bytes 45–46 hold the CRC over bytes 0–44.
        /// </summary>
        public static byte[] create_param(Transducer trans)
        {
            Int16 value = 0;
            byte[] buff = new byte[47];
            byte[] result;
            float tval = 0;
            // An RS485 device is addressed by its configured address, and any other type by the
            // last octet of its IP address.
            if (trans.AddrType == Program.RS485_TYPE)
            {
                buff[0] = (byte)(trans.Param.Address);
            }
            else
            {
                buff[0] = IPAddress.IP_4(trans.Param.IPAddress);
            }
            buff[1] = 0x10;
            buff[2] = 0x00;
            buff[3] = 0x0C;
            buff[4] = 0x00;
            buff[5] = 0x13;
            buff[6] = 0x26;                       
            // Unlike the 5433 frames, values here are signed tenths with no offset: −10.0 becomes
            // −100, sent as 0xFF 0x9C in two's complement. Convert.ToInt16 rounds to the nearest
            // integer instead of truncating, and throws OverflowException if the result falls
            // outside −32768 to 32767.
            tval = trans.Param.TempBuzzerVal_Max;
            tval = tval * 10;
            value = Convert.ToInt16(tval);
            buff[7] = (byte)(value >> 8);
            buff[8] = (byte)value;
            // Buzzer switches are sent as 0x0001 or 0x0000 words, as in create_5433_alarm.
            if (trans.Param.TempBuzzerCtl_Max == true)
            {
                buff[9] = 0x00;
                buff[10] = 0x01;
            }
            else
            {
                buff[9] = 0x00;
                buff[10] = 0x00;
            }
            tval = trans.Param.TempBuzzerVal_Min;
            tval = tval * 10;
            value = Convert.ToInt16(tval);
            buff[11] = (byte)(value >> 8);
            buff[12] = (byte)value;
            if (trans.Param.TempBuzzerCtl_Min == true)
            {
                buff[13] = 0x00;
                buff[14] = 0x01;
            }
            else
            {
                buff[13] = 0x00;
                buff[14] = 0x00;
            }
            value = Convert.ToInt16(trans.Param.HumiBuzzerVal_Max * 10);
            buff[15] = (byte)(value >> 8);
            buff[16] = (byte)value;
            if (trans.Param.HumiBuzzerCtl_Max == true)
            {
                buff[17] = 0x00;
                buff[18] = 0x01;
            }
            else
            {
                buff[17] = 0x00;
                buff[18] = 0x00;
            }
            value = Convert.ToInt16(trans.Param.HumiBuzzerVal_Min * 10);
            buff[19] = (byte)(value >> 8);
            buff[20] = (byte)value;
            if (trans.Param.HumiBuzzerCtl_Min == true)
            {
                buff[21] = 0x00;
                buff[22] = 0x01;
            }
            else
            {
                buff[21] = 0x00;
                buff[22] = 0x00;
            }
            // Save interval and save type are copied word for word; SaveType comes from the combo
            // index plus 1 in SaveProperites.
            buff[23] = (byte)(trans.Param.SaveFrq >> 8);
            buff[24] = (byte)(trans.Param.SaveFrq & 0x00ff);
            buff[25] = (byte)(trans.Param.SaveType >> 8);
            buff[26] = (byte)(trans.Param.SaveType & 0x00ff);
            // From here on the frame holds the low temperature alarm and its error margin, the
            // high and low humidity alarms with their margins, the output delay, and then the
            // temperature and humidity offsets, each as signed tenths.
            tval = trans.Param.TempAlarmMin;
            tval = tval * 10;
            value = Convert.ToInt16(tval);
            buff[27] = (byte)(value >> 8);
            buff[28] = (byte)value;
            value = Convert.ToInt16(trans.Param.Temp_Error_Min * 10);
            buff[29] = (byte)(value >> 8);
            buff[30] = (byte)value;
            value = Convert.ToInt16(trans.Param.HumiAlarmMax * 10);
            buff[31] = (byte)(value >> 8);
            buff[32] = (byte)value;
            value = Convert.ToInt16(trans.Param.Humi_Error_Max * 10);
            buff[33] = (byte)(value >> 8);
            buff[34] = (byte)value;
            value = Convert.ToInt16(trans.Param.HumiAlarmMin * 10);
            buff[35] = (byte)(value >> 8);
            buff[36] = (byte)value;
            value = Convert.ToInt16(trans.Param.Humi_Error_Min * 10);
            buff[37] = (byte)(value >> 8);
            buff[38] = (byte)value;
            // Convert.ToInt16 throws if DelayOutput exceeds 32767.
            value = Convert.ToInt16(trans.Param.DelayOutput);
            buff[39] = (byte)(value >> 8);
            buff[40] = (byte)value;
            tval = trans.Param.Temp_Adjust;
            tval = tval * 10;
            value = Convert.ToInt16(tval);
            buff[41] = (byte)(value >> 8);
            buff[42] = (byte)value;
            tval = trans.Param.Humi_Adjust;
            tval = tval * 10;
            value = Convert.ToInt16(tval);
            buff[43] = (byte)(value >> 8);
            buff[44] = (byte)value;

            // The CRC over the 45 bytes before it is stored in bytes 45–46.
            result = CRCStuff.calculateCRC(ref buff, 45);
            buff[45] = result[0];
            buff[46] = result[1];
            return buff;
        }
        /// <summary>
        /// Sends the create_param frame to a device over UDP and waits for one reply. Returns true
        /// only when the reply is exactly 8 bytes; its content and CRC are not checked.
        /// </summary>
        public static bool CallDownload5045Param(Transducer trans)
        {
            byte[] rbuff = new byte[8];
            byte[] ipbuff = new byte[4];
            byte[] buff = create_param(trans);
            // create_param always returns 47 bytes, so this early return is never taken.
            if (buff.Length == 0) return false;
            try
            {
                
                    // The destination address is assembled from the four octets that IP_1 through
                    // IP_4 extract from the stored address.
                    ipbuff[0] = IPAddress.IP_1(trans.Param.IPAddress);
                    ipbuff[1] = IPAddress.IP_2(trans.Param.IPAddress);
                    ipbuff[2] = IPAddress.IP_3(trans.Param.IPAddress);
                    ipbuff[3] = IPAddress.IP_4(trans.Param.IPAddress);
                    IPEndPoint iep = new IPEndPoint(new System.Net.IPAddress(ipbuff), trans.Param.Port);
                    using (UdpClient udpClient = new UdpClient())
                    {
                        // ReceiveTimeout is in milliseconds; when it expires, Receive throws, and
                        // the catch below turns that into false.
                        udpClient.Client.ReceiveTimeout = DelayTime_UDP;
                        udpClient.Send(buff, buff.Length, iep);
                        // Receive replaces rbuff with the datagram as received, so its length is
                        // the reply's length.
                        rbuff = udpClient.Receive(ref iep);
                        if (rbuff.Length == 8)
                        {
                            return true;
                        }
                        return false;
                    }
            }
            catch
            {
               // Any exception here, including a receive timeout, is reported as false.
               return false;
            }
        }
        /// <summary>
        /// Writes the create_param frame through writePort and expects 8 reply bytes within
        /// DelayTime_485; any other count returns false.
        /// </summary>
        public static bool CallDownload5485Param(Transducer trans)
        {
            byte[] rbuff = new byte[8];
            byte[] buff = create_param(trans);
            if (buff.Length == 0) return false;
            int ret = writePort(buff, ref rbuff, 8, DelayTime_485);
            if (ret == 8)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends the three 5433 frames in order: buzzer frame, alarm limits, then delay and
        /// offsets. Only the first frame's reply decides the result; the other two are sent once it
        /// succeeds, and their replies are not checked.
        /// </summary>
        public static bool CallDownload5433Param(Transducer trans)
        {
            byte[] rbuff = new byte[8];
            byte ok = 0;
            byte[] buff = create_5433_alarm(trans);
            int ret = writePort(buff, ref rbuff, 10, DelayTime_433);
            // A 10-byte reply counts only if its CRC checks. A 5-byte reply returns false at once,
            // and any other count also ends as false because ok stays 0.
            if (ret == 10)
            {
                if (CRCStuff.checkCRC(ref rbuff, rbuff.Length))
                {
                    ok = 1;
                }
            }
            else if (ret == 5)
            {
                return false;
            }
            if (ok == 1)
            {
                byte[] buff_2 = create_5433_setCtr(trans);
                ret = writePort(buff_2, ref rbuff, 10, DelayTime_433);
                byte[] buff_3 = create_5433_fun(trans);
                ret = writePort(buff_3, ref rbuff, 10, DelayTime_433);
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Interactive version of CallDownload5433Param, with the same three-frame order and
        /// checks, showing the outcome in a message box.
        /// </summary>
        private void DownloadParam_5433(Transducer trans)
        {
            byte[] rbuff = new byte[8];
            byte ok = 0;
            // Raises btn_save's Click event first; the frames are then built from trans.
            btn_save.PerformClick();
            if (Program.SysParam.Setting.Passwordcheck) return;//系统已经禁用写参数
            byte[] buff = create_5433_alarm(trans);
            if (buff.Length == 0) return;
            int ret = writePort(buff, ref rbuff, 10, DelayTime_433);
            if (ret == 10)
            {
                if (CRCStuff.checkCRC(ref rbuff, rbuff.Length))
                {
                    ok = 1;
                }
            }
            else if (ret == 5)
            {
                // The message reports that the update failed because a value was out of range or
                // the device has remote control disabled. Unlike the 5045 and 5485 paths, this
                // path does not inspect the 5-byte reply's code.
                MessageBox.Show("参数更新失败，数据超出范围或设备已禁用远程控制！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (ok == 1)
            {
                byte[] buff_2 = create_5433_setCtr(trans);
                if (buff_2.Length == 0) return;
                ret = writePort(buff_2, ref rbuff, 10, DelayTime_433);
                byte[] buff_3 = create_5433_fun(trans);
                if (buff_3.Length == 0) return;
                ret = writePort(buff_3, ref rbuff, 10, DelayTime_433);
                // The success message depends only on the first frame; writes of the second and
                // third frames are not checked.
                MessageBox.Show("参数已经更新成功，设备已经生效！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {

                // Reached when the first reply has the wrong length or a bad CRC, and reported as
                // a communication timeout.
                MessageBox.Show("参数更新失败，设备通信超时！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Interactive version of CallDownload5045Param that tells the reply kinds apart: 8 bytes
        /// means success, 5 bytes is an error reply whose third byte gives the reason, and anything
        /// else is an unknown error.
        /// </summary>
        private void DownloadParam_5045(Transducer trans)
        {
            byte[] rbuff = new byte[8];
            byte[] ipbuff = new byte[4];
            btn_save.PerformClick();
            if (Program.SysParam.Setting.Passwordcheck) return;//系统已经禁用写参数
            byte[] buff = create_param(trans);
            if (buff.Length == 0) return;
            try
            {
                ipbuff[0] = IPAddress.IP_1(trans.Param.IPAddress);
                ipbuff[1] = IPAddress.IP_2(trans.Param.IPAddress);
                ipbuff[2] = IPAddress.IP_3(trans.Param.IPAddress);
                ipbuff[3] = IPAddress.IP_4(trans.Param.IPAddress);
                IPEndPoint iep = new IPEndPoint(new System.Net.IPAddress(ipbuff), trans.Param.Port);
                using (UdpClient udpClient = new UdpClient())
                {
                    udpClient.Client.ReceiveTimeout = DelayTime_UDP;
                    udpClient.Send(buff, buff.Length, iep);
                    rbuff = udpClient.Receive(ref iep);
                    if (rbuff.Length == 8)
                    {
                        MessageBox.Show("参数已经更新成功，设备已经生效！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (rbuff.Length == 5)
                    {
                        // An rbuff[2] of 0x83 gets the out-of-range or remote-control-disabled
                        // message; other codes get the "reason unknown" message.
                        byte code = rbuff[2];
                        if (code == 0x83)
                        {
                            MessageBox.Show("参数更新失败，数据超出范围或设备已禁用远程控制！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        MessageBox.Show("参数更新失败，原因未知！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("参数更新失败，未知错误！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch
            {
                // Every exception lands here, including the receive timeout, and is reported as a
                // communication timeout.
                MessageBox.Show("参数更新失败，设备通信超时！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// 把编辑区的参数保存到当前设备，返回该设备；被禁用、校验失败或没有当前设备时返回 null。
        /// </summary>
        private Transducer SaveProperites()
        {
            Transducer trans = null;
            // With settings disabled, no validation runs and no device is looked up.
            if (Program.SysParam.Setting.Passwordcheck)
            {
                MessageBox.Show("系统已经禁用设置功能请启用设置功能后保存设置！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            else
            {
                trans = Program.SysParam.GetTransducer(CurrentKey);                    
            }
            // The high and low boxes must be strictly ordered, so equal values are rejected too,
            // and the high box gets focus. These checks run before the null check below, so they
            // can fail even when there is no current device.
            if (num_lowHumi.Value >= num_topHumi.Value)
            {
                MessageBox.Show("输入的高湿报警值不能小于低湿报警值！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                num_topHumi.Focus();
                return null;
            }
            else if (num_lowTemp.Value >= num_topTemp.Value)
            {
                MessageBox.Show("输入的高温报警值不能小于低温报警值！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                num_topTemp.Focus();
                return null;
            }
            else
            {
                if (trans == null)
                {
                    return null;
                }
                // AlarmFrequency and, two lines on, SaveFrq both take num_freq, but SaveFrq and
                // SaveType are written again below; the later values from num_SaveFrq and
                // cmd_SaveType are the ones kept.
                trans.AlarmFrequency = (int)num_freq.Value;
                trans.EmailAddress = getAlarmEmail();
                trans.EmailAlarm = chk_emailalarm.Checked;
                trans.DisableHumi = chk_showhumi.Checked;
                trans.DisableTemp = chk_showtemp.Checked;
                trans.Param.DelayOutput = (UInt16)num_delay.Value;
                trans.Param.SaveFrq = (UInt16)num_freq.Value;
                // SelectedIndex is zero-based, so the first entry stores 1, and with nothing
                // selected (−1) this stores 0.
                trans.Param.SaveType = (UInt16)(cmd_SaveType.SelectedIndex+1);
                // A text box still showing its DefaultText counts as empty: the name becomes
                // "未命名", the path "未指定" and the memo an empty string.
                if (txt_name.Text != txt_name.DefaultText) trans.Name = txt_name.Text; else trans.Name = "未命名";
                if (txt_path.Text != txt_path.DefaultText) trans.FullPath = txt_path.Text; else trans.FullPath = "未指定";
                if (txt_memo.Text != txt_memo.DefaultText) trans.Memo = txt_memo.Text; else trans.Memo = string.Empty;
                trans.PhoneCode = getAlarmPhone();
                // RingAlarm is always switched off on save.
                trans.RingAlarm = false;
                trans.SMSAlarm = chk_smsalarm.Checked;
                trans.SoftAdjust = chk_softAdjust.Checked;
                trans.Param.Humi_Adjust = (float)num_humiAdjust.Value;
                trans.Param.Temp_Adjust = (float)num_tempAdjust.Value;
                trans.Param.Humi_Error_Max = (float)num_humiAlarmMaxErr.Value;
                trans.Param.Humi_Error_Min = (float)num_humiAlarmMinErr.Value;
                trans.Param.Temp_Error_Max = (float)num_tempAlarmMaxErr.Value;
                trans.Param.Temp_Error_Min = (float)num_tempAlarmMinErr.Value;
                trans.Param.HumiAlarmMax = (float)num_humiAlarmMaxVal.Value;
                trans.Param.HumiAlarmMin = (float)num_humiAlarmMinVal.Value;
                trans.Param.TempAlarmMax = (float)num_tempAlarmMaxVal.Value;
                trans.Param.TempAlarmMin = (float)num_tempAlarmMinVal.Value;
                trans.Param.HumiBuzzerCtl_Max = chk_topHumi.Checked;
                trans.Param.HumiBuzzerCtl_Min = chk_lowHumi.Checked;
                trans.Param.TempBuzzerCtl_Max = chk_topTemp.Checked;
                trans.Param.TempBuzzerCtl_Min = chk_lowTemp.Checked;
                // The top and low boxes checked above feed the buzzer thresholds; the alarm limits
                // come from the separate num_*AlarmMaxVal and num_*AlarmMinVal boxes, which are
                // not checked against each other.
                trans.Param.HumiBuzzerVal_Max = (float)num_topHumi.Value;
                trans.Param.HumiBuzzerVal_Min = (float)num_lowHumi.Value;
                trans.Param.TempBuzzerVal_Max = (float)num_topTemp.Value;
                trans.Param.TempBuzzerVal_Min = (float)num_lowTemp.Value;
                trans.Param.WFGroupAddress = (UInt16)num_groupNo.Value;
                trans.Param.Port = (int)num_port.Value;
                trans.Param.SaveType = (UInt16)(cmd_SaveType.SelectedIndex+1);
                trans.Param.SaveFrq = (UInt16)num_SaveFrq.Value;
                // Once every field is set, UpdataTransducer is called, and the database item's
                // name and path are updated under the device key.
                UpdataTransducer(trans);
                DataItem item = new DataItem(Program.SysParam.Setting.ConnectionString, Program.SysParam.Setting.DataBaseType);
                item.UpdateContex(trans.GetKey, trans.Name, trans.FullPath);
                return trans;
            }
        }
        /// <summary>
        /// Saves the editor through SaveProperites, then writes the parameters to the device. While a
        /// new device is being created, the button reads "取消新建" and the method only restores
        /// the form to normal editing.
        /// </summary>
        private void DownloadParam_5485(Transducer trans)
        {
            byte[] rbuff = new byte[8];
            if (btn_save.Text == "取消新建")
            {
                //修改保存设置按钮
                //恢复列表和监控窗口状态
                //恢复参数保存窗口
                btn_save.Text = "保存参数";
                // The menu item, the EditState flag and both new-device captions are reset
                // together, and the type and address fields are locked again.
                保存参数ToolStripMenuItem.Text = "保存参数";
                EditState = "Normal";
                menuTool_newDev.Text = "新建设备";
                btn_newdev.Text = "新建设备";
                groupType.Enabled = false;
                txt_Address.Enabled = false;
            }
            else if (SaveProperites() != null)
            {
                    if (Program.SysParam.Setting.Passwordcheck) return;//系统已经禁用写参数
                    // The frame is built from the trans argument, not from the device SaveProperites
                    // returns, which was just edited.
                    byte[] buff = create_param(trans);
                    if (buff.Length == 0) return;
                    // writePort gets room for 8 bytes and DelayTime_485 to reply, and the returned
                    // count picks the message.
                    int ret = writePort(buff, ref rbuff, 8, DelayTime_485);

                    if (ret == 8)
                    {
                        MessageBox.Show("参数已经更新成功，设备已经生效！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (ret == 5)
                    {
                        // In a 5-byte reply, a third byte of 0x83 gets the out-of-range or
                        // remote-control-disabled message; other values are reported as unknown.
                        byte code = rbuff[2];
                        if (code == 0x83)
                        {
                            MessageBox.Show("参数更新失败，数据超出范围或设备已禁用远程控制！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        MessageBox.Show("参数更新失败，原因未知！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Any other count, including 0, is reported as a communication timeout.
                        MessageBox.Show("参数更新失败，通信超时请检查设备！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
            }
        }
        /// <summary>
        /// Reads a 5045 device's parameters over UDP. When they parse, it stores them in the
        /// device, shows them in the editor and saves the system settings.
        /// </summary>
        private void GetDev5045Param(Transducer trans)
        {
            
            byte[] rbuff = new byte[8];
            byte[] ipbuff = new byte[4];
            if (Program.SysParam.Setting.Passwordcheck)
            {
                MessageBox.Show("系统已经禁用设置功能请启用设置功能后同步参数！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // With no device there is nothing to ask, and no message is shown.
            if (trans == null) return;
            try
            {
                // The request is addressed to the last IP octet, the same device address create_param
                // uses for IP devices.
                byte[] buff = m_protocol.GetDevParam(IPAddress.IP_4(trans.Param.IPAddress));
                ipbuff[0] = IPAddress.IP_1(trans.Param.IPAddress);
                ipbuff[1] = IPAddress.IP_2(trans.Param.IPAddress);
                ipbuff[2] = IPAddress.IP_3(trans.Param.IPAddress);
                ipbuff[3] = IPAddress.IP_4(trans.Param.IPAddress);
                IPEndPoint iep = new IPEndPoint(new System.Net.IPAddress(ipbuff), trans.Param.Port);
                using (UdpClient udpClient = new UdpClient())
                {
                    udpClient.Client.ReceiveTimeout = DelayTime_UDP;
                    udpClient.Send(buff, buff.Length, iep);
                    rbuff = udpClient.Receive(ref iep);
                    // A valid reply must be exactly 43 bytes.
                    if (rbuff == null || rbuff.Length != 43)
                    {
                        MessageBox.Show("参数更新失败，读取数据失败！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // A bad CRC, a failed paramconvert or a rejected SetTransducer ends the method
                    // without a message; the editor and saved settings are refreshed only when all
                    // three pass.
                    if (CRCStuff.checkCRC(ref rbuff, rbuff.Length))
                    {
                        if (paramconvert(rbuff, ref trans))
                        {
                            if (Program.SysParam.SetTransducer(trans))
                            {
                                ShowProperites(trans);
                                // ShowProperites refreshes the editor before SaveSysParam persists
                                // the updated settings.
                                FrmMain.SaveSysParam(Program.SysParam);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Every exception, including the receive timeout, is reported as a sync timeout.
                MessageBox.Show("参数同步失败，设备通信超时！", "更新", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
