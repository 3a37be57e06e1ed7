// Part of the engine stand-in: one JSON file in the data folder (PlayerPrefs, Screen), read again whenever the host points the data folder elsewhere.
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    internal sealed class DataFile<T> where T : class, new()
    {
        private static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        private readonly string name;
        private T data;
        private string path;

        public DataFile(string _name)
        {
            name = _name;
        }

        private string FilePath
        {
            get { return Path.Combine(Engine.DataPath, name); }
        }

        public T Data
        {
            get
            {
                if (data == null || path != FilePath)
                {
                    path = FilePath;
                    data = File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path), options) : new T();
                }
                return data;
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Engine.DataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data, options));
        }

        public void Reset()
        {
            data = null;
        }
    }
}
