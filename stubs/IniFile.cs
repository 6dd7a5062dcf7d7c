// Stand-in for the outside INI-file helper the project files use (namespace Ini): reads and
// writes plain "[section]" / "key=value" text, one file per IniFile.
using System.Collections.Generic;
using System.IO;

namespace Ini
{
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int at = -1, end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    if (at >= 0) { end = i; break; }
                    if (line == "[" + Section + "]") at = i;
                }
            }
            if (at < 0)
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            else
            {
                int found = -1;
                for (int i = at + 1; i < end; i++)
                    if (lines[i].Split('=')[0].Trim() == Key) found = i;
                if (found >= 0) lines[found] = Key + "=" + Value;
                else lines.Insert(end, Key + "=" + Value);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        public string IniReadValue(string Section, string Key)
        {
            bool inSection = false;
            if (!File.Exists(path)) return "";
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                    inSection = line == "[" + Section + "]";
                else if (inSection && line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim() == Key)
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return "";
        }
    }
}
