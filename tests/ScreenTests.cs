/*
 * Drives the program's start path and its forms without showing them. Private fields and handlers
 * are reached by reflection through Field and Call. Boxes dismisses and counts modal message
 * boxes, and KeepFile restores files the program writes beside the test host. The tests cover
 * loading the configuration and listing the saved sensor, the chart's scrolling curve, the
 * password check, alarm-list sorting and paging, xls export read back through NPOI, and a full
 * round trip of the settings dialog. Several tests replace the static Program.SysParam, so each
 * one sets the state it needs first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Module;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace ZenmeFen.Tests
{
    /// <summary>The start path and the screens, driven through their own members (private ones by reflection).</summary>
    public class ScreenTests : IClassFixture<SqlStandIn>
    {
        /// <summary>
        /// With these flags, GetField and GetMethod return null for static or misspelled members,
        /// so Field and Call then fail with a NullReferenceException.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly SqlStandIn sql;

        public ScreenTests(SqlStandIn sql) { this.sql = sql; }

        /// <summary>Keeps a file the program writes beside the test host and puts it back (or removes it) afterwards.</summary>
        sealed class KeepFile : IDisposable
        {
            readonly string path;
            readonly byte[] before;
            /// <summary>
            /// The snapshot is taken at construction; a file that did not exist is recorded by
            /// leaving before null.
            /// </summary>
            public KeepFile(string path) { this.path = path; if (File.Exists(path)) before = File.ReadAllBytes(path); }
            /// <summary>
            /// Writes the saved bytes back, or deletes the file the test created when there was
            /// none before.
            /// </summary>
            public void Dispose() { if (before != null) File.WriteAllBytes(path, before); else File.Delete(path); }
        }

        static KeepFile KeepSysParam() { return new KeepFile(Path.Combine(Application.StartupPath, "SysParam.dat")); }

        static T Field<T>(object form, string name) { return (T)form.GetType().GetField(name, Private).GetValue(form); }
        /// <summary>
        /// The arguments go straight to Invoke, so an exception thrown by the method arrives
        /// wrapped in TargetInvocationException, as the settings test expects.
        /// </summary>
        static void Call(object form, string name, params object[] args) { form.GetType().GetMethod(name, Private).Invoke(form, args); }

        /// <summary>Runs the action, closing every message box it shows; gives back how many it showed.</summary>
        static int Boxes(Action action)
        {
            int shown = 0;
            // A Windows Forms timer ticks through the message loop, and a message box runs its own
            // modal loop, so ticks still arrive while the box is open.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // ToList copies OpenForms before any DialogResult is set, because closing a
                    // form changes that collection; every modal form open at a tick is counted and
                    // answered OK.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { shown++; box.DialogResult = DialogResult.OK; }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        [Fact]
        public void Start_reads_Config_xml_connects_and_the_list_shows_the_saved_sensor()
        {
            // LoadConfig checks File.Exists on this literal name but XmlTextReader reads it as a URI, with the
            // backslash made a slash (MONO_IOMAP would map both): write both.
            string xml = Application.StartupPath + "\\Config.xml", read = Path.Combine(Application.StartupPath, "Config.xml");
            string connect = "Data Source=127.0.0.1," + sql.Port + ";Initial Catalog=ZenmeFen;User ID=sa;Password=secret";
            using (KeepSysParam())
            using (new KeepFile(xml))
            using (new KeepFile(read))
            {
                Config saved = new Config();
                saved.Transducer.Add(new Transducer { Name = "Cold room 1", FullPath = "Store" });
                saved.Transducer[0].Param.Address = 5;
                // The SysParam.dat written here is what LoadConfig reads later, giving the list
                // one sensor at address 5.
                FrmMain.SaveSysParam(saved);
                XML.ReadWriteXML rw = new XML.ReadWriteXML(xml);
                rw.CreateConfigFile();
                // The write result is asserted so that a failed write shows up here rather than
                // later in LoadConfig.
                Assert.True(rw.WriteDataBaseInfo(new DatabaseInfo { DatabaseType = "2", SqlName = "", DatabaseName = "", UserName = "", Password = "",
                    Logotype = "1", AccessPath = "", ConnectString = connect }));
                File.Copy(xml, read, true);
                // Clearing these lets the assertion below prove that LoadConfig sets all three.
                Program.phonecode = null; Program.line = null; Program.dht = null;

                FrmMain.LoadConfig();
                Setting s = Program.SysParam.Setting;
                Assert.Equal(connect, s.ConnectionString);
                Assert.True(!s.DataBaseType && s.DataBaseSucceed);
                Assert.True(Program.phonecode != null && Program.line != null && Program.dht != null);

                using (frmList list = new frmList())
                {
                    // LoadDev fills listView1 from the loaded settings, with name, address and
                    // location as the first three columns.
                    Call(list, "LoadDev");
                    ListViewItem row = Assert.Single(Field<ListView>(list, "listView1").Items.Cast<ListViewItem>());
                    Assert.Equal("Cold room 1|5|Store", row.Text + "|" + row.SubItems[1].Text + "|" + row.SubItems[2].Text);
                }
            }
        }

        [Fact]
        public void Chart_puts_the_newest_value_at_the_right_end_and_shifts_older_ones_left()
        {
            using (Chart chart = new Chart { Size = new Size(400, 240) })
            {
                // plot: 400-40-150 = 210 wide (105 points, x 0..208), 200 high over 0..100
                chart.CreateCurve(0, "t", Color.Red);
                // Points are 2 apart and a value v plots at y = 200 - 2v: 20 gives 160 and 80
                // gives 40.
                chart.AddValue(0, 20);
                chart.AddValue(0, 80);
                // The path holds all 105 points after only two values, so the curve is filled out
                // to its full width from the start.
                Assert.Equal(105, chart.GetPath(0).PointCount);
                Assert.Equal(new[] { new PointF(206, 160), new PointF(208, 40) }, chart.GetPath(0).PathPoints.Skip(103));
                chart.AddValue(0, 50);
                // The 50 (y 100) takes x 208, and each earlier value moves 2 left: 20 to 204 and
                // 80 to 206.
                Assert.Equal(new[] { new PointF(204, 160), new PointF(206, 40), new PointF(208, 100) }, chart.GetPath(0).PathPoints.Skip(102));
            }
        }

        [Fact]
        public void Password_dialog_passes_only_the_stored_password_and_never_an_empty_one()
        {
            // A fresh Config, so the stored password set below is the only one in play.
            Program.SysParam = new Config();
            using (frmPassword dlg = new frmPassword())
            {
                TextBox text = Field<TextBox>(dlg, "txt_password");
                Action ok = () => Call(dlg, "btn_ok_Click", null, EventArgs.Empty);
                Program.SysParam.Setting.SysPassword = "";
                // With an empty stored password, OK is refused with one box, even though the text
                // box is empty too.
                Assert.Equal(1, Boxes(ok));
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                Program.SysParam.Setting.SysPassword = "Secret7";
                // This input differs only in case and is refused, so the comparison is
                // case-sensitive.
                text.Text = "secret7";
                Assert.Equal(1, Boxes(ok));
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                text.Text = "Secret7";
                // An exact match passes with no box, and the dialog result becomes OK.
                Assert.Equal(0, Boxes(ok));
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
        }

        [Fact]
        public void Alarm_list_column_click_sorts_numbers_by_value_and_a_second_click_reverses()
        {
            using (frmAlarmData form = new frmAlarmData())
            {
                ListView list = Field<ListView>(form, "listView1");
                IntPtr window = list.Handle; // ListView.Sort only sorts once the list has a window
                foreach (string v in new[] { "9", "10", "-2.5", "35" })
                    list.Items.Add(new ListViewItem(new[] { "n", "1", "p", "t", "温度", v }));
                Func<string[]> column = () => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[5].Text).ToArray();
                // Numeric order gives -2.5, 9, 10, 35, unlike text order, which would put "10"
                // before "9".
                Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(5));
                Assert.Equal(new[] { "-2.5", "9", "10", "35" }, column());
                // A second click on the same column reverses the direction.
                Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(5));
                Assert.Equal(new[] { "35", "10", "9", "-2.5" }, column());
            }
        }

        [Fact]
        public void Alarm_list_of_200_entries_at_100_a_page_has_two_pages_and_the_last_shows_the_second_hundred()
        {
            using (frmAlarmData form = new frmAlarmData())
            {
                IList<AlarmDHT> found = Enumerable.Range(0, 200).Select(i => new AlarmDHT { Name = "Probe " + i }).ToList();
                form.GetType().GetField("CurrentItem", Private).SetValue(form, found); // as a search leaves it
                // InitPage splits the 200 entries into pages of 100, and btn_botton jumps to the
                // last page.
                Call(form, "InitPage", found);
                Call(form, "btn_botton_Click", null, EventArgs.Empty);
                ListView list = Field<ListView>(form, "listView1");
                // The label reads current page / page count, and the last page holds entries 100
                // to 199.
                Assert.Equal("2 / 2, 100 rows from Probe 100", Field<ToolStripLabel>(form, "lab_page").Text + ", " + list.Items.Count + " rows from " + list.Items[0].Text);
            }
        }

        static string[] Row(string path, int row)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                // LastRowNum is the last used row index, so asking past it gives null; the tests
                // use this to check that nothing follows the data.
                return sheet.LastRowNum < row ? null : sheet.GetRow(row).Cells.Select(c => c.StringCellValue).ToArray();
            }
        }

        [Fact]
        public void Export_writes_xls_files_with_a_header_and_one_row_per_item()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                AlarmDHT a = new AlarmDHT { Name = "Freezer", FullPath = "B", AlarmTime = "2026-03-04 05:06:07", Type = "温度", AlarmValue = 36.5f, Bound = "0─30", SMS = "True" };
                a.Param.Address = 22;
                new global::ExportData.ExportData().ExportAlarmData(new[] { a, a }, path);
                // Row 0 is the header; columns 0 and 6 are checked.
                Assert.Equal("设备名称 预警范围", Row(path, 0)[0] + " " + Row(path, 0)[6]);
                // The two identical items fill rows 1 and 2, with numbers written as text: address
                // 22 and value 36.5.
                Assert.Equal(new[] { "Freezer", "22", "B", "2026-03-04 05:06:07", "温度", "36.5", "0─30", "True" }, Row(path, 2));
                Assert.Null(Row(path, 3));
                // The history export goes to the same path and replaces the alarm workbook.
                new global::ExportData.ExportData().ExportHistoryData(new[] { new DataItemInfo { DevName = "Hall", DevAddress = "5", DevLocation = "S",
                    DevModel = "5485", Temp = 21.5f, Humi = 55f, TempRange = "5─30", HumiRange = "20─80", ReadTime = new DateTime(2026, 3, 4, 5, 6, 7) } }, path);
                // One history item fills row 1: name, address, location, model, readings, both
                // ranges, and the time as yyyy-MM-dd HH:mm:ss.
                Assert.Equal(new[] { "Hall", "5", "S", "5485", "21.5", "55", "5─30", "20─80", "2026-03-04 05:06:07" }, Row(path, 1));
                Assert.Null(Row(path, 2));
            }
            finally { File.Delete(path); }
        }

        /// <summary>Settings the dialog shows, set away from the defaults.</summary>
        static Config Distinct()
        {
            // Every value differs from a new Config, so anything the dialog drops or swaps shows
            // up in the dump comparison.
            Config c = new Config();
            c.CommunicationInfo.RS485_Comm = new CommBase { PortName = "COM7", Baudrate = 19200, DataBit = 7, Parity = Parity.Even,
                StopBit = StopBits.Two, Handshake = Handshake.XOnXOff, Protocol = 1 };
            c.CommunicationInfo.Modem_Comm.Baudrate = 4800;
            c.CommunicationInfo.SmsComm.Handshake = Handshake.RequestToSend;
            c.GdiInfo.T_normal_color = Color.Purple;
            c.GdiInfo.Flashing = true;
            Setting s = c.Setting;
            s.AlarmColor = Color.Orange;
            s.ScanEthDrv = s.Fixed = true;
            s.IpAddr_s = 0x0A010203; s.IpAddr_e = 0x0A0102C8; s.Rs485Addr_end = 40;
            s.SmtpAddress = "smtp.example.org"; s.SmtpPort = 2525; s.User = s.Password = s.EmailAddress = "monitor";
            s.sHour = 8; s.eMinute = 30;
            s.Param.TempBuzzerVal_Min = -10.5f; s.Param.TempAlarmMax = 28.5f; s.Param.Humi_Adjust = -2.5f;
            // Both delay fields get the same value, 12.
            s.Param.DelayOutput = s.Delay_Out = 12;
            return c;
        }

        /// <summary>Every setting as "path=value", colours by ARGB.</summary>
        static IEnumerable<string> Dump(object o, string path = "")
        {
            // Yields lines such as "Setting.Param.TempAlarmMax=28.5". Colours are compared by ARGB
            // because Color equality also compares whether a colour is named, and that can change
            // on a round trip through the controls.
            foreach (PropertyInfo p in o.GetType().GetProperties())
            {
                object v = p.GetValue(o);
                // Objects from the Module namespace are opened up recursively; anything else, null
                // included, is printed as a value.
                if (v != null && v.GetType().Namespace == "Module") foreach (string x in Dump(v, path + p.Name + ".")) yield return x;
                else yield return path + p.Name + "=" + (v is Color ? ((Color)v).ToArgb() : v);
            }
        }

        [Fact]
        public void Settings_dialog_writes_back_what_it_read_and_refuses_a_shared_port()
        {
            using (KeepSysParam())
            {
                Program.SysParam = Distinct();
                using (frmParamDlg dlg = new frmParamDlg())
                {
                    Program.SysParam = new Config(); // so every value must come from the controls ReadParam filled
                    Call(dlg, "WriteParam");
                }
                // The settings rebuilt in memory must match the distinct ones field for field.
                Assert.Equal(Dump(Distinct()), Dump(Program.SysParam));
                // The file WriteParam saved, read back by LoadSysParam, must match too.
                Assert.Equal(Dump(Distinct()), Dump(FrmMain.LoadSysParam()));

                using (frmParamDlg dlg = new frmParamDlg())
                {
                    // The RS485 port read back above is COM7, so the modem now asks for the same
                    // port.
                    Field<ComboBox>(dlg, "cmb_Modem_port").Text = "COM7";
                    // Invoke wraps the dialog's exception; its inner exception carries the
                    // message.
                    Exception e = Assert.Throws<TargetInvocationException>(() => Call(dlg, "WriteParam")).InnerException;
                    Assert.Equal("调制解调器端口和通信端口不能重用请重新选择", e.Message);
                }
                // SysParam keeps the modem port it had, COM2, so the refused write left that
                // setting unchanged.
                Assert.Equal("COM2", Program.SysParam.CommunicationInfo.Modem_Comm.PortName);
            }
        }
    }
}
