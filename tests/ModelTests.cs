/*
 * Checks model and protocol rules through the program's own types. These are decoding a poll reply
 * in Transducer.Packet, the alarm state behind TempValue, the Modbus CRC helpers, the 5433
 * set-control frame built by frmList, and key lookup in Config. WithCrc builds frames with a valid
 * checksum, so they pass checkCRC the way device replies would.
 */
using System;
using System.Linq;
using Module;
using Xunit;

namespace ZenmeFen.Tests
{
    /// <summary>The rules the model and protocol types carry, through the program's own code.</summary>
    public class ModelTests
    {
        /// <summary>
        /// Appends the two CRC bytes computed over the whole body. calculateCRC takes the array by
        /// ref together with a length.
        /// </summary>
        static byte[] WithCrc(params byte[] body) { return body.Concat(CRCStuff.calculateCRC(ref body, body.Length)).ToArray(); }

        [Fact]
        public void Packet_decodes_a_poll_reply_with_signed_temperature_and_soft_adjust()
        {
            // humidity 65.4 (0x028E), temperature -12.3 (sign bit + 0x007B)
            byte[] reply = WithCrc(5, 0x03, 0x0C, 0x02, 0x8E, 0x80, 0x7B, 0, 0, 0, 0, 0, 0, 0, 0);
            Assert.True(CRCStuff.checkCRC(ref reply, reply.Length));
            Transducer t = new Transducer { SoftAdjust = true };
            t.Param.Temp_Adjust = 0.5f;
            t.Param.Humi_Adjust = -1f;
            // With SoftAdjust on, the offsets are added after decoding: -12.3 + 0.5 = -11.8 and
            // 65.4 − 1 = 64.4. Turning it off gives back the raw -12.3.
            t.Packet(reply);
            Assert.Equal(-11.8f, t.TempValue, 3);
            Assert.Equal(64.4f, t.HumiValue, 3);
            t.SoftAdjust = false;
            t.Packet(reply);
            Assert.Equal(-12.3f, t.TempValue, 3);
        }

        [Fact]
        public void Out_of_range_temperature_stays_pending_with_one_record_until_back_in_range()
        {
            Transducer t = new Transducer { Name = "Cold room", FullPath = "Store/A" };
            t.Param.Address = 5;
            // Only the maximum is set, so the minimum stays 0 and the bound reads 0─30.
            t.Param.TempBuzzerVal_Max = 30;
            t.Param.TempBuzzerCtl_Max = t.Param.TempBuzzerCtl_Min = true;
            t.TempValue = 20;
            Assert.Null(t.TAlarm);
            t.TempValue = 35;
            AlarmDHT a = t.TAlarm;
            Assert.NotNull(a);
            Assert.Equal(t.GetKey, a.Number);
            Assert.Equal("0:5 Cold room Store/A 0─30 35", a.Number + " " + a.Name + " " + a.FullPath + " " + a.Bound + " " + a.AlarmValue);
            Assert.True(t.Alarm && t.Temp_Sound_Out);
            // The same out-of-range value keeps the existing record, checked with Assert.Same, and
            // leaves AlarmCount at 1. A higher 36 creates a second record and raises AlarmCount to
            // 2.
            t.TempValue = 35;
            Assert.Same(a, t.TAlarm);
            Assert.Equal(1, t.AlarmCount);
            Assert.True(t.Alarm);
            t.TempValue = 36;
            Assert.NotSame(a, t.TAlarm);
            Assert.Equal(2, t.AlarmCount);
            t.TempValue = 25;
            Assert.Null(t.TAlarm);
            // With DisableTemp set, even 40 produces no record and clears both Alarm and
            // Temp_Sound_Out.
            t.DisableTemp = true;
            t.TempValue = 40;
            Assert.Null(t.TAlarm);
            Assert.False(t.Alarm || t.Temp_Sound_Out);
            t.DisableTemp = false;
            t.TempValue = 40;
            // After InitSetValue the test expects the next 40 to produce a record.
            t.InitSetValue();
            t.TempValue = 40;
            Assert.NotNull(t.TAlarm);
        }

