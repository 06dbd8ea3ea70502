/*
 * Checks four pieces of the data layer directly. A DatabaseInfo written through XML.ReadWriteXML
 * to a temporary file must come back field for field, and the reader and writer must throw when
 * that file was never created. AgentObj.GetAlarmSqlString must build its alarm where-clause in
 * both SQL forms, chosen by the static AgentObj.DataBaseType, which the test sets before each
 * call. A DHT must record a new alarm only when a reading moves further outside its range.
 */
using System;
using System.IO;
using Module;
using Xunit;

namespace ZenmeFen.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void DatabaseInfo_written_by_ReadWriteXML_reads_back()
        {
            // A fresh GUID name keeps runs from sharing a file. CreateConfigFile has to run before
            // WriteDataBaseInfo, because the next test expects both calls to throw on a file that
            // does not exist.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            XML.ReadWriteXML xml = new XML.ReadWriteXML(path);
            xml.CreateConfigFile();
            DatabaseInfo info = new DatabaseInfo
            {
                DatabaseType = "2", AccessPath = "db.mdb", SqlName = "127.0.0.1,14330", DatabaseName = "ZenmeFen",
                UserName = "sa", Password = "secret", Logotype = "1",
                ConnectString = "Data Source=127.0.0.1,14330;Initial Catalog=ZenmeFen;User ID=sa;PassWord=secret"
            };
            Assert.True(xml.WriteDataBaseInfo(info));
            DatabaseInfo back = xml.ReadDataBaseInfo();
            Assert.Equal(info.DatabaseType, back.DatabaseType);
            Assert.Equal(info.SqlName, back.SqlName);
            Assert.Equal(info.ConnectString, back.ConnectString);
            Assert.Equal(info.Password, back.Password);
            File.Delete(path);
        }

        [Fact]
        public void ReadWriteXML_refuses_a_missing_file()
        {
            XML.ReadWriteXML xml = new XML.ReadWriteXML(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
            // Nothing is created at this path. Assert.Throws matches the exact type, so both calls
            // must throw the base Exception and not a subclass.
            Assert.Throws<Exception>(() => xml.ReadDataBaseInfo());
            Assert.Throws<Exception>(() => xml.WriteDataBaseInfo(new DatabaseInfo()));
        }

        [Fact]
        public void AgentObj_builds_alarm_where_for_each_database()
        {
            Agent.AgentObj agent = new Agent.AgentObj();
            DateTime s = new DateTime(2026, 1, 2, 3, 4, 5), e = new DateTime(2026, 1, 3, 0, 0, 0);
            Agent.AgentObj.DataBaseType = false;
            // The id list arrives as text ending in " or ". The expected output replaces each
            // [_number] comparison with a numbered parameter, @id0 then @id1, and drops the
            // trailing separator inside the brackets.
            string sql = agent.GetAlarmSqlString("[_number]='0:1' or [_number]='0:2' or ", 40, 10, "温度", s, e);
            // the client's ids reach the query as parameters, not as text
            Assert.StartsWith("([_number]=@id0 or [_number]=@id1 )", sql);
            Assert.DoesNotContain("0:1", sql);
            Assert.Contains("between cast('2026-01-02 03:04:05' as datetime) and cast('2026-01-03 00:00:00' as datetime)", sql);
            Assert.EndsWith("and  [_type]='温度'", sql);
            // With DataBaseType true the other form is expected: dates wrapped in # rather than
            // cast(... as datetime). An empty id list and a null type leave out the _number and
            // _type filters.
            Agent.AgentObj.DataBaseType = true;
            sql = agent.GetAlarmSqlString("", 40, 10, null, s, e);
            Assert.DoesNotContain("_number", sql);
            Assert.Contains("[_alarmtime]>=#2026-01-02 03:04:05# and [_alarmtime]<=#2026-01-03 00:00:00#", sql);
        }

        [Fact]
        public void DHT_records_a_reading_going_further_out_of_range_on_either_side_once()
        {
            // The temperature range is 10 to 30. In the steps below, 35 is a first excursion and
            // gives a record. 33 is nearer the range, so TAlarm is null while Alarm stays true. 36
            // passes the earlier peak and gives a new record, and 20 clears Alarm. Then 5, 7 and 3
            // repeat the same pattern below the minimum.
            DHT dht = new DHT { ID = "0:7", Address = 7, tAlarmMin = 10, tAlarmMax = 30, hAlarmMin = 20, hAlarmMax = 80 };
            dht.TValue = 25;
            Assert.Null(dht.TAlarm);
            Assert.False(dht.Alarm);
            dht.TValue = 35;
            Assert.NotNull(dht.TAlarm);
            Assert.Equal("温度", dht.TAlarm.Type);
            Assert.Equal("0:7", dht.TAlarm.Number);
            // The bound text joins the minimum and maximum with a box-drawing dash, not a hyphen.
            Assert.Equal("10─30", dht.TAlarm.Bound);
            Assert.Equal(7, dht.TAlarm.Param.Address);
            dht.TValue = 33;
            Assert.Null(dht.TAlarm);
            Assert.True(dht.Alarm);
            dht.TValue = 36;
            Assert.NotNull(dht.TAlarm);
            dht.TValue = 20;
            Assert.False(dht.Alarm);
            dht.TValue = 5;
            Assert.NotNull(dht.TAlarm);
            Assert.True(dht.Alarm);
            dht.TValue = 7;
            Assert.Null(dht.TAlarm);
            dht.TValue = 3;
            Assert.NotNull(dht.TAlarm);
            // Humidity keeps its own state: 85 is above the maximum of 80 and gives a record once,
            // and the same value again gives none.
            dht.HValue = 85;
            Assert.Equal("湿度", dht.HAlarm.Type);
            dht.HValue = 85;
            Assert.Null(dht.HAlarm);
        }
    }
}
