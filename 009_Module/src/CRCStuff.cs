/// <summary>
/// Modbus CRC-16 (多项式 0xA001，初值 0xFFFF，低字节在前)
/// </summary>
public static class CRCStuff
{
    /// <summary>
    /// 计算 buff 前 len 个字节的CRC，返回 {低字节, 高字节}
    /// </summary>
    public static byte[] calculateCRC(ref byte[] buff, int len)
    {
        ushort crc = 0xFFFF;
        for (int i = 0; i < len; i++)
        {
            crc ^= buff[i];
            for (int j = 0; j < 8; j++)
            {
                crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
        }
        return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
    }

    /// <summary>
    /// 校验 buff 前 len 个字节（含CRC）：整帧的CRC为0即正确
    /// </summary>
    public static bool checkCRC(ref byte[] buff, int len)
    {
        if (buff == null || len < 3 || len > buff.Length) return false;
        byte[] crc = calculateCRC(ref buff, len);
        return crc[0] == 0 && crc[1] == 0;
    }
}
