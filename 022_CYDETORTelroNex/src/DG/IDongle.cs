/*
 * USB key contract: bulk and per-address reads and writes, seeded encrypt/decrypt, and the serial
 * number.
 */
namespace CYDETOR.TelroNex.DG
{
    public interface IDongle
    {
        byte[] ReadAll();
        int WriteAll(byte[] buffer);
        int Read(byte address);
        int Write(byte address, byte val);
        byte[] Encrypt(byte seed, byte[] buffer);
        byte[] Decrypt(byte seed, byte[] buffer);
        byte[] GetSN();
    }
}
