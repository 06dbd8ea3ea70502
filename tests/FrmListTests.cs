/*
 * Drives frmList against the SqlStandIn database with two sensors, keys 0:1 and 0:2, rebuilt for
 * every test. The constructor fills Program.SysParam, saves it to SysParam.dat, and only then
 * creates the form in List mode, so the form and the file start from the same settings;
 * ParamFileGuard restores the file afterwards. Tests pick rows through Select, read private
 * controls with F, invoke private handlers with Call and Click, and let Answering handle modal
 * dialogs. Each test then checks the sensor in memory, the reloaded SysParam.dat, the list rows
 * and the database tables together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Module;
using Xunit;

namespace ZenmeFen.Tests
{
    /// <summary>Keeps the SysParam.dat beside the test host (FrmMain.SaveSysParam writes it) as it was.</summary>
    sealed class ParamFileGuard : IDisposable
    {
        static readonly string file = Path.Combine(Application.StartupPath, "SysParam.dat");
        readonly string backup = Path.GetTempFileName();
        /// <summary>
        /// GetTempFileName creates an empty file. When no SysParam.dat exists the backup is
        /// deleted, so Dispose knows to remove the file rather than restore it.
        /// </summary>
        public ParamFileGuard() { if (File.Exists(file)) File.Copy(file, backup, true); else File.Delete(backup); }
        /// <summary>
        /// Restores the saved copy, or deletes a file the test created, then removes the backup.
        /// </summary>
        public void Dispose() { if (File.Exists(backup)) File.Copy(backup, file, true); else File.Delete(file); File.Delete(backup); }
    }

    /// <summary>Drives frmList's editor, list and menus through its own handlers, without showing it.</summary>
    public class FrmListTests : IClassFixture<SqlStandIn>, IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Initialisers run before the constructor body, so the backup is taken before SaveSysParam
        /// overwrites the file.
        /// </summary>
        readonly ParamFileGuard guard = new ParamFileGuard();
        readonly string cs;
        readonly frmList form;

        public FrmListTests(SqlStandIn sql)
        {
            cs = "Data Source=127.0.0.1," + sql.Port + ";Initial Catalog=ZenmeFen;User ID=sa;Password=secret";
            Program.SysParam = new Config();
            Setting s = Program.SysParam.Setting;
            s.ConnectionString = cs; s.DataBaseType = false; s.DataBaseSucceed = true;
            Program.phonecode = new BLL.PhoneCode(cs, false);
            for (ushort a = 1; a <= 2; a++)
            {
                // Values follow the address a. Sensor 2 has SMS alarms on, alarm frequency 12 and
                // a high buzzer temperature of 32. Sensor 1 has 11 and 31, and both keep a low of
                // 5.
                Transducer t = new Transducer { Name = "Probe " + a, FullPath = "Room " + a, SMSAlarm = a == 2, AlarmFrequency = 10 + a };
                t.Param.Address = a;
                t.Param.TempBuzzerVal_Max = 30 + a; t.Param.TempBuzzerVal_Min = 5;
                t.Param.HumiBuzzerVal_Max = 80; t.Param.HumiBuzzerVal_Min = 20;
                Program.SysParam.Transducer.Add(t);
            }
            FrmMain.SaveSysParam(Program.SysParam);
            form = new frmList();
            form.SetDisplayMode("List");
        }

        public void Dispose() { form.Dispose(); guard.Dispose(); }

        /// <summary>
        /// Reads a private instance field of the form and casts it to the type the caller expects.
        /// </summary>
        T F<T>(string name) { return (T)typeof(frmList).GetField(name, Private).GetValue(form); }
        object Call(string method, params object[] args) { return typeof(frmList).GetMethod(method, Private).Invoke(form, args); }
        void Click(string handler) { Call(handler, null, EventArgs.Empty); }
        ListView List { get { return F<ListView>("listView1"); } }

        void Select(int row)
        {
            IntPtr handle = List.Handle; // Mono's ListView reports SelectedItems only once it has a handle
            List.Items[row].Selected = true;
            // The click handler loads the selected sensor into the editor and sets CurrentKey and
            // CurrentLine, as the first test checks.
            Click("listView1_Click");
        }

        /// <summary>Runs the action, answering each modal window (default: Yes); gives back their captions.</summary>
        internal static List<string> Answering(Action action, Action<Form> answer = null)
        {
            var captions = new List<string>();
            // A Windows Forms timer keeps ticking inside a modal dialog's message loop, so each
            // tick can answer the dialog that is blocking the action.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // ToList copies the modal forms first, because answering one closes it and
                    // changes OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.Modal).ToList())
                    {
                        captions.Add(box.Text);
                        if (answer != null) answer(box); else box.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        [Fact]
        public void Selecting_a_row_shows_the_sensor_in_the_editor()
        {
            Select(1);
            Assert.Equal("0:2", F<string>("CurrentKey"));
            Assert.Equal(1, F<int>("CurrentLine"));
            Assert.Equal("Probe 2", F<MyTextBox>("txt_name").Text);
            Assert.Equal("Room 2", F<MyTextBox>("txt_path").Text);
            // 32 is TempBuzzerVal_Max 30 + 2, and 12 is AlarmFrequency 10 + 2, for the sensor at
            // address 2.
            Assert.Equal(32m, F<NumericUpDown>("num_topTemp").Value);
            Assert.Equal(12m, F<NumericUpDown>("num_freq").Value);
            Assert.True(F<CheckBox>("chk_smsalarm").Checked);
        }

        [Fact]
        public void Saving_the_editor_changes_the_sensor_the_row_the_history_and_SysParam_dat()
        {
            // A history row for 0:1 lets the test show that renaming the sensor also rewrites
            // DevName in the stored readings.
            new BLL.DataItem(cs, false).Add(new DataItemInfo { DevID = "0:1", DevAddress = "1", DevModel = "5485",
                DevName = "Probe 1", DevLocation = "Room 1", Temp = 20, Humi = 50, TempRange = "5-31", HumiRange = "20-80", ReadTime = DateTime.Now });
            Select(0);
            F<MyTextBox>("txt_name").Text = "Cold room";
            F<MyTextBox>("txt_path").Text = "Floor 2";
            F<NumericUpDown>("num_topTemp").Value = 28.5m;
            // A valid save must open no dialog at all.
            Assert.Empty(Answering(() => Click("btn_save_Click")));
            // The same checks run on the live sensor and on one reloaded from SysParam.dat, which
            // proves the save reached disk.
            foreach (Transducer t in new[] { Program.SysParam.Transducer[0], FrmMain.LoadSysParam().GetTransducer("0:1") })
                Assert.Equal(new object[] { "Cold room", "Floor 2", 28.5f }, new object[] { t.Name, t.FullPath, t.Param.TempBuzzerVal_Max });
            Assert.Equal(new[] { "Cold room", "Floor 2" }, new[] { List.Items[0].Text, List.Items[0].SubItems[2].Text });
            Assert.Equal("Cold room", new BLL.DataItem(cs, false).GetDataItems("DevID='0:1'").Single().DevName);
        }

        [Fact]
        public void Saving_is_refused_when_the_low_buzzer_value_is_not_below_the_high()
        {
            Select(0);
            F<MyTextBox>("txt_name").Text = "Renamed";
            F<NumericUpDown>("num_topTemp").Value = 25;
            // Equal low and high values are refused. The error box must appear, and no edit, not
            // even the name, may reach the sensor.
            F<NumericUpDown>("num_lowTemp").Value = 25;
            Assert.Equal(new[] { "错误" }, Answering(() => Click("btn_save_Click")));
            Transducer t = Program.SysParam.Transducer[0];
            Assert.Equal(new object[] { "Probe 1", 31f, 5f }, new object[] { t.Name, t.Param.TempBuzzerVal_Max, t.Param.TempBuzzerVal_Min });
        }

        [Fact]
        public void Saving_after_a_new_device_is_added_saves_the_new_device_not_the_row_clicked_before()
        {
            Select(0);
            // Clicking the new-device button twice, around typing address 3 and a name, adds a
            // sensor with key 0:3. The save that follows must not overwrite row 0, which was
            // selected before.
            Click("btn_newdev_Click");
            F<MaskedTextBox>("txt_Address").Text = "3";
            F<MyTextBox>("txt_name").Text = "NewDev3";
            Answering(() => Click("btn_newdev_Click"));
            Assert.Empty(Answering(() => Click("btn_save_Click")));
            Config saved = FrmMain.LoadSysParam();
            foreach (Transducer t in new[] { Program.SysParam.Transducer[0], saved.GetTransducer("0:1") })
                Assert.Equal(new object[] { "Probe 1", "Room 1", 31f }, new object[] { t.Name, t.FullPath, t.Param.TempBuzzerVal_Max });
            Assert.Equal(new[] { "Probe 1", "Probe 2", "NewDev3" }, saved.Transducer.Select(t => t.Name));
            // CurrentKey must now follow the new device.
            Assert.Equal("0:3", F<string>("CurrentKey"));
        }

        [Fact]
        public void Renaming_a_row_renames_the_sensor_and_refuses_names_over_15_characters()
        {
            var edit = new LabelEditEventArgs(1, "Freezer");
            Call("listView1_AfterLabelEdit", List, edit);
            Assert.False(edit.CancelEdit);
            Assert.Equal("Freezer", Program.SysParam.Transducer[1].Name);
            Assert.Equal("Freezer", FrmMain.LoadSysParam().GetTransducer("0:2").Name);
            // 19 characters is over the 15-character limit. An error box appears, CancelEdit is
            // set so the list keeps its old text, and the sensor keeps its previous name.
            var tooLong = new LabelEditEventArgs(1, "A name far too long");
            Assert.Equal(new[] { "错误" }, Answering(() => Call("listView1_AfterLabelEdit", List, tooLong)));
            Assert.True(tooLong.CancelEdit);
            Assert.Equal("Freezer", Program.SysParam.Transducer[1].Name);
        }

        [Fact]
        public void Deleting_a_device_removes_it_from_the_list_the_settings_and_current_data()
        {
            var cur = new BLL.CurData(cs, false);
            // A current-data row for 0:2 is stored first. After the delete, cur.Delete returning
            // false shows the form already removed that row.
            cur.UpdateDev(new CurDataInfo { ID = "0:2", Name = "Probe 2", Location = "Room 2", Temp = 20, Humi = 50, Static = "正常", Memo = "" });
            Select(1);
            Assert.Equal(new[] { "警告" }, Answering(() => Click("menu_delete_dev_Click")));
            Assert.Equal(new[] { "0:1" }, Program.SysParam.Transducer.Select(t => t.GetKey));
            Assert.Equal(new[] { "Probe 1" }, List.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Null(FrmMain.LoadSysParam().GetTransducer("0:2"));
            Assert.False(cur.Delete("0:2"));
        }

        [Fact]
        public void With_the_password_check_on_deleting_needs_the_system_password()
        {
            Program.SysParam.Setting.Passwordcheck = true;
            Program.SysParam.Setting.SysPassword = "1234";
            Select(1);
            // Cancelling the password window must leave two sensors in both the settings and the
            // list.
            Answering(() => Click("menu_delete_dev_Click"), box => box.DialogResult = box is frmPassword ? DialogResult.Cancel : DialogResult.Yes);
            Assert.Equal(new[] { 2, 2 }, new[] { Program.SysParam.Transducer.Count, List.Items.Count });
            Answering(() => Click("menu_delete_dev_Click"), box =>
            {
                if (!(box is frmPassword)) { box.DialogResult = DialogResult.Yes; return; }
                ((TextBox)typeof(frmPassword).GetField("txt_password", Private).GetValue(box)).Text = "1234";
                typeof(frmPassword).GetMethod("btn_ok_Click", Private).Invoke(box, new object[] { null, EventArgs.Empty });
            });
            Assert.Equal(new[] { "0:1" }, Program.SysParam.Transducer.Select(t => t.GetKey));
            Assert.Equal(1, List.Items.Count);
        }

        [Fact]
        public void Contacts_from_t_gsm_are_listed_and_the_ticked_ones_come_back()
        {
            // Three Tel entries, one with only ten digits, and one Email entry. The phone list
            // must show every Tel number in insertion order, and the mail list only the Email one.
            foreach (string[] c in new[] { new[] { "13800000000", "duty", "Tel" }, new[] { "13900000000", "boss", "Tel" }, new[] { "3900000000", "night", "Tel" },
                new[] { "a@example.com", "ops", "Email" } })
                Assert.True(Program.phonecode.AddItem(new PhoneCodeInfo { Number = c[0], Memo = c[1], Type = c[2] }));
            // Stored contacts end each phone number with | and each e-mail address with a comma.
            // getAlarmPhone and getAlarmEmail must rebuild the same strings from the ticked items.
            Program.SysParam.Transducer[0].PhoneCode = "13900000000|";
            Program.SysParam.Transducer[0].EmailAddress = "a@example.com,";
            Select(0);
            Call("loadPhoneList");
            Call("loadEmailList");
            ListView phones = F<ListView>("lst_list"), mails = F<ListView>("lst_mail");
            Assert.Equal(new[] { "13800000000 duty", "13900000000 boss", "3900000000 night" },
                phones.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
            Assert.Equal(new[] { "a@example.com" }, mails.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("13900000000|", Call("getAlarmPhone"));
            Assert.Equal("a@example.com,", Call("getAlarmEmail"));
            // Ticking the first row places its number before the one already ticked, keeping list
            // order with a | after each.
            phones.Items[0].Checked = true;
            Assert.Equal("13800000000|13900000000|", Call("getAlarmPhone"));
        }

        [Fact]
        public void The_recorder_saves_the_sensors_in_use_and_none_in_timeout()
        {
            var history = new BLL.DataItem(cs, false);
            Func<string, int> rows = key => history.GetDataItems("DevID='" + key + "'").Count;
            // Counts are taken before the run because every test in the class shares the same
            // database.
            int timedOut = rows("0:1"), answering = rows("0:2");
            foreach (Transducer t in Program.SysParam.Transducer) t.Param.DevType = "5485"; // as read from the device
            Program.SysParam.Transducer[0].Error = true; // 超时
            Program.SysParam.Transducer[1].TempValue = 21.5f;
            Program.SysParam.Setting.HighFrequency = 1;
            Program.SysExit = true;
            // A background thread keeps a Recorder that is still looping from holding the test
            // process open.
            new System.Threading.Thread(() => Call("Recorder", (object)null)) { IsBackground = true }.Start();
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end && rows("0:2") == answering) System.Threading.Thread.Sleep(200);
            Program.SysExit = false;
            Assert.Equal(answering + 1, rows("0:2"));
            Assert.Equal(timedOut, rows("0:1"));
        }

        [Fact]
        public void A_sensor_not_being_read_keeps_its_timeout_status_when_its_row_is_refreshed()
        {
            // Read false marks this sensor as not being polled, and refreshing its row must not
            // reset its timeout status.
            Program.SysParam.Transducer[0].Read = false;
            Call("UpdateDispay", 0);
            Call("UpdateDispay", 1);
            // Column 10 holds the status text: 超时 with image 2 for the unread sensor, 正常 with
            // image 1 for the other.
            Assert.Equal(new object[] { "超时", 2, "正常", 1 }, new object[] { List.Items[0].SubItems[10].Text, List.Items[0].ImageIndex,
                List.Items[1].SubItems[10].Text, List.Items[1].ImageIndex });
        }

        [Fact]
        public void View_menu_items_raise_their_events_with_the_selected_sensor()
        {
            var raised = new List<string>();
            // Each handler records its sender cast to Transducer, so the test shows each menu
            // passes the selected sensor as the sender.
            form.OnTodayAlarm += (s, e) => raised.Add("alarm " + ((Transducer)s).GetKey);
            form.OnTodayData += (s, e) => raised.Add("data " + ((Transducer)s).GetKey);
            form.OnShowLineFrom += (s, e) => raised.Add("line " + ((Transducer)s).GetKey);
            Select(1);
            Click("menu_todayalarm_Click");
            Click("menu_todaydata_Click");
            Click("menu_line_Click");
            Assert.Equal(new[] { "alarm 0:2", "data 0:2", "line 0:2" }, raised);
        }
    }
}
