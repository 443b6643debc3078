/*
 * Byte sizes that UsbDevice casts to int to size its config and status buffers.
 */
namespace Sydalix2Conf
{
    public enum Const
    {
        /// <summary>
        /// 0x800 bytes is 2048, which is the 64 config packets of 32 bytes each.
        /// </summary>
        DATA_CONFIG_SIZE = 0x800,
        DATA_STATUS_SIZE = 0x40,
        DATA_FIRMWARE_SIZE = 0xFA00,
        PER_COUNT = 10
    }
}
