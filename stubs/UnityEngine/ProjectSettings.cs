// Part of the engine stand-in: the project's settings (src/ProjectSettings, copied beside the program) as Unity's
// player would have them built in: layer names, the scripts' execution order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    internal static class ProjectSettings
    {
        static Dictionary<string, int> executionOrder;

        // A settings file's top object; an empty one when the file is not there.
        internal static JsonElement Load(string _file)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", _file);
            using (JsonDocument doc = JsonDocument.Parse(File.Exists(path) ? File.ReadAllText(path) : "{}"))
                return doc.RootElement.Clone();
        }

        // Script Execution Order: a script goes after every one with its number or lower, so scripts with a lower number
        // run first in each pass; the rest at 0, in the order added.
        internal static void AddInExecutionOrder(List<MonoBehaviour> _all, MonoBehaviour _script)
        {
            int order = ExecutionOrder(_script);
            int index = _all.Count;
            while (index > 0 && ExecutionOrder(_all[index - 1]) > order)
                index--;
            _all.Insert(index, _script);
        }

        static int ExecutionOrder(MonoBehaviour _script)
        {
            if (executionOrder == null)
            {
                executionOrder = new Dictionary<string, int>();
                foreach (JsonProperty p in Load("ScriptExecutionOrder.json").EnumerateObject())
                    executionOrder[p.Name] = p.Value.GetInt32();
            }
            int order;
            return executionOrder.TryGetValue(_script.GetType().Name, out order) ? order : 0;
        }
    }
}
