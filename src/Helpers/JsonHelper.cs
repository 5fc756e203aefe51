using System.IO;
using System.Text.Json;

namespace GarnoVel.Helpers
{
    /// <summary>
    /// JsonHelper
    /// </summary>
    public static class JsonHelper
    {
        public static void Save<T>(string path, T value)
        {
            File.WriteAllText(path, JsonSerializer.Serialize(value, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static T Load<T>(string path)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(path));
        }
    }
}
