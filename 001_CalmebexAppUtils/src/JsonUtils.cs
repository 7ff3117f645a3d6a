using Newtonsoft.Json;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// JSON 序列化助手
    /// </summary>
    public static class JsonUtils<T>
    {
        public static T FromJson(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJson(T obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