        [Fact]
        public void Modbus_CRC_is_low_byte_first_and_checkCRC_accepts_zero_padding()
        {
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0, 0 };
            // Low byte first: C5 then CD are the bytes that follow the six-byte body.
            Assert.Equal(new byte[] { 0xC5, 0xCD }, CRCStuff.calculateCRC(ref frame, 6));
            frame[6] = 0xC5;
            frame[7] = 0xCD;
            Assert.True(CRCStuff.checkCRC(ref frame, 8));
            // Zero bytes after a valid frame are still accepted, as the 13-byte padded copy shows.
            // Changing a single body byte must make the check fail.
            byte[] padded = new byte[13];
            frame.CopyTo(padded, 0);
            Assert.True(CRCStuff.checkCRC(ref padded, padded.Length));
            frame[3] = 0x01;
            Assert.False(CRCStuff.checkCRC(ref frame, 8));
        }

        [Fact]
        public void SetCtr_frame_offsets_temperatures_by_2000_tenths_and_carries_a_CRC()
        {
            Transducer t = new Transducer();
            t.Param.WFGroupAddress = 2;
            t.Param.Address = 7;
            t.Param.TempAlarmMax = -20.5f;
            t.Param.TempAlarmMin = -30f;
            t.Param.Temp_Error_Max = 1.5f;
            t.Param.HumiAlarmMax = 85f;
            byte[] f = frmList.create_5433_setCtr(t);
            // Expected layout: 25 bytes in all, a seven-byte header that starts with the group
            // address, function 0x10 and the device address, then five big-endian words and the
            // CRC.
            Assert.Equal(25, f.Length);
            Assert.Equal(new byte[] { 2, 0x10, 7, 0x14, 0x00, 0x08, 0x10 }, f.Take(7));
            // max, its error band, min, then humidity max, each a 16-bit big-endian word
            Assert.Equal(new[] { 1795, 15, 1700, 0, 850 }, new[] { 7, 9, 11, 13, 15 }.Select(i => f[i] << 8 | f[i + 1]));
            Assert.True(CRCStuff.checkCRC(ref f, 25));
            // Worked words: -20.5 is -205 tenths, plus 2000 gives 1795. The 1.5 error band is 15,
            // and -30 gives 1700. Humidity 85 is 850 with no offset. The 35.5 below gives 2355.
            t.Param.TempAlarmMax = 35.5f;
            f = frmList.create_5433_setCtr(t);
            Assert.Equal(2355, f[7] << 8 | f[8]);
            Assert.True(CRCStuff.checkCRC(ref f, 25));
        }

        [Fact]
        public void Config_finds_and_replaces_sensors_by_type_and_address_key()
        {
            Config c = new Config();
            Transducer wired = new Transducer(), wireless = new Transducer { AddrType = 3 }, edited = new Transducer(), unknown = new Transducer();
            wired.Param.Address = wireless.Param.Address = edited.Param.Address = 5;
            wireless.Param.WFGroupAddress = 2;
            unknown.Param.Address = 6;
            c.Transducer.Add(wired);
            c.Transducer.Add(wireless);
            // Wired keys read AddrType:Address and type 3 keys read AddrType:Group-Address, so
            // 3:2-5 and 0:5 find different sensors at the same address.
            Assert.Same(wireless, c.GetTransducer("3:2-5"));
            Assert.Same(wired, c.GetTransducer("0:5"));
            // SetTransducer replaces the sensor whose key matches, keeping its position in the
            // list. When no key matches it returns false and adds nothing.
            Assert.True(c.SetTransducer(edited));
            Assert.Equal(new[] { edited, wireless }, c.Transducer);
            Assert.False(c.SetTransducer(unknown));
            Assert.Equal(2, c.Transducer.Count);
        }
    }
}
