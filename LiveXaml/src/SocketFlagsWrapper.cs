/*
 * Socket flag bits with the same numeric values as System.Net.Sockets.SocketFlags, meant to be
 * combined with bitwise OR.
 */
namespace __livexaml
{
    internal enum SocketFlagsWrapper
    {
        None=0,
        OutOfBand=0x01,
        Peek=0x02,
        DontRoute=0x04,
        MaxIOVectorLength=0x10,
        Truncated=0x100,
        ControlDataTruncated=0x200,
        Broadcast=0x400,
        Multicast=0x800,
        Partial=0x8000
    }
}
