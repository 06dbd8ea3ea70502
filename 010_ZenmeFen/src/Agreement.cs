/// <summary>
/// Builds request frames for devices polled with Modbus function 0x03 (read holding registers) and
/// checks the CRC on received replies, in two variants that override the same protocol base
/// members. Each builder fills a fixed-size byte array with the slave address, the function code
/// and the register fields, passes the leading bytes to the base class's calculateCRC, and writes
/// the two returned bytes into the last two slots. If calculateCRC returns null or fewer than two
/// bytes, two zero bytes are written instead. The Modbus and VeldetroProtocol variants differ only
/// in Read5433Register's field layout, the Command frame and GetDevType's register count.
/// </summary>
public class Modbus : protocol  //完全遵守Modbus协议的设备
{
    /// <summary>
    /// The frame is group, 0x03, addr as one byte, only the low byte of start, then count as two
    /// big-endian bytes. Each (byte) cast keeps the low 8 bits only, so group 0x0105 goes out as
    /// 0x05 and start 0x0203 as 0x03.
    /// </summary>
    public override byte[] Read5433Register(ushort group, ushort addr, ushort start, ushort count)
    {
        byte[] cmd = new byte[8];
        cmd[0] = (byte)group;
        cmd[1] = 0x03;
        cmd[2] = (byte)addr;
        cmd[3] = (byte)start;
        cmd[4] = (byte)(count >> 8);
        cmd[5] = (byte)(count & 0xff);
        // The CRC covers bytes 0–5, so it has to be computed after those are filled and before
        // slots 6–7 are written.
        byte[] crc = calculateCRC(ref cmd, 6);
        // With this fallback the frame still gets two trailing bytes, which are zero, and the
        // index writes below cannot fail on a short or null result.
        if (crc == null || crc.Length < 2)
        {
            crc = new byte[2];
        }
        cmd[6] = crc[0];
        cmd[7] = crc[1];

        return cmd;
    }

    /// <summary>
    /// This has the same shape as GetScanGroup, but it is addressed by group and addr: group, 0x03,
    /// addr, then 00 00 02, which is a fixed read of 2 registers with a zero start byte.
    /// </summary>
    public override byte[] Read5433Command(ushort group, ushort addr)
    {
        byte[] cmd = new byte[8];
        cmd[0] = (byte)group;
        cmd[1] = 0x03;
        cmd[2] = (byte)addr;
        cmd[3] = 0x00;
        cmd[4] = 0x00;
        cmd[5] = 0x02;
        byte[] crc = calculateCRC(ref cmd, 6);
        if (crc == null || crc.Length < 2)
        {
            crc = new byte[2];
        }
        cmd[6] = crc[0];
        cmd[7] = crc[1];

        return cmd;
    }
    /// <summary>
    /// This is a plain read request: slave address, 0x03, then start and count as big-endian 16-bit
    /// fields. For example, add 1, start 0x0010 and count 2 give 01 03 00 10 00 02, followed by the
    /// CRC.
    /// </summary>
    public override byte[] ReadRegister(ushort add, ushort start, ushort count)
    {
        byte[] PacketData = new byte[8];
        // byte.Parse on the decimal text throws OverflowException when add is above 255, whereas
        // the (byte) casts in the Read5433 builders silently keep the low byte.
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = (byte)(start >> 8);
        PacketData[3] = (byte)(start & 0xff);
        PacketData[4] = (byte)(count >> 8);
        PacketData[5] =(byte)(count & 0xff);
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }
    /// <summary>
    /// Reads 2 registers starting at register 0 of slave add. In this class the result is
    /// byte-for-byte identical to Command's.
    /// </summary>
    public override byte[] GetScanGroup(ushort add)
    {
        byte[] PacketData = new byte[8];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = 0x00;
        PacketData[3] = 0x00;
        PacketData[4] = 0x00;
        PacketData[5] = 0x02;
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }
    public override byte[] Command(ushort add)
    {
        byte[] PacketData = new byte[8];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = 0x00;
        PacketData[3] = 0x00;
        PacketData[4] = 0x00;
        PacketData[5] = 0x02;
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }
    /// <summary>
    /// Reads 4 registers starting at 0x0008; VeldetroProtocol asks for only 1 register at the same
    /// start.
    /// </summary>
    public override byte[] GetDevType(ushort add)
    {
        byte[] PacketData = new byte[8];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = 0x00;
        PacketData[3] = 0x08;
        PacketData[4] = 0x00;
        PacketData[5] = 0x04;
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }

