/// <summary>
/// 设备通信协议：组帧的基类（Modbus 与 VeldetroProtocol）
/// </summary>
public abstract class protocol
{
    /// <summary>
    /// Each abstract member builds a complete request frame as bytes for one device address. The
    /// 5433 variants also take a group number ahead of the address.
    /// </summary>
    public abstract byte[] Read5433Register(ushort group, ushort addr, ushort start, ushort count);
    public abstract byte[] Read5433Command(ushort group, ushort addr);
    public abstract byte[] ReadRegister(ushort add, ushort start, ushort count);
    public abstract byte[] GetScanGroup(ushort add);
    public abstract byte[] Command(ushort add);
    public abstract byte[] GetDevType(ushort add);
    public abstract byte[] GetDevParam(ushort add);
    public abstract bool CheckCommand(byte[] data, int length);

    /// <summary>
    /// Both CRC helpers pass the buffer and length on unchanged to CRCStuff's static methods, so
    /// every derived protocol computes and checks frames with one routine.
    /// </summary>
    public byte[] calculateCRC(ref byte[] buff, int len)
    {
        return CRCStuff.calculateCRC(ref buff, len);
    }

    public bool checkCRC(ref byte[] buff, int len)
    {
        return CRCStuff.checkCRC(ref buff, len);
    }
}
