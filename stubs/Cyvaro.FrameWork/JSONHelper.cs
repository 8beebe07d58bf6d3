// Stand-in for the maker's framework (Cyvaro.FrameWork), which can't be had: JSON on Newtonsoft.Json.
using Newtonsoft.Json;

namespace Cyvaro.FrameWork
{
    public static class JSONHelper
    {
        public static string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
