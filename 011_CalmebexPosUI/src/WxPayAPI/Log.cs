/*
 * Offers static Debug, Error and Info logging calls plus a protected WriteLog. All of them have
 * empty bodies, so calling them has no effect, and path starts as an empty string.
 */
namespace WxPayAPI
{
    public class Log
    {
        public static string path = "";

        public static void Debug(string className, string content)
        {
        }

        public static void Error(string className, string content)
        {
        }

        public static void Info(string className, string content)
        {
        }

        protected static void WriteLog(string type, string className, string content)
        {
        }
    }
}
