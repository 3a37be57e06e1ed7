// Stand-in for Unity's LayerMask (the engine cannot be had here): layer names from ProjectSettings/TagManager.json.
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public struct LayerMask
    {
        // Layer number by name.
        static Dictionary<string, int> layers;

        public static int NameToLayer(string layerName)
        {
            int layer;
            return Layers().TryGetValue(layerName, out layer) ? layer : -1;
        }

        static Dictionary<string, int> Layers()
        {
            if (layers != null)
                return layers;
            layers = new Dictionary<string, int>();
            JsonElement list;
            if (ProjectSettings.Load("TagManager.json").TryGetProperty("layers", out list))
            {
                foreach (JsonProperty p in list.EnumerateObject())
                    layers[p.Value.GetString()] = int.Parse(p.Name);
            }
            return layers;
        }
    }
}
