// Stand-in for the maker's online update library (namespace ZalnoTecCloud): its update server
// cannot be reached here. The "server" is the folder named by the environment variable
// ZALNOTECCLOUD_STANDIN: it offers an update when its <product>.version holds a version
// (major.minor.build.revision) newer than the running one, and Update starts its <product>.setup.
// Variable unset or folder missing: no server, no update.
using System;
using System.Diagnostics;
using System.IO;

namespace ZalnoTecCloud
{
    public class ZalnoTecCloudUpdate
    {
        public class VersionNumber
        {
            public readonly Version Value;

            public VersionNumber(int major, int minor, int build, int revision)
            {
                Value = new Version(major, minor, build, revision);
            }
        }

        private readonly string product;
        private readonly VersionNumber version;

        public ZalnoTecCloudUpdate(string product, VersionNumber version)
        {
            this.product = product;
            this.version = version;
        }

        // The file <product><extension> of the server folder; null without a server.
        private string Offered(string extension)
        {
            string folder = Environment.GetEnvironmentVariable("ZALNOTECCLOUD_STANDIN");
            return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, product + extension);
        }

        public bool Check()
        {
            string file = Offered(".version");
            Version offered;
            return file != null && File.Exists(file) && Version.TryParse(File.ReadAllText(file).Trim(), out offered) && offered > version.Value;
        }

        // Starts the offered setup and returns; the caller exits.
        public void Update()
        {
            Process.Start(new ProcessStartInfo(Offered(".setup")) { UseShellExecute = false });
        }
    }
}
