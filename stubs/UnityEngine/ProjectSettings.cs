// Part of the engine stand-in: the project's settings (src/ProjectSettings, copied beside the program) as Unity's
// player would have them built in: layer names, the scripts' execution order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
            return JsonDocument.Parse(File.Exists(path) ? File.ReadAllText(path) : "{}").RootElement;
        }

        // Script Execution Order: scripts with a lower number run first in each pass; the rest at 0, in the order added.
        internal static MonoBehaviour[] InExecutionOrder(MonoBehaviour[] _list)
        {
            if (executionOrder == null)
            {
                executionOrder = new Dictionary<string, int>();
                foreach (JsonProperty p in Load("ScriptExecutionOrder.json").EnumerateObject())
                    executionOrder[p.Name] = p.Value.GetInt32();
            }
            return _list.OrderBy(ExecutionOrder).ToArray();
        }

        static int ExecutionOrder(MonoBehaviour _script)
        {
            int order;
            return executionOrder.TryGetValue(_script.GetType().Name, out order) ? order : 0;
        }
    }
}
