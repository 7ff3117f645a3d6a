/*
 * Reflection-based helpers: a recursive string replace with a chosen comparison, a
 * DataRow-to-object property copier, and saving and loading objects as XML files.
 * ConvertProperties walks every public property of the target and finds a column by exact or
 * lowercased name through GetHashValue. It then tries, in order, direct assignment, date
 * formatting, enum conversion, a static TryParse found through ConvertType, and finally
 * Convert.ChangeType. Errors on a single property are swallowed, so a bad column leaves that
 * property unchanged and the rest still load. The XML helpers also swallow errors, and loading
 * then returns default(T).
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace Calmebex.PosLiveUpdate
{
    public class StringHelper
    {
        /// <summary>
        /// 替换指定的字符串
        /// </summary>
        public static string Replace(string template, string placeholder, string replacement, StringComparison comparisonType)
        {
            if (template == null)
            {
                return null;
            }
            // Each match is replaced and only the text after it is searched again, so inserted
            // text is never rescanned. For example, Replace("aXbx", "x", "-", OrdinalIgnoreCase)
            // gives "a-b-". Recursion depth grows with the number of matches.
            int startIndex = template.IndexOf(placeholder, comparisonType);
            if (startIndex < 0)
            {
                return template;
            }
            else
            {
                return new StringBuilder(template.Substring(0, startIndex)).Append(replacement).Append(Replace(template.Substring(startIndex + placeholder.Length), placeholder, replacement, comparisonType)).ToString();
            }
        }
        /// <summary>
        /// 转换类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dr"></param>
        /// <param name="obj"></param>
        public static void ConvertProperties<T>(DataRow dr, T obj)
        {
            if (dr == null) return;
            Type type = obj.GetType();
            DataTable dt = dr.Table;
            foreach (PropertyInfo fieldinfo in type.GetProperties())
            {
                string tempname = fieldinfo.Name.ToLower();
                if (!dt.Columns.Contains(tempname) && !dt.Columns.Contains(fieldinfo.Name))
                { continue; }
                try
                {
                    //哈希表指定的key不存在
                    if (string.IsNullOrEmpty(GetHashValue(dt, fieldinfo)))
                    { continue; }
                    object val = dr[GetHashValue(dt, fieldinfo)];
                    // DBNull values are skipped, so the property keeps its previous value.
                    if (val == null || val.GetType() == typeof(DBNull))
                    {
                        continue;
                    }
                    Type valType = val.GetType();
                    Type fieldType = fieldinfo.PropertyType;
                    //特殊类型进行转换
                    //数据类型相同
                    if (valType == fieldType || (val is Int32 && fieldinfo.PropertyType.Name.ToLower() == "boolean"))
                    {
                        fieldinfo.SetValue(obj, Convert.ChangeType(val, fieldType), null);
                        continue;
                    }
                    //时间类型转换
                    if (valType == typeof(DateTime) && fieldType == typeof(string))
                    {
                        // The time of day is dropped; only the date is kept as yyyy-MM-dd text.
                        fieldinfo.SetValue(obj, Convert.ToDateTime(val).ToString("yyyy-MM-dd"), null);
                        continue;
                    }
                    //枚举
                    if (fieldType.IsEnum)
                    {
                        // Enum.ToObject needs an integral value. A text value throws here, and the
                        // catch leaves the property unchanged.
                        fieldinfo.SetValue(obj, Enum.ToObject(fieldType, val), null);
                        continue;
                    }
                    bool parseSuccess = false;
                    object newVal = ConvertType<T>(val, fieldinfo, obj, out parseSuccess);
                    if (parseSuccess) fieldinfo.SetValue(obj, newVal, null);
                    else fieldinfo.SetValue(obj, Convert.ChangeType(val, fieldType), null);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 获取哈希表中的实际值
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fieldinfo"></param>
        /// <returns></returns>
        static string GetHashValue(DataTable dt, MemberInfo fieldinfo)
        {
            // An exact-case column name is preferred over the lowercased one.
            if (dt.Columns.Contains(fieldinfo.Name)) return fieldinfo.Name;
            string lowerName = fieldinfo.Name.ToLower();
            //name小写匹配字段类型
            if (dt.Columns.Contains(lowerName)) return lowerName;

            return string.Empty;
        }
        /// <summary>
        /// 转换类型如转换List<string>类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="val"></param>
        /// <param name="fieldinfo"></param>
        /// <returns></returns>
        static object ConvertType<T>(object val, PropertyInfo fieldinfo, T obj, out bool parseSuccess)
        {
            // parseSuccess stays true unless no TryParse method exists, so a failed parse still
            // counts as success and returns the current value.
            parseSuccess = true;
            //目标类型
            Type targetType = fieldinfo.PropertyType;
            if (val == null)
            { return null; }
            // Nullable and other generic types are reduced to their first type argument, so int?
            // targets int.
            if (targetType.IsGenericType)
            {
                //泛型的类型
                targetType = targetType.GetGenericArguments()[0];
            }



            if (targetType.Name.ToLower() == "string")
            {
                return val.ToString();
            }
            // Looks for a public static TryParse(string, out T), which types such as int, decimal
            // and DateTime provide.
            MethodInfo method = targetType.GetMethod("TryParse", BindingFlags.Static | BindingFlags.Public, Type.DefaultBinder, new Type[] { typeof(string), targetType.MakeByRefType() }, new ParameterModifier[] { new ParameterModifier(2) });
            if (method == null)
            {
                parseSuccess = false;
                return null;
            }
            // The second slot starts as the type's default value and receives the parsed result
            // through the out parameter during Invoke.
            object[] tempObj = new object[] { ConvertChangeValue(val), Activator.CreateInstance(targetType) };
            bool success = (bool)method.Invoke(null, tempObj);

            if (success)
            {
                return tempObj[1];
            }
            // On a failed parse the property's current value is returned, so the caller writes
            // that same value back.
            return fieldinfo.GetValue(obj, null);

        }

        private static string ConvertChangeValue(object val)
        {
            if (val is bool)
            {
                // Bools become "1" or "0" before parsing, so true copied into an int property
                // gives 1.
                return val.ToString().ToLower() == "true" ? "1" : "0";
            }
            return val.ToString();
        }
        #region 对象序列化

        /// <summary>
        /// 对象序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        /// <param name="fileName"></param>
        public static void ToBinary<T>(T item, string fileName)
        {
            try
            {
                // Any existing file is removed first, so the file ends up holding only the new
                // XML.
                if (File.Exists(fileName)) File.Delete(fileName);
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    // XmlSerializer needs a public type with a parameterless constructor; any
                    // failure is swallowed and no file may be written.
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(fs, item);
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static T FromBinary<T>(string fileName)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // A missing file returns default(T) without error.
                if (!File.Exists(fileName)) return default(T);
                object item;
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are prohibited and no resolver is set, so external entities are not
                    // fetched while reading.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(stream, settings))
                    {
                        item = serializer.Deserialize(reader);
                    }
                    stream.Close();
                }
                return (T)item;
            }
            catch
            {
                // Any read or deserialization failure is reported only as default(T).
                return default(T);
            }
        }
        #endregion
    }
}
