// Stand-in for the usage logger that AppLogLib loads from the path in HKLM
// Software\Rendatix\LorlaRix, value GalleRel: each WriteLog call appends one line of its fields
// ("name=value", tab-separated) to BfLog.log beside this assembly.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Bil.BfLog.Lib.Net
{
    public class BfLogger
    {
        public void WriteLog(Dictionary<string, string> log)
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(BfLogger).Assembly.Location), "BfLog.log");
            File.AppendAllText(path, string.Join("\t", log.Select(item => item.Key + "=" + item.Value)) + "\n");
        }
    }
}
