// 替身：Carpa 框架的 Carpa.Web.Ajax.JavaScriptSerializer（把打印数据对象序列化成 JSON 字符串）。用 Newtonsoft.Json 实现，字段名原样输出。
using Newtonsoft.Json;

namespace Carpa.Web.Ajax
{
    /// <summary>
    /// JSON 序列化器
    /// </summary>
    public class JavaScriptSerializer
    {
        private JavaScriptSerializer()
        {
        }

        public static JavaScriptSerializer CreateInstance()
        {
            return new JavaScriptSerializer();
        }

        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
