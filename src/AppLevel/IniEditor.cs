using System;
using System.Collections.Generic;
using System.IO;

namespace ScreenSharp.AppLevel {

    /// <summary>
    /// Reads and writes a plain INI file: "[section]" lines followed by "key=value" lines. The file
    /// is read once when the editor is made and written only by Save.
    /// </summary>
    public class IniEditor {

        readonly string _fileName;
        readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> _sections =
            new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        public IniEditor(string fileName) {
            _fileName = fileName;

            if (!File.Exists(fileName)) return;

            List<KeyValuePair<string, string>> keys = null;

            foreach (string raw in File.ReadAllLines(fileName)) {
                string line = raw.Trim();

                if (line.StartsWith("[") && line.EndsWith("]")) {
                    keys = GetSection(line.Substring(1, line.Length - 2), true);
                } else if (keys != null && line.Contains("=")) {
                    int pos = line.IndexOf('=');
                    keys.Add(new KeyValuePair<string, string>(line.Substring(0, pos), line.Substring(pos + 1)));
                }
            }
        }

        /// <summary>
        /// Returns null when the section or the key is missing.
        /// </summary>
        public string GetValueOfKey(string key, string section) {
            var keys = GetSection(section, false);

            if (keys == null) return null;

            foreach (var pair in keys) {
                if (pair.Key == key) return pair.Value;
            }

            return null;
        }

        /// <summary>
        /// Sets the value of an existing key. A missing section or key is added only when
        /// createSection or createKey allows it; otherwise nothing changes.
        /// </summary>
        public void ModifyValue(string section, string key, string value, bool createSection, bool createKey) {
            var keys = GetSection(section, createSection);

            if (keys == null) return;

            for (int i = 0; i < keys.Count; i++) {
                if (keys[i].Key == key) {
                    keys[i] = new KeyValuePair<string, string>(key, value);
                    return;
                }
            }

            if (createKey) keys.Add(new KeyValuePair<string, string>(key, value));
        }

        public void Save() {
            using (var writer = new StreamWriter(_fileName)) {
                foreach (var section in _sections) {
                    writer.WriteLine("[" + section.Key + "]");

                    foreach (var pair in section.Value) {
                        writer.WriteLine(pair.Key + "=" + pair.Value);
                    }

                    writer.WriteLine();
                }
            }
        }

        List<KeyValuePair<string, string>> GetSection(string section, bool create) {
            foreach (var pair in _sections) {
                if (pair.Key == section) return pair.Value;
            }

            if (!create) return null;

            var keys = new List<KeyValuePair<string, string>>();
            _sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(section, keys));
            return keys;
        }
    }
}
