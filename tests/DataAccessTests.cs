/*
 * Runs the BLL and SQLDAL data classes against the SQL Server endpoint from the class fixture,
 * passing false as the second constructor argument throughout. Each test builds its objects from
 * the same connection string and writes through the data classes. It reads back either through
 * those classes or through Row, which runs raw SQL on its own connection. All tests in the class
 * share one database, so each one uses its own device IDs, addresses, numbers and names to keep
 * rows apart.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Module;
using Xunit;

namespace ZenmeFen.Tests
{
    /// <summary>The data-layer jobs through BLL against the SQL Server stand-in (dbType false).</summary>
    public class DataAccessTests : IClassFixture<SqlStandIn>
    {
        readonly string conn;

        public DataAccessTests(SqlStandIn sql)
        {
            // The port comes from the fixture, so every test here talks to the same server and
            // catalog.
            conn = "Data Source=127.0.0.1," + sql.Port + ";Initial Catalog=ZenmeFen;User ID=sa;Password=secret";
        }

        /// <summary>The first row's columns, joined by spaces.</summary>
        string Row(string sql)
        {
            // Opens a separate connection for each call, so reads do not depend on the data
            // classes' own connections; it returns null when the query yields no row.
            using (SqlConnection c = new SqlConnection(conn))
            using (SqlCommand cmd = new SqlCommand(sql, c))
            {
                c.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                    return r.Read() ? string.Join(" ", Enumerable.Range(0, r.FieldCount).Select(r.GetValue)) : null;
            }
        }

        [Fact]
        public void History_items_are_stored_found_by_the_curve_query_and_listed_in_time_order()
        {
            // Program.SysParam is static and other tests replace it, so a new Config gives this
            // test a known state.
            Program.SysParam = new Config();
            BLL.DataItem data = new BLL.DataItem(conn, false);
            DateTime at = new DateTime(2026, 3, 4, 5, 6, 0);
            Func<DateTime, DataItemInfo> item = t => new DataItemInfo { DevID = "0:21", DevType = 0, DevAddress = "21", DevModel = "5485",
                DevName = "Cold room", DevLocation = "Store", Temp = 21.5f, Humi = 55f, TempRange = "5─30", HumiRange = "20─80", ReadTime = t };
            // more than 16 rows: Mono's ListView sort leaves shorter lists in order
            for (int i = 19; i >= 0; i--) data.Add(item(at.AddMinutes(-i)));
            // This item lies two days back, outside the one-hour window, so the query must leave
            // it out.
            data.Add(item(at.AddDays(-2)));
            string where;
            using (frmDataLine line = new frmDataLine())
                where = line.GetSqlString("0:21", 150F, -50F, 110F, 0F, at.AddHours(-1), at.AddHours(1));
            IList<DataItemInfo> found = data.GetDataItems(where);
            // 20 of the 21 rows match; found[19] is the item stamped exactly at `at`, so the
            // results come back oldest first.
            Assert.Equal(20, found.Count);
            DataItemInfo back = found[19];
            Assert.Equal("Cold room Store 21.5 55 5─30", back.DevName + " " + back.DevLocation + " " + back.Temp + " " + back.Humi + " " + back.TempRange);
            Assert.Equal(at, back.ReadTime);
            using (frmData form = new frmData())
            {
                form.Show();
                // InitPage is private and fills listView1; SubItems[8] holds the read time, so
                // matching it against found checks that the list keeps time order.
                typeof(frmData).GetMethod("InitPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { found });
                ListView list = (ListView)typeof(frmData).GetField("listView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(found.Select(d => d.ReadTime.ToString()), list.Items.Cast<ListViewItem>().Select(r => r.SubItems[8].Text));
            }
        }

        [Fact]
        public void Alarm_of_a_sensor_is_stored_and_read_back_and_bad_lookups_fail_safely()
        {
            Transducer t = new Transducer { Name = "Freezer", FullPath = "Store/B" };
            t.Param.Address = 22;
            t.Param.TempBuzzerVal_Max = 30;
            t.Param.TempBuzzerCtl_Max = true;
            t.TempValue = 36;
            BLL.Alarm alarm = new BLL.Alarm(conn, false);
            // TAlarm is built from the current reading: 36 is above the max of 30 with control on,
            // which gives type "温度", and the record is found by number 0:22 for address 22.
            Assert.True(alarm.AddAlarm(t.TAlarm));
            AlarmDHT back = Assert.Single(alarm.GetModule("[_number]='0:22'"));
            Assert.Equal("Freezer Store/B 22 温度 36", back.Name + " " + back.FullPath + " " + back.Param.Address + " " + back.Type + " " + back.AlarmValue);
            Assert.False(string.IsNullOrEmpty(back.ID));
            Assert.Single(alarm.GetAlarm("0:22"));
            // An empty number gives null rather than an empty list, a null alarm gives false, and
            // a malformed where clause surfaces as exactly Exception.
            Assert.Null(alarm.GetAlarm(""));
            Assert.False(alarm.AddAlarm(null));
            Assert.Throws<Exception>(() => alarm.GetModule("[_number]= and"));
        }

        [Fact]
        public void Current_data_is_inserted_then_updated_in_place_then_deleted()
        {
            BLL.CurData cur = new BLL.CurData(conn, false);
            cur.UpdateDev(new CurDataInfo { ID = "0:23", Name = "Hall", Address = 23, Location = "", Memo = "", Temp = 20f, Static = "正常" });
            // The same ID a second time updates the row in place; the count of 1 proves no second
            // row was added, and the empty name is stored as "未命名".
            cur.UpdateDev(new CurDataInfo { ID = "0:23", Name = "", Address = 23, Location = "", Memo = "", Temp = 25f, Static = "报警" });
            Assert.Equal("1 25 报警 未命名", Row("select count(*), max(C_Temp), max(C_Static), max(C_Name) from tab_CurData where C_ID='0:23'"));
            Assert.True(cur.Delete("0:23"));
            // The second delete finds nothing and returns false.
            Assert.False(cur.Delete("0:23"));
        }

        [Fact]
        public void Phone_numbers_and_mail_addresses_are_kept_apart_by_type()
        {
            BLL.PhoneCode codes = new BLL.PhoneCode(conn, false);
            // Joins Number/Memo for one type, so an empty string means no entries of that type are
            // left.
            Func<string, string> list = type => string.Join(",", codes.GetItem(type).Select(c => c.Number + "/" + c.Memo));
            Assert.True(codes.AddItem(new PhoneCodeInfo { Number = "13800000024", Memo = "duty", Type = "Tel" }));
            Assert.True(codes.AddItem(new PhoneCodeInfo { Number = "ops@example.org", Memo = "ops", Type = "Email" }));
            Assert.Equal("13800000024/duty", list("Tel"));
            Assert.Equal("ops@example.org/ops", list("Email"));
            codes.Delete(codes.GetItem("Tel")[0].ID.ToString());
            Assert.Equal("", list("Tel"));
        }

        [Fact]
        public void Sms_and_ring_records_are_stored_found_and_deleted()
        {
            BLL.SMS sms = new BLL.SMS(conn, false);
            DateTime at = new DateTime(2026, 3, 4, 5, 6, 7);
            Assert.True(sms.AddItem(new SmsInfo { DHT = "0:25", Name = "Hall", Contex = "Hall 36℃", AskDate = at, SendDate = at,
                Flag = "发送成功", SendPhone = "13800000025" }));
            SmsInfo s = Assert.Single(sms.GetMoudles("sendphone='13800000025'"));
            // AskDate reads back as the same value it was stored with, down to the second.
            Assert.Equal("Hall 36℃ 发送成功 " + at, s.Contex + " " + s.Flag + " " + s.AskDate);
            sms.Delete(s.ID);
            Assert.Empty(sms.GetMoudles("sendphone='13800000025'"));

            BLL.Ring ring = new BLL.Ring(conn, false);
            Assert.True(ring.AddItem(new RingInfo { RingTime = "2026-03-04 05:06:07", AskContex = "已接通", Number = "13800000026" }));
            Assert.Equal("已接通", Assert.Single(ring.GetMoudles("ringnumber='13800000026'")).AskContex);
            // AddItem returns only a bool, so the new row's id is read with raw SQL.
            string id = Row("select id from tab_ring where ringnumber='13800000026'");
            Assert.Equal("13800000026", ring.GetModule(id).Number);
            ring.Delete(id);
            // After the delete, GetModule returns null for that id.
            Assert.Null(ring.GetModule(id));
        }

        [Fact]
        public void Probes_and_lines_are_added_and_looked_up_again_on_the_shared_connection()
        {
            SQLDAL.DHT dht = new SQLDAL.DHT(conn);
            Assert.True(dht.AddDHL(new DHT { Address = 41, Memo = "probe", FullPath = @"Store\A", tAlarmMax = 30, hAlarmMax = 80 }));
            string id = Row("select id from tab_dht where address=41");
            Assert.Equal(@"Store\A", dht.GetModule(id).FullPath);
            Assert.Equal(41, dht.GetModule(id).Address);
            SQLDAL.Line line = new SQLDAL.Line(conn);
            Assert.True(line.AddLine(new LineInfo { ParentID = 0, Name = "Store" }));
            string lid = Row("select id from tab_line where lname='Store'");
            Assert.Equal("Store", line.GetModule(lid).Name);
            // The lookup is repeated to check that a second read on the same object works once the
            // first has finished.
            Assert.Equal("Store", line.GetModule(lid).Name);
        }

        [Fact]
        public void ConnectDB_follows_a_changed_connection_string()
        {
            // A wrong password throws, and a later good string succeeds, after which Connect runs
            // a query; this checks that Connect follows the latest successful string.
            Assert.True(DBHelper.SQLHelper.ConnectDB(conn));
            Assert.Throws<Exception>(() => DBHelper.SQLHelper.ConnectDB(conn.Replace("Password=secret", "Password=wrong")));
            Assert.True(DBHelper.SQLHelper.ConnectDB(conn));
            Assert.Equal(0, Convert.ToInt32(DBHelper.SQLHelper.ExecuteScalar(DBHelper.SQLHelper.Connect, "select count(*) from tab_dht where address=0")));
        }

        [Fact]
        public void Connection_string_helpers_give_their_connection_back_on_success_and_on_error()
        {
            // a pool of one connection: each call must give it back before the next one can open
            string pooled = conn + ";Max Pool Size=1;Connect Timeout=2";
            // With Max Pool Size 1 and a 2-second timeout, a helper that kept its connection would
            // make the next open time out.
            Assert.Equal(1, DBHelper.SQLHelper.ExecuteNonQuery(pooled, "insert into tab_line (parentid, lname) values (0, 'pool')"));
            // A failing statement makes ExecuteTransaction return false instead of throwing, and
            // it still has to release the connection.
            Assert.False(DBHelper.SQLHelper.ExecuteTransaction(pooled, new[] { "update no_such_table set x=1" }));
            // The reader is disposed before the next call, which needs the only pooled connection.
            using (SqlDataReader r = DBHelper.SQLHelper.ExecuteReader(pooled, "select lname from tab_line where lname='pool'"))
                Assert.True(r.Read());
            Assert.Equal("pool", DBHelper.SQLHelper.ExecuteScalar(pooled, "select lname from tab_line where lname='pool'"));
        }
    }
}
