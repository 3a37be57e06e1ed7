// Stand-in for Unity's LayerMask (the engine cannot be had here): layer names from ProjectSettings/TagManager.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct LayerMask
    {
        static Dictionary<int, string> layers;

        public static int NameToLayer(string layerName)
        {
            foreach (KeyValuePair<int, string> pair in Layers())
            {
                if (pair.Value == layerName)
                    return pair.Key;
            }
            return -1;
        }

        static Dictionary<int, string> Layers()
        {
            if (layers != null)
                return layers;
            layers = new Dictionary<int, string>();
            string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.json");
            if (!File.Exists(path))
                return layers;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                JsonElement list;
                if (doc.RootElement.TryGetProperty("layers", out list))
                {
                    foreach (JsonProperty p in list.EnumerateObject())
                        layers[int.Parse(p.Name)] = p.Value.GetString();
                }
            }
            return layers;
        }
    }
}
