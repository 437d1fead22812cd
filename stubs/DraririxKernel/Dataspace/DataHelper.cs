// Stand-in for the maker's kernel library: only the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DraririxKernel.Dataspace
{
    public static class DataHelper
    {
        /// <summary>
        /// Reads a CSV file whose first line names the columns: one dictionary per later line, keyed by
        /// column name (case-insensitive). Fields may be quoted with double quotes ("" inside for a quote).
        /// The separator defaults to a comma.
        /// </summary>
        public static List<Dictionary<string, object>> ReadCsv(string path, string separator)
        {
            var sep = string.IsNullOrEmpty(separator) ? ',' : separator[0];
            var result = new List<Dictionary<string, object>>();
            string[] header = null;
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Trim().Length == 0) continue;
                var fields = SplitLine(line, sep);
                if (header == null)
                {
                    header = fields.ToArray();
                    continue;
                }
                var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < header.Length; i++)
                    row[header[i].Trim()] = i < fields.Count ? fields[i] : string.Empty;
                result.Add(row);
            }
            return result;
        }

        private static List<string> SplitLine(string line, char separator)
        {
            var fields = new List<string>();
            var current = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { current.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else current.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == separator) { fields.Add(current.ToString()); current.Clear(); }
                else current.Append(c);
            }
            fields.Add(current.ToString());
            return fields;
        }
    }
}
