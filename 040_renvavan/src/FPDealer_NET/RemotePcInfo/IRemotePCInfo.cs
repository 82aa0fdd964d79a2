/*
 * Contract for reading a hard disk ID when given a password.
 */
namespace FPDealer_NET.RemotePcInfo
{
    public interface IRemotePCInfo
    {
        string getHardDiskID(string passw);
    }

}
