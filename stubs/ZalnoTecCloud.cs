// Stand-in for the maker's online update library (namespace ZalnoTecCloud): its update server
// cannot be reached here, so Check never finds an update and Update does nothing.
namespace ZalnoTecCloud
{
    public class ZalnoTecCloudUpdate
    {
        public class VersionNumber
        {
            public VersionNumber(int major, int minor, int build, int revision)
            {
            }
        }

        public ZalnoTecCloudUpdate(string product, VersionNumber version)
        {
        }

        // No update server: no update is ever found.
        public bool Check()
        {
            return false;
        }

        public void Update()
        {
        }
    }
}
