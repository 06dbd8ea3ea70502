/*
 * Exercises frmMain from the DatabaseMaster assembly without showing it. It covers saving settings
 * to a ReadWriteXML file and reloading them, a test connection against the SqlStandIn server,
 * clearing five tables, and backing up and restoring a file. Every form member is private, so the
 * form, its controls and handlers, and the Windows Forms types are all reached by reflection
 * through the Field, Prop, Call and Click helpers. Handlers that open a message box or file dialog
 * run inside Answering, which closes each modal window and records its caption, so a test can
 * assert the exact sequence of dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

namespace ZenmeFen.Tests
{
    /// <summary>
    /// Drives 007_DatabaseMaster's frmMain through its own private methods and handlers without showing it.
    /// The test project has no System.Windows.Forms reference, so the form and its controls are reached by
    /// reflection.
    /// </summary>
    public class DatabaseMasterTests : IClassFixture<SqlStandIn>, IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Passing true makes a missing DatabaseMaster assembly fail as soon as the test class
        /// loads, rather than later through a null type.
        /// </summary>
        static readonly Type FormType = Type.GetType("DatabaseMaster.frmMain, DatabaseMaster", true);
        /// <summary>
        /// frmMain's base type is the Windows Forms Form, so its assembly yields the Application
        /// type without a compile-time reference.
        /// </summary>
        static readonly Type App = FormType.BaseType.Assembly.GetType("System.Windows.Forms.Application");
        readonly SqlStandIn sql;

        public DatabaseMasterTests(SqlStandIn sql) { this.sql = sql; }

        /// <summary>Removes the empty Config.xml that frmMain's constructor writes beside the test host.</summary>
        public void Dispose() { File.Delete(App.GetProperty("StartupPath").GetValue(null) + "\\\\Config.xml"); }

        /// <summary>
        /// Gets or sets a private instance field of frmMain by name. GetField returns null for an
        /// unknown name, so a misspelt control name fails with a NullReferenceException.
        /// </summary>
        static object Field(object o, string name) { return FormType.GetField(name, Private).GetValue(o); }
        static void Field(object o, string name, object v) { FormType.GetField(name, Private).SetValue(o, v); }
        static object Prop(object o, string name) { return o.GetType().GetProperty(name).GetValue(o); }
        /// <summary>
        /// Sets a public property on any object. A string given for an enum-typed property is
        /// parsed first, which lets callers pass "Yes" for DialogResult without having the enum
        /// type in scope.
        /// </summary>
        static void Prop(object o, string name, object v)
        {
            PropertyInfo p = o.GetType().GetProperty(name);
            p.SetValue(o, v is string && p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, (string)v) : v);
        }
        static void Call(object form, string method, params object[] args) { FormType.GetMethod(method, Private).Invoke(form, args); }
        /// <summary>
        /// Invokes a handler with a null sender and EventArgs.Empty, as a click with no source
        /// control would.
        /// </summary>
        static void Click(object form, string handler) { Call(form, handler, null, EventArgs.Empty); }

        /// <summary>Runs the action, answering every message box with Yes (or OK) and a file dialog with the file;
        /// gives back their captions.</summary>
        static List<string> Answering(Action action, string file = null)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks from the message loop. A modal dialog runs its own loop,
            // so ticks keep arriving while the action is blocked inside the dialog.
            var timer = (IDisposable)Activator.CreateInstance(App.Assembly.GetType("System.Windows.Forms.Timer"));
            Prop(timer, "Interval", 50);
            timer.GetType().GetEvent("Tick").AddEventHandler(timer, new EventHandler((s, e) =>
            {
                // ToList snapshots the modal forms before any is answered, because answering
                // closes the window and would change OpenForms during enumeration.
                foreach (object box in ((IEnumerable)App.GetProperty("OpenForms").GetValue(null)).Cast<object>().Where(b => (bool)Prop(b, "Modal")).ToList())
                {
                    captions.Add((string)Prop(box, "Text"));
                    List<object> controls = ((IEnumerable)Prop(box, "Controls")).Cast<object>().ToList();
                    // A modal window holding a ComboBox is treated as a file dialog, and its last
                    // ComboBox as the file-name box. Any other window is treated as a message box
                    // and answered with Yes.
                    object name = controls.LastOrDefault(c => c.GetType().Name == "ComboBox");
                    if (name == null) { Prop(box, "DialogResult", "Yes"); continue; }
                    Prop(name, "Text", file);
                    // First throws when no button is captioned Open, so a dialog with a different
                    // layout fails the test instead of hanging it.
                    object open = controls.First(c => c.GetType().Name == "Button" && (string)Prop(c, "Text") == "Open");
                    open.GetType().GetMethod("PerformClick").Invoke(open, null);
                }
            }));
            Prop(timer, "Enabled", true);
            // The timer is disposed even when the action throws, so no ticks outlive the call.
            try { action(); } finally { timer.Dispose(); }
            return captions;
        }

        /// <summary>A new form filled in for a SQL login.</summary>
        static object SqlForm(string server, string password)
        {
            // Each call builds a new form, and its constructor writes the Config.xml that Dispose
            // removes.
            object f = Activator.CreateInstance(FormType);
            Prop(Field(f, "rdio_SQL"), "Checked", true);
            Prop(Field(f, "txt_SQL_Name"), "Text", server);
            Prop(Field(f, "cmb_Logo_type"), "SelectedIndex", 1);
            Prop(Field(f, "txt_Data_Name"), "Text", "ZenmeFen");
            Prop(Field(f, "txt_UserName"), "Text", "sa");
            Prop(Field(f, "txt_Password"), "Text", password);
            return f;
        }

        [Fact]
        public void Save_writes_Config_xml_and_a_new_form_reads_it_back()
        {
            // Config.xml beside the exe is named with backslashes, which only MONO_IOMAP=all maps; the forms
            // get a temporary file instead.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var xml = new XML.ReadWriteXML(path);
            xml.CreateConfigFile();
            object f = SqlForm("127.0.0.1,14330", "secret");
            // Swapping in this reader/writer makes the form save to and load from the temporary
            // file rather than the one beside the exe.
            Field(f, "read_write_XML", xml);
            // Saving must show exactly one box, captioned 保存. The stored record must have
            // DatabaseType "2" for the SQL option and a connection string assembled from server,
            // database, user and password.
            Assert.Equal(new[] { "保存" }, Answering(() => Click(f, "btnDone_Click")));
            string cs = "Data Source=127.0.0.1,14330;Initial Catalog=ZenmeFen;User ID=sa;PassWord=secret";
            Module.DatabaseInfo saved = xml.ReadDataBaseInfo();
            Assert.Equal("2", saved.DatabaseType);
            Assert.Equal(cs, saved.ConnectString);

            // A second form proves the round trip: ReadSetting must restore the radio button, the
            // logon type index, the enabled password box and the private connectstring field.
            object g = Activator.CreateInstance(FormType);
            Field(g, "read_write_XML", xml);
            Call(g, "ReadSetting");
            Assert.Equal(true, Prop(Field(g, "rdio_SQL"), "Checked"));
            Assert.Equal(1, Prop(Field(g, "cmb_Logo_type"), "SelectedIndex"));
            Assert.Equal(true, Prop(Field(g, "txt_Password"), "Enabled"));
            Assert.Equal("secret", Prop(Field(g, "txt_Password"), "Text"));
            Assert.Equal(cs, Field(g, "connectstring"));
            File.Delete(path);
        }

        [Fact]
        public void Test_connection_succeeds_and_fails_on_a_wrong_password()
        {
            string server = "127.0.0.1," + sql.Port;
            // A right password yields a single box captioned 测试成功. A wrong one makes the handler
            // throw, reflection wraps that in TargetInvocationException, and its inner message
            // must start with 连接失败.
            Assert.Equal(new[] { "测试成功" }, Answering(() => Click(SqlForm(server, "secret"), "btnTest_Click")));
            var e = Assert.Throws<TargetInvocationException>(() => Click(SqlForm(server, "wrong"), "btnTest_Click"));
            Assert.StartsWith("连接失败", e.InnerException.Message);
        }

        [Fact]
        public void Initialise_truncates_every_checked_table()
        {
            string cs = "Data Source=127.0.0.1," + sql.Port + ";Initial Catalog=ZenmeFen;User ID=sa;Password=secret";
            // Runs one statement on its own connection and returns the first column of the first
            // row. It is used both to seed rows and to count them.
            Func<string, object> run = q => { using (var c = new SqlConnection(cs)) { c.Open(); return new SqlCommand(q, c).ExecuteScalar(); } };
            run("insert into tab_alarm(_number,_value) values('1',30)");
            run("insert into tab_data(PortNo,Temp,Humidity,ReadDate,_address) values('1',20,50,'2026-01-01 10:00:00',1)");
            run("insert into tab_dht(address) values(1)");
            run("insert into tab_sms(contex) values('hot')");
            run("insert into tab_ring(ringnumber) values('123')");
            object f = SqlForm("127.0.0.1," + sql.Port, "secret");
            foreach (string box in new[] { "chk_Alarm", "chk_restore", "chk_DHT", "chk_sms", "chk_ring" })
                Prop(Field(f, box), "Checked", true);
            // Clearing must first ask with 警告, answered Yes here, and then report 完成. Afterwards
            // every checked table must count zero rows.
            Assert.Equal(new[] { "警告", "完成" }, Answering(() => Click(f, "btn_Done_Click")));
            foreach (string table in new[] { "tab_alarm", "tab_data", "tab_dht", "tab_sms", "tab_ring" })
                Assert.Equal(0, Convert.ToInt32(run("select count(*) from " + table)));
        }

        [Fact]
        public void Backup_copies_the_chosen_database_file_and_restore_copies_it_back()
        {
            string db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
            File.WriteAllText(db, "first");
            object f = Activator.CreateInstance(FormType);
            // The file dialog is answered with the temporary .mdb path, so its caption Open is the
            // only one recorded.
            Assert.Equal(new[] { "Open" }, Answering(() => Click(f, "btnSelectFile_Click"), db));
            // After the backup the original file is overwritten. Restoring must bring back the
            // first contents, which proves the backup copy is used and not the edited file.
            Assert.Equal(new[] { "成功" }, Answering(() => Click(f, "btnBak_Click")));
            File.WriteAllText(db, "second");
            Assert.Equal(new[] { "成功" }, Answering(() => Click(f, "btnRecover_Click")));
            Assert.Equal("first", File.ReadAllText(db));
            // Backups are expected in a DB folder under the startup path, which is removed here
            // together with its contents.
            Directory.Delete(App.GetProperty("StartupPath").GetValue(null) + "\\DB", true);
            File.Delete(db);
        }
    }
}
