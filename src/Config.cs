using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.Xna.Framework.Input;

namespace SvLib
{
    /// <summary>
    /// 設定檔: every Field by its name, kept in a JSON file.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Every Field in the order it was made, which for Data is the order it declares them.
        /// </summary>
        public static readonly List<Field> Fields = new List<Field>();
        public static bool IsLoaded { get; private set; }
        private static string filePath;

        /// <summary>
        /// Null means config.json beside SmartMod.dll. Values missing from the file take their
        /// defaults, and the file is written back with every field.
        /// </summary>
        public static void Load(string path)
        {
            filePath = path ?? Path.Combine(Content.Folder, "config.json");
            // Makes Data's fields first, so that none is left out whenever Data is first read.
            RuntimeHelpers.RunClassConstructor(typeof(Data).TypeHandle);
            var values = File.Exists(filePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath)) : new Dictionary<string, string>();
            foreach (var field in Fields)
            {
                field.value = values.TryGetValue(field.Name, out var value) ? value : field.DefaultValue;
            }
            IsLoaded = true;
            Store();
        }

        private static void Store()
        {
            var values = Fields.ToDictionary(field => field.Name, field => field.value);
            File.WriteAllText(filePath, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        public class Field
        {
            public int Id { get; }
            public string Name { get; }
            public string DisplayName { get; }
            public string DefaultValue { get; }
            internal string value;

            public Field(int id, string name, string displayName, string defaultValue)
            {
                Id = id;
                Name = name;
                DisplayName = displayName;
                DefaultValue = value = defaultValue;
                Fields.Add(this);
            }

            /// <summary>
            /// Takes a bool or the '+'-joined key names; once loaded, a new value is stored at once.
            /// </summary>
            public object Value
            {
                get { return value; }
                set
                {
                    this.value = value is bool ? value.ToString().ToLower() : value.ToString();
                    if (IsLoaded) Store();
                }
            }

            public bool ToBool => bool.Parse(value);

            public List<Keys> ToKeys => value.Split('+').Select(key => (Keys)System.Enum.Parse(typeof(Keys), key)).ToList();
        }
    }
}
