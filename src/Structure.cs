/*
 * Reads a manifest file line by line, stripping quotes and commas and splitting lines that contain
 * a colon into a key and a value; a missing file is skipped without error.
 */
using System;
using System.IO;

namespace SvLib
{
    public static class Structure
    {

        /// <summary>
        /// 清单文件
        /// </summary>
        public class Manifest
        {
            public Manifest(string path)
            {
                if (!File.Exists(path))
                    return;

                var lines = File.ReadAllLines(path);

                foreach (var line in lines)
                {
                    var t = line.Replace("\"", "").Replace(",", "").Trim();
                    if (t.Length < 2 || !t.Contains(":"))
                    {
                        continue;
                    }

                    // Split breaks at every colon, so "a:b:c" gives key "a" and value "b".
                    var kv = t.Split(':');
                    var k = kv[0].Trim();
                    var v = kv[1].Trim();
                }
            }
        }
    }
}
