// Stand-in for the maker's path check library (ZalnoTec.PathExists): tells whether a folder
// exists without hanging on a network share that does not answer.
using System.IO;
using System.Threading.Tasks;

namespace ZalnoTec
{
    public static class PathExists
    {
        /// <summary>
        /// True when the folder exists and the answer comes within timeout milliseconds; false
        /// otherwise. The callers' last number is not used by this stand-in.
        /// </summary>
        public static bool Check(string path, int timeout, int notUsed)
        {
            Task<bool> exists = Task.Run(() => Directory.Exists(path));
            return exists.Wait(timeout) && exists.Result;
        }
    }
}
