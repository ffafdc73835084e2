// Stand-in for the hardware licence key library (namespace SECURITY) that Main uses to check its
// key. No key can be had here, and the licence check stays in force: the key is never found.
namespace SECURITY
{
    public abstract class Security
    {
        public abstract bool Check();
        public abstract byte[] Read(int length);
    }

    public class SecureMetric : Security
    {
        public SecureMetric(string id, byte[,] key)
        {
        }

        // Always refuses: no key is present.
        public override bool Check()
        {
            return false;
        }

        // Nothing can be read from a key that is not present.
        public override byte[] Read(int length)
        {
            return null;
        }
    }
}