    /// <summary>
    /// Reads 0x13 (19) registers starting at 0x000C, and is identical in both variants.
    /// </summary>
    public override byte[] GetDevParam(ushort add)
    {
        byte[] PacketData = new byte[8];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = 0x00;
        PacketData[3] = 0x0C;
        PacketData[4] = 0x00;
        PacketData[5] = 0x13;
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }

    /// <summary>
    /// length counts every received byte, including the trailing two CRC bytes, so only the first
    /// length - 2 bytes are handed to checkCRC as the payload.
    /// </summary>
    public override bool CheckCommand(byte[] data, int length)
    {
        return checkCRC(ref data, length - 2);
    }
} 
//oem协议
public class VeldetroProtocol : protocol
{
    /// <summary>
    /// This differs from Modbus.Read5433Register: start goes out as two big-endian bytes in slots
    /// 3–4, and only the low byte of count is sent, in slot 5. For example, start 0x0102 and count
    /// 5 give bytes 3..5 = 01 02 05.
    /// </summary>
    public override byte[] Read5433Register(ushort group, ushort addr, ushort start, ushort count)
    {
        byte[] cmd = new byte[8];
        cmd[0] = (byte)group;
        cmd[1] = 0x03;
        cmd[2] = (byte)addr;
        cmd[3] = (byte)(start >> 8);
        cmd[4] = (byte)(start & 0xff);
        cmd[5] = (byte)count;
        byte[] crc = calculateCRC(ref cmd, 6);
        if (crc == null || crc.Length < 2)
        {
            crc = new byte[2];
        }
        cmd[6] = crc[0];
        cmd[7] = crc[1];

        return cmd;
    }

    public override byte[] Read5433Command(ushort group, ushort addr)
    {
        byte[] cmd = new byte[8];
        cmd[0] = (byte)group;
        cmd[1] = 0x03;
        cmd[2] = (byte)addr;
        cmd[3] = 0x00;
        cmd[4] = 0x00;
        cmd[5] = 0x02;
        byte[] crc = calculateCRC(ref cmd, 6);
        if (crc == null || crc.Length < 2)
        {
            crc = new byte[2];
        }
        cmd[6] = crc[0];
        cmd[7] = crc[1];

        return cmd;
    }
    public override byte[] ReadRegister(ushort add, ushort start, ushort count)
    {
        byte[] PacketData = new byte[8];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = (byte)(start >> 8);
        PacketData[3] = (byte)(start & 0xff);
        PacketData[4] = (byte)(count >> 8);
        PacketData[5] = (byte)(count & 0xff);
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }

    public override byte[] GetScanGroup(ushort add)
    {
        byte[] PacketData = new byte[8];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = 0x00;
        PacketData[3] = 0x00;
        PacketData[4] = 0x00;
        PacketData[5] = 0x02;
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }
    /// <summary>
    /// This is a shorter 6-byte frame: address, 0x03 and the two fixed bytes 0xA5 0xD2, with no
    /// register fields. The CRC lands in slots 4–5, unlike the 8-byte frame Modbus.Command returns.
    /// </summary>
    public override byte[] Command(ushort add)
    {
        byte[] PacketData = new byte[6];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = 0xA5;
        PacketData[3] = 0xD2;
        // The count is 4, not 6, because only four bytes precede the CRC in this frame.
        byte[] crc_PacketData = calculateCRC(ref PacketData, 4);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[4] = crc_PacketData[0];
        PacketData[5] = crc_PacketData[1];
        return PacketData;
    }

    /// <summary>
    /// Reads a single register at 0x0008, where the Modbus variant reads 4.
    /// </summary>
    public override byte[] GetDevType(ushort add)
    {
        byte[] PacketData = new byte[8];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = 0x00;
        PacketData[3] = 0x08;
        PacketData[4] = 0x00;
        PacketData[5] = 0x01;
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }

    public override byte[] GetDevParam(ushort add)
    {
        byte[] PacketData = new byte[8];
        PacketData[0] = byte.Parse(add.ToString());
        PacketData[1] = 3;
        PacketData[2] = 0x00;
        PacketData[3] = 0x0C;
        PacketData[4] = 0x00;
        PacketData[5] = 0x13;
        byte[] crc_PacketData = calculateCRC(ref PacketData, 6);
        if (crc_PacketData == null || crc_PacketData.Length < 2)
        {
            crc_PacketData = new byte[2];
        }
        PacketData[6] = crc_PacketData[0];
        PacketData[7] = crc_PacketData[1];
        return PacketData;
    }

    public override bool CheckCommand(byte[] data, int length)
    {
        return checkCRC(ref data, length - 2);
    }
} 
