/*
 * Serves translated texts and stores per-user settings. Lang reads the language list from
 * Languages.xml on first use and picks the language stored under the "Language" setting, else the
 * first one listed. It loads each language's table file once into a cache, and a missing text
 * falls back to its key. UserSettings keeps key/value Item elements in an XML file, reading or
 * rewriting it on every call, and turns objects into XML text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Bravevia.IMotion.Lib
{
    /// <summary>
    /// Texts in the chosen language. Languages.xml (next to the exe) lists the languages, each
    /// with its own table file; a key with no entry shows the key itself.
    /// </summary>
    public static class Lang
    {
        /// <summary>
        /// GetText(key, status) looks up "Status." plus the member name, e.g. "Status.Fail", and
        /// uses that text as a format string with the key's text as {0}.
        /// </summary>
        public enum Status
        {
            Success,
            Fail,
            Question,
            Exclamation,
            Cancel
        }

        public class LanguageInfo
        {
            public LanguageInfo(string name, string description, string file)
            {
                Name = name;
                Description = description;
                File = file;
            }

            public string Name { get; }
            public string Description { get; }
            public string File { get; }
        }

        public class LanguageConfig
        {
            public LanguageConfig(LanguageInfo[] languages)
            {
                Languages = languages;
            }

            public LanguageInfo[] Languages { get; }
        }

        private static LanguageConfig config;
        private static string language;
        /// <summary>
        /// Loaded tables keyed case-insensitively by language name; a null name is stored under the
        /// empty string.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public static event Action<string> LanguageChanged;

        public static LanguageConfig Config => config ?? (config = new LanguageConfig(
            XDocument.Load(DataFile("Languages.xml")).Root.Elements("Language")
                .Select(e => new LanguageInfo((string)e.Attribute("Name"), (string)e.Attribute("Description"), (string)e.Attribute("File"))).ToArray()));

        /// <summary>
        /// The chosen language: the one stored in the user settings, else the first listed.
        /// </summary>
        public static string Language => language ?? (language = Find(UserSettings.Get("Language"))?.Name ?? Config.Languages[0].Name);

        /// <summary>
        /// The first call resolves and caches Language. If Languages.xml lists no language and no
        /// stored name matches, indexing the first entry throws.
        /// </summary>
        public static string GetText(string key) => GetLanguageText(Language, key);

        /// <summary>
        /// The text with a status word, e.g. "Transfer parameters failed".
        /// </summary>
        public static string GetText(string key, Status status) => string.Format(GetText("Status." + status), GetText(key));

        public static string GetFormatText(string key, params object[] args) => string.Format(GetText(key), args);

        public static string GetLanguageText(string language, string key)
        {
            // A null key returns null and a missing key returns the key itself, so untranslated
            // keys show as their own text.
            return key != null && Table(language).TryGetValue(key, out var text) ? text : key;
        }

        public static void SetLanguage(string name)
        {
            // The field is set before the event is raised, so handlers already read the new
            // Language. The name is not checked: an unlisted one gets an empty table and every
            // text falls back to its key.
            language = name;
            UserSettings.Set("Language", name);
            LanguageChanged?.Invoke(name);
        }

        private static LanguageInfo Find(string name) => Config.Languages.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));

        private static Dictionary<string, string> Table(string name)
        {
            // A table file that fails to load throws before the cache entry is stored, so the next
            // call tries again. A name not in Config caches an empty table.
            if (!tables.TryGetValue(name ?? "", out var table))
            {
                table = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                var info = Find(name);
                if (info != null)
                {
                    foreach (var e in XDocument.Load(DataFile(info.File)).Root.Elements("Text"))
                    {
                        // A later Text with the same Key overwrites an earlier one.
                        table[(string)e.Attribute("Key")] = e.Value;
                    }
                }
                tables[name ?? ""] = table;
            }
            return table;
        }

        /// <summary>
        /// Resolved against the program folder, not the working directory.
        /// </summary>
        private static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
    }

    /// <summary>
    /// Per-user settings (the language, each window's Extra) kept as key/value pairs in an XML
    /// file in the user's application-data folder.
    /// </summary>
    public static class UserSettings
    {
        public static string Folder { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IMotionPlus");

        /// <summary>The settings file.</summary>
        public static string FilePath { get; set; } = Path.Combine(Folder, "Settings.xml");

        public static string Get(string key)
        {
            // Returns the first matching Item's text, or null when the file or the key is missing.
            return File.Exists(FilePath) ? (string)Load().Root.Elements("Item").FirstOrDefault(e => (string)e.Attribute("Key") == key) : null;
        }

        /// <summary>Stores the value; null removes the key.</summary>
        public static void Set(string key, string value)
        {
            var doc = File.Exists(FilePath) ? Load() : new XDocument(new XElement("Settings"));
            // Removes every Item with the key, duplicates included; the new one is appended at the
            // end.
            doc.Root.Elements("Item").Where(e => (string)e.Attribute("Key") == key).Remove();
            if (value != null)
            {
                doc.Root.Add(new XElement("Item", new XAttribute("Key", key), value));
            }
            // The folder may not exist before the first save.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            doc.Save(FilePath);
        }

        /// <summary>The value as XML text (XmlSerializer of its runtime type).</summary>
        public static string Serialize(object value)
        {
            using (var writer = new StringWriter())
            {
                // Uses the runtime type, so the text should be read back with Deserialize of that
                // same type.
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        private static XDocument Load() => XDocument.Load(FilePath);
    }
}
