/*
 * Maps data between ADO.NET rows and tables, WinForms grids, entity objects, dictionaries and
 * files, and also holds a few standalone string, configuration and security helpers. ConvertFields
 * and ConvertProperties copy one DataRow onto an existing object by reflection. For each public
 * member they find a column with GetHashValue, skip DBNull, and then choose one of four steps:
 * direct assignment, a date-to-string format, an enum conversion, or a reflected TryParse through
 * ConvertType, which prepares its input with ConvertChangeValue. ConvertToDataTable gets its
 * schema from CreateData before filling rows, and DataTableToModel goes the other way over public
 * fields. FromBinary limits which types its formatter may create through the nested
 * ExpectedTypesBinder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Calmebex.AppUtils.Logging;
using Calmebex.PosModel;
using ZalneVio.Controls;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data;
using System.Security.Principal;


namespace Calmebex.AppUtils
{
    /// <summary>
    /// 数据转换助手
    /// </summary>
    public class StringHelper
    {
        /// <summary>
        /// 将datarow转换成对象
        /// </summary>
        /// <param name="dr">datarow数据源</param>
        /// <param name="obj">传入的对象</param>
        public static void ConvertFields<T>(DataRow dr, T obj)
        {
            // obj.GetType() runs before the null check on dr, so obj must be non-null even when dr
            // is null. The runtime type of obj, not T, decides which fields are visited.
            Type type = obj.GetType();
            if (dr == null) return;
            DataTable dt = dr.Table;
            // GetFields() with no binding flags returns only public fields. Private fields are
            // never filled here, and properties are handled by ConvertProperties instead.
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo field in fields)
            {
                string columnname = field.Name.ToLower();
                // A field is considered only when a column named exactly like it, or like its
                // lowercase form, exists. For example, field "UserId" matches column "UserId" or
                // "userid".
                if (!dt.Columns.Contains(columnname) && !dt.Columns.Contains(field.Name))
                {
                    continue;
                }
                try
                {
                    // GetHashValue repeats the lookup and returns the exact column name to index
                    // by. An empty result means no usable column, so the field is skipped.
                    if (string.IsNullOrEmpty(GetHashValue(dt, field)))
                    {
                        continue;
                    }
                    object val = dr[GetHashValue(dt, field)];
                    // A null or DBNull cell leaves the field at its current value instead of
                    // overwriting it.
                    if (val == null || val.GetType() == typeof(DBNull))
                    {
                        continue;
                    }

                    Type valType = val.GetType();
                    Type fiedtype = field.FieldType;

                    //类型相同的情况下给比直接赋值，当数据库的保存的数据为int型，字段为bool型时不做强制类型转化（这种情况为var_value字段为bool型的时候）
                    if (valType == fiedtype || (val is int && field.FieldType.Name.ToLower() == "boolean"))
                    {
                        // Matching types and the int-to-bool case both go through
                        // Convert.ChangeType. An int 0 becomes false and any non-zero value, such
                        // as 1 or 5, becomes true. The bool test compares the type name, so a
                        // bool? field (name "Nullable`1") does not take this branch.
                        field.SetValue(obj, Convert.ChangeType(val, fiedtype));
                    }
                    else
                    {
                        //如果是时间类型的，则只取年月日，时分秒扔掉
                        if (valType == typeof(DateTime) && fiedtype == typeof(string))
                            field.SetValue(obj, Convert.ToDateTime(val).ToString("yyyy-MM-dd"));
                        else if (fiedtype.IsEnum)
                        {
                            // Enum.ToObject takes integral values: a column value of 2 yields the
                            // enum value 2 even if no member is defined for it. A string cell
                            // makes it throw, and the catch below logs that.
                            field.SetValue(obj, Enum.ToObject(fiedtype, val));
                        }
                        else
                        {
                            //取当前类型的属性的tryparse方法，将当前数据源根据属性类型转成相应的数据类型赋给属性
                            bool success = false;
                            // ConvertType returns success=false only when the target type has no
                            // TryParse(string, out T). In that case Convert.ChangeType is the
                            // fallback, and its exceptions reach the catch.
                            object oldVal = ConvertType(val, field, obj, out success);
                            if (success)
                                field.SetValue(obj, oldVal);
                            else
                                field.SetValue(obj, Convert.ChangeType(val, fiedtype));
                        }
                    }
                }
                catch
                {
                    // Every exception for a field is logged and swallowed, so one bad column does
                    // not stop the others. The exception object itself is not written to the log.
                    Log.Error("错误日志：字段转换错误发生在StringHelper.cs 位置78行");
                }
            }
        }

        /// <summary>
        /// 将datarow转换成对象
        /// </summary>
        /// <param name="dr">datarow数据源</param>
        /// <param name="obj">传入的对象</param>
        public static void ConvertProperties<T>(DataRow dr, T obj)
        {
            // Follows the same steps as ConvertFields, but over public properties and with null
            // index arguments. A property with no setter makes SetValue throw, and the catch below
            // logs that.
            Type type = obj.GetType();
            if (dr == null) return;
            DataTable dt = dr.Table;
            PropertyInfo[] fields = type.GetProperties();
            foreach (PropertyInfo field in fields)
            {
                string columnname = field.Name.ToLower();
                if (!dt.Columns.Contains(columnname) && !dt.Columns.Contains(field.Name))
                {
                    continue;
                }
                try
                {
                    if (string.IsNullOrEmpty(GetHashValue(dt, field)))
                    {
                        continue;
                    }
                    object val = dr[GetHashValue(dt, field)];
                    if (val == null || val.GetType() == typeof(DBNull))
                    {
                        continue;
                    }

                    Type valType = val.GetType();
                    Type fiedtype = field.PropertyType;

                    //类型相同的情况下给比直接赋值，当数据库的保存的数据为int型，字段为bool型时不做强制类型转化（这种情况为var_value字段为bool型的时候）
                    if (valType == fiedtype || (val is int && field.PropertyType.Name.ToLower() == "boolean"))
                    {
                        field.SetValue(obj, Convert.ChangeType(val, fiedtype), null);
                    }
                    else
                    {
                        //如果是时间类型的，则只取年月日，时分秒扔掉
                        if (valType == typeof(DateTime) && fiedtype == typeof(string))
                            field.SetValue(obj, Convert.ToDateTime(val).ToString("yyyy-MM-dd"), null);
                        else if (fiedtype.IsEnum)
                        {
                            field.SetValue(obj, Enum.ToObject(fiedtype, val), null);
                        }
                        else
                        {
                            //取当前类型的属性的tryparse方法，将当前数据源根据属性类型转成相应的数据类型赋给属性
                            bool success = false;
                            // The property overload of ConvertType is used here, so a failed parse
                            // writes back the property's current getter value.
                            object oldVal = ConvertType(val, field, obj, out success);
                            if (success)
                                field.SetValue(obj, oldVal, null);
                            else
                                field.SetValue(obj, Convert.ChangeType(val, fiedtype), null);
                        }
                    }
                }
                catch
                {
                    // Any conversion or assignment error for a property is logged and skipped in
                    // the same way as for fields.
                    Log.Error("错误日志：类型转换错误发生在StringHelper.cs 位置132行");
                }
            }
        }

        #region 获取tryparse方法，将当前数据源根据属性类型转成相应的数据类型赋给属性
        /// <summary>
        /// 获取tryparse方法，将当前数据源根据属性类型转成相应的数据类型赋给属性
        /// </summary>
        /// <param name="val">数据源</param>
        /// <param name="fieldinfo">属性</param>
        /// <param name="obj">转换后赋值的对象</param>
        /// <param name="parseSuccess">类型转换是否成功</param>
        /// <returns></returns>
        private static object ConvertType<T>(object val, FieldInfo fieldinfo, T obj, out bool parseSuccess)
        {
            // parseSuccess starts true, so a null value, a string target and a failed parse all
            // report success. Only a missing TryParse sets it false.
            parseSuccess = true;
            Type fieldType = fieldinfo.FieldType;
            if (val == null)
            {
                return null;
            }

            //判断类型是不是可空类型，可空类型的tryparse方式是针对可空类型的基类型
            if (fieldType.IsGenericType)
            {
                // For Nullable<T> the underlying type is used, e.g. an int? field parses with
                // Int32.TryParse. Any other generic field type is likewise replaced by its first
                // type argument.
                fieldType = fieldType.GetGenericArguments()[0];
            }

            //string类型不用转换
            if (fieldType.Name.ToLower() == "string")
            {
                // String targets take val.ToString() directly. For example, an int 42 becomes
                // "42".
                return val.ToString();
            }
            else
            {
                //用反射调用fieldType的tryparse方法
                MethodInfo mi = fieldType.GetMethod("TryParse",
                         BindingFlags.Static | BindingFlags.Public,
                         Type.DefaultBinder,
                         new Type[] { typeof(string), fieldType.MakeByRefType() },
                         new ParameterModifier[] { new ParameterModifier(2) });
                //没有tryparse方法
                if (mi == null)
                {
                    // Only an exact public static TryParse(string, out T) overload counts. Types
                    // without one, such as most custom classes, report failure so the caller falls
                    // back to Convert.ChangeType.
                    parseSuccess = false;
                    return null;
                }
                else
                {
                    // The out slot is seeded with a default instance of the target type. The value
                    // is first passed through ConvertChangeValue, so a bool true becomes "1" and
                    // an int field receives 1.
                    object[] parameters = new object[] { ConvertChangeValue(val), Activator.CreateInstance(fieldType) };

                    bool parseResult = (bool)mi.Invoke(null, parameters);

                    // MethodInfo.Invoke copies the out argument back into parameters[1], which is
                    // why the result is read from the array. On a failed parse the field's current
                    // value is returned, so "abc" into an int field that holds 5 leaves 5.
                    if (parseResult)
                    {
                        return parameters[1];
                    }
                    else
                        return fieldinfo.GetValue(obj);
                }
            }
        }

        /// <summary>
        /// 获取tryparse方法，将当前数据源根据属性类型转成相应的数据类型赋给属性
        /// </summary>
        /// <param name="val">数据源</param>
        /// <param name="fieldinfo">属性</param>
        /// <param name="obj">转换后赋值的对象</param>
        /// <param name="parseSuccess">类型转换是否成功</param>
        /// <returns></returns>
        private static object ConvertType<T>(object val, PropertyInfo fieldinfo, T obj, out bool parseSuccess)
        {
            // Matches the FieldInfo overload step for step, except that it reads PropertyType and
            // falls back to the property getter with no index.
            parseSuccess = true;
            Type fieldType = fieldinfo.PropertyType;
            if (val == null)
            {
                return null;
            }

            //判断类型是不是可空类型，可空类型的tryparse方式是针对可空类型的基类型
            if (fieldType.IsGenericType)
            {
                fieldType = fieldType.GetGenericArguments()[0];
            }

            //string类型不用转换
            if (fieldType.Name.ToLower() == "string")
            {
                return val.ToString();
            }
            else
            {
                //用反射调用fieldType的tryparse方法
                MethodInfo mi = fieldType.GetMethod("TryParse",
                         BindingFlags.Static | BindingFlags.Public,
                         Type.DefaultBinder,
                         new Type[] { typeof(string), fieldType.MakeByRefType() },
                         new ParameterModifier[] { new ParameterModifier(2) });
                //没有tryparse方法
                if (mi == null)
                {
                    parseSuccess = false;
                    return null;
                }
                else
                {
                    object[] parameters = new object[] { ConvertChangeValue(val), Activator.CreateInstance(fieldType) };

                    bool parseResult = (bool)mi.Invoke(null, parameters);

                    if (parseResult)
                    {
                        return parameters[1];
                    }
                    else
                        return fieldinfo.GetValue(obj, null);
                }

            }
        }

        /// <summary>
        /// 针对值转换类型
        /// </summary>
        /// <param name="val">待转换的值</param>
        /// <returns>转换后的值</returns>
        private static string ConvertChangeValue(object val)
        {
            // Bools become "1" or "0" because numeric TryParse methods reject "True" and "False".
            // For example, false parses into an int or decimal member as 0.
            if (val is bool)
            {
                return val.ToString().ToLower() == "true" ? "1" : "0";
            }
            return val.ToString();
        }
        #endregion

        /// <summary>
        /// 取得表中相应字段的名称
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fieldinfo"></param>
        /// <returns></returns>
        private static string GetHashValue(DataTable dt, MemberInfo fieldinfo)
        {
            // The exact member name wins over its lowercase form. With columns "Code" and "code",
            // field "Code" maps to "Code". An empty string tells the callers to skip the member.
            if (dt.Columns.Contains(fieldinfo.Name))
                return fieldinfo.Name;

            string fName = fieldinfo.Name.ToLower();
            if (dt.Columns.Contains(fName))
                return fName;
            else
                return string.Empty;
        }

        /// <summary>
        /// 将列表形式的dgv转换为弱类型DataTable
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static DataTable GetDgvToTable(DataGridView dgv)
        {
            // The table takes the grid's Name. Each column gets the grid column's Name, not its
            // header text, and keeps the default string DataType.
            DataTable dt = new DataTable();
            dt.TableName = dgv.Name;
            //加入列名  
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                DataColumn dc = new DataColumn(dgv.Columns[i].Name.ToString());
                dt.Columns.Add(dc);
            }

            //加入行  
            for (int j = 0; j < dgv.Rows.Count; j++)
            {
                DataRow dr = dt.NewRow();
                for (int l = 0; l < dgv.Columns.Count; l++)
                {
                    // Each cell is stored through Convert.ToString, so a null value becomes an
                    // empty string. When the grid allows adding rows, Rows.Count includes the
                    // empty new-row entry, which is copied too.
                    dr[l] = Convert.ToString(dgv.Rows[j].Cells[l].Value);
                }
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// 实体类集合转DataTable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DataTable  ConvertToDataTable<T>(List<T> obj) where T:new()
        {
            // Null or empty input returns null rather than an empty table, so callers must check
            // the result before use.
            if (obj == null || obj.Count == 0)
            {
                return null;
            }
            Type t = typeof(T);
            // The schema comes from T's public properties through CreateData. The new T() argument
            // only supplies the type.
            DataTable dt = CreateData<T>(new T());
            foreach (T model in obj)
            {
                DataRow dr = dt.NewRow();
                foreach (PropertyInfo info in t.GetProperties())
                {
                    // Null property values are stored as DBNull. Each property name has a matching
                    // column because CreateData and this loop both read typeof(T).GetProperties().
                    dr[info.Name] = info.GetValue(model, null) ?? DBNull.Value;
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// 根据实体类得到表结构
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        private static DataTable CreateData<T>(T model)
        {
            //获取实体类的类型对象
            Type objType = typeof(T);
            //创建一个和当前实体类名称一样的数据表
            DataTable dt = new DataTable(objType.Name);
            //获取当前实体类的属性集合
            foreach (PropertyInfo item in objType.GetProperties())
            {
                //创建数据表中的列
                dt.Columns.Add(new DataColumn(item.Name, Nullable.GetUnderlyingType(item.PropertyType) ?? item.PropertyType));
            }
            // Columns use the underlying type of a Nullable<T> property, so an int? gives an Int32
            // column that can hold DBNull.
            return dt;
        }

        /// <summary>
        /// datatable转换成实体类
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <param name="dt">datatable</param>
        /// <returns></returns>
        public static List<T> DataTableToModel<T>(DataTable dt) where T:new()
        {
            // Only public fields whose names exactly match a column are filled, and a DBNull cell
            // leaves the field's default. A null dt, or a value that Convert.ChangeType cannot
            // convert such as "abc" into int, throws to the caller because there is no catch here.
            List<T> modelList = new List<T>();
            foreach (DataRow dr in dt.Rows)
            {
                T model = new T();
                FieldInfo[] field = typeof(T).GetFields();
                foreach (FieldInfo p in field)
                {
                    if (dt.Columns.Contains(p.Name))
                    {
                        object obj = dr[p.Name];
                        // Nullable fields convert to their underlying type, e.g. a long? field
                        // takes Convert.ChangeType(value, Int64). Enum fields use Enum.ToObject on
                        // the raw value.
                        Type fieldType = Nullable.GetUnderlyingType(p.FieldType) ?? p.FieldType;
                        if (!(obj == DBNull.Value))
                            p.SetValue(model, fieldType.IsEnum ? Enum.ToObject(fieldType, obj) : Convert.ChangeType(obj, fieldType));
                    }
                }
                modelList.Add(model);
            }
            return modelList;
        }

        /// <summary>
        /// 将dataRow类型转换为字典类型
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static IDictionary<string,object> RowDataToDictionary(DataRow dr)
        {
            // Keys are the column names unchanged and every column is included. DBNull cells stay
            // as DBNull.Value.
            IDictionary<string, object> dict = new Dictionary<string, object>();
            foreach (DataColumn c in dr.Table.Columns)
            {
                dict.Add(c.ColumnName, dr[c]);
            }
            return dict;
        }

        /// <summary>
        /// 将datatable转为类型键值对集合
        /// </summary>
        /// <param name="dt">主要用于运营参数配置带转换的datatable格式为</param>
        /// <returns></returns>
        public static IDictionary<string,object> DataTableToDictionary(DataTable dt)
        {
            // The table must have "subname" and "subvalue" columns. Names are lowercased, so two
            // rows whose names differ only in case make Add throw ArgumentException.
            IDictionary<string, object> dict = new Dictionary<string, object>();
            foreach (DataRow dr in dt.Rows)
            {
                dict.Add(dr["subname"].ToString().ToLower(), dr["subvalue"]);
            }
            return dict;
        }

        /// <summary>
        /// 序列化成二进制文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="item"></param>
        /// <param name="fileName"></param>
        public static void ToBinary<T>(T item, string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
                using (Stream stream = new FileStream(fileName, FileMode.Create))
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // BinaryFormatter requires the object graph to be marked serializable. A
                    // failure here is logged below and may leave a partly written file.
                    binaryFormatter.Serialize(stream, item);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                // The caller gets no signal of failure; the error only appears in the log.
                Log.ErrorFormat("序列化对象时产生错误:{0}", ex);
            }

        }
        /// <summary>
        /// 反序列化成该泛型对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static T FromBinary<T>(string fileName)
        {
            IFormatter formatter;
            try
            {
                formatter = new BinaryFormatter();
                // 文件可能被替换，只还原 T 用到的类型
                formatter.Binder = new ExpectedTypesBinder(typeof(T));
                // A missing file is logged and returns default(T), which is null for reference
                // types.
                if (!File.Exists(fileName))
                {
                    Log.ErrorFormat("反序列化对象时产生异常:{0}", "在反序列化之前,请先序列化");
                    return default(T);
                }
                object obj;
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    obj = formatter.Deserialize(stream);
                    stream.Close();
                }
                // If the stored root object is not a T, the cast throws and the catch returns
                // default(T).
                return (T)obj;

            }
            catch (Exception ex)
            {
                // Every failure returns default(T), including the SerializationException that
                // ExpectedTypesBinder throws for a type outside its set.
                Log.ErrorFormat("反序列化对象时产生错误:{0}", ex);
                return default(T);
            }


        }

        /// <summary>
        /// 反序列化时只认可根类型及其数组元素、泛型参数、字段所用的类型（字典另加键值对数组和默认比较器）
        /// </summary>
        private sealed class ExpectedTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Filled only by the constructor's walk and then read by BindToType for every type
            /// name in the stream.
            /// </summary>
            private readonly HashSet<Type> allowed = new HashSet<Type>();

            public ExpectedTypesBinder(Type root)
            {
                Allow(root);
            }

            /// <summary>
            /// HashSet.Add returning false stops a type from being revisited, which also ends
            /// cycles such as a class with a field of its own type. For
            /// Dictionary&lt;string,int&gt; the set gets the dictionary, string, int,
            /// KeyValuePair&lt;string,int&gt;[] with its element type, and the default comparer's
            /// runtime class.
            /// </summary>
            private void Allow(Type type)
            {
                if (type == null || !allowed.Add(type))
                    return;
                // GetElementType returns null for non-array types, and the null check above
                // absorbs that. For Foo[] the walk adds Foo.
                Allow(type.GetElementType());
                if (type.IsGenericType)
                {
                    Type[] arguments = type.GetGenericArguments();
                    foreach (Type argument in arguments)
                        Allow(argument);
                    if (type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                    {
                        // Dictionary's serialized form stores its entries as a KeyValuePair array,
                        // so that array type must be allowed for a dictionary to load.
                        Allow(typeof(KeyValuePair<,>).MakeGenericType(arguments).MakeArrayType());
                        // The comparer type is read from the live EqualityComparer<TKey>.Default,
                        // because its concrete class depends on the key type.
                        Allow(typeof(EqualityComparer<>).MakeGenericType(arguments[0]).GetProperty("Default").GetValue(null, null).GetType());
                    }
                }
                // Field types are walked only outside the core library assembly. User types add
                // the types of their public and private instance fields, while framework types'
                // internals do not widen the set. GetFields does not return private fields
                // declared in a base class, so types used only there are not added.
                if (type.Assembly != typeof(object).Assembly)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        Allow(field.FieldType);
                }
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The stream's recorded type and assembly names are resolved with Type.GetType. An
                // unresolved or unlisted type throws, which aborts Deserialize.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !allowed.Contains(type))
                    throw new SerializationException("文件中含有不允许反序列化的类型：" + typeName);
                return type;
            }
        }

        /// <summary>
        /// xml序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <param name="obj"></param>
        public static void XmlSerialize<T>(string fileName, T obj)
        {
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
                using (Stream stream = new FileStream(fileName, FileMode.Create))
                {
                    // XmlSerializer writes only public read/write members and needs a public
                    // parameterless constructor on T. Failures are logged below and swallowed.
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                    xmlSerializer.Serialize(stream, obj);
                    stream.Close();
                }

            }
            catch (Exception ex)
            {
                Log.ErrorFormat("序列化对象时产生错误:{0}", ex);
            }
        }
        /// <summary>
        /// xml反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static T XmlDeserailize<T>(string fileName)
        {
            // Unlike FromBinary, only a missing file is handled here. Malformed XML throws
            // InvalidOperationException to the caller.
            if (!File.Exists(fileName))
            {
                Log.ErrorFormat("反序列化对象时产生异常:{0}", "在反序列化之前,请先序列化");
                return default(T);
            }
            T t;
            using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                XmlSerializer xmlSeri = new XmlSerializer(typeof(T));
                t = (T)xmlSeri.Deserialize(stream);
                stream.Close();
            }
            return t;
        }

        /// <summary>
        /// 用指定的字符串替换当前字符串实例中指定的字符串。
        /// </summary>
        /// <param name="template"></param>
        /// <param name="placeholder"></param>
        /// <param name="replacement"></param>
        /// <param name="comparisonType"></param>
        /// <returns></returns>
        public static string Replace(string template, string placeholder, string replacement, StringComparison comparisonType)
        {
            // The placeholder must be non-empty: IndexOf finds an empty string at 0, so the
            // recursion would never shorten the template.
            if (template == null)
            {
                return null;
            }

            int num = template.IndexOf(placeholder, comparisonType);
            if (num < 0)
            {
                return template;
            }
            // Every occurrence is replaced from left to right. Searching resumes after each match,
            // so inserted text is not rescanned. Example: Replace("aXbx", "x", "-",
            // OrdinalIgnoreCase) gives "a" + "-" + ("b" + "-" + "") = "a-b-". Recursion depth
            // grows by one per occurrence.
            return new StringBuilder(template.Substring(0, num))
                .Append(replacement).Append(Replace(template.Substring(num + placeholder.Length), placeholder, replacement, comparisonType))
                .ToString();
        }

        /// <summary>
        /// 得到SqlServer连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetMSSqlConnString()
        {
            // The file is read from Script\DataBase.dat under the application base directory. A
            // missing file throws FileNotFoundException to the caller.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Script\\DataBase.dat");
            byte[] fileBuffer;
            using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                fileBuffer = new byte[stream.Length];
                stream.Read(fileBuffer, 0, fileBuffer.Length);
            }

            // Only the bytes before the first carriage return (13) are used. A 40-byte file with a
            // CR at index 30 yields 30 bytes; with no CR the whole file is used.
            int length = fileBuffer.Length;
            //获得有效的字节长度
            for (int i = 0; i < fileBuffer.Length; i++)
            {
                var b = fileBuffer[i];
                if (b == 13)
                {
                    length = i;
                    break;
                }
            }

            for (int i = 0; i < length; i++)
            {
                byte b = fileBuffer[i];
                // XOR with 128 flips each byte's high bit, e.g. 200 becomes 72, and applying it
                // twice restores the original byte.
                fileBuffer[i] = (byte)(b ^ 128);
            }
            // Encoding.Default is the machine's ANSI code page under .NET Framework, so any
            // non-ASCII bytes decode according to the system locale. The OLE DB provider entry is
            // then removed from the string.
            string connString = Encoding.Default.GetString(fileBuffer, 0, length);
            return connString.Replace("Provider=SQLOLEDB.1;", "");
        }

        /// <summary>
        /// 将时间转为字符串，格式为yyyy-MM-dd
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        public static string DateToString(DateTime now)
        {
            // The invariant culture keeps the digits and "-" separators the same under any current
            // culture setting.
            return now.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo).ToString();
        }

       /// <summary>
       /// 数据机构进行解密
       /// </summary>
       /// <param name="Source"></param>
       /// <returns></returns>
        public static string Md5Decrypt(string Source)
        {
            // Source must be valid Base64, otherwise FormatException is thrown. The data is then
            // decrypted with DES using the provider's default CBC mode and PKCS7 padding.
            byte[] EncryptBytes = Convert.FromBase64String(Source);

            byte[] _key = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
            byte[] _iv = new byte[8] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

            System.Security.Cryptography.DESCryptoServiceProvider cryp = new System.Security.Cryptography.DESCryptoServiceProvider();

            cryp.Key = _key;
            cryp.IV = _iv;

            MemoryStream Input = new MemoryStream(EncryptBytes, 0, EncryptBytes.Length);
            System.Security.Cryptography.ICryptoTransform Trans = cryp.CreateDecryptor();
            System.Security.Cryptography.CryptoStream Decryptor = new System.Security.Cryptography.CryptoStream(Input, Trans, System.Security.Cryptography.CryptoStreamMode.Read);

            // Padding or key mismatches surface as CryptographicException during ReadToEnd. The
            // plaintext is decoded with the system ANSI code page.
            StreamReader outStream = new StreamReader(Decryptor, Encoding.Default);
            return outStream.ReadToEnd();
        }

        /// <summary>
        /// 将datarow转为字典类键为列名[全小写]
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static Dictionary<string, object> ConvertDataRow2Dic(DataRow dr)
        {
            // A null row returns an empty dictionary. Keys are lowercased and assigned through the
            // indexer, so if two columns differ only in case, the later one overwrites the
            // earlier.
            Dictionary<string, object> paraDic = new Dictionary<string, object>();
            if (dr == null)
                return paraDic;
            foreach (DataColumn c in dr.Table.Columns)
            {
                paraDic[c.ColumnName.ToLower()] = dr[c.ColumnName];
            }
            return paraDic;
        }

        /// <summary>
        /// 将DGV转成字典集合
        /// 数据库的键全部为小写[注:没有考虑dgv中的名字有大写时，根据自定义类型进行转换时会出现数据取不再的问题]
        /// </summary>
        /// <param name="dgv"></param>
        /// <returns></returns>
        public static IList<Dictionary<string,object>> ConvertDGVData2List(DataGridViewPos dgv)
        {
            // Each grid row gives one dictionary, with cells looked up by column Name under
            // lowercased keys. Two column names that differ only in case make Add throw
            // ArgumentException.
            IList<Dictionary<string, object>> lst = new List<Dictionary<string, object>>();

            foreach (DataGridViewRow dr in dgv.Rows)
            {
                Dictionary<string, object> dic = new Dictionary<string, object>();
                foreach (DataGridViewColumn dc in dgv.Columns)
                {
                    dic.Add(dc.Name.ToLower(), dr.Cells[dc.Name].Value);
                }
                lst.Add(dic);
            }
            return lst;
        }

        /// <summary>
        /// 检查是否具有管理员权限
        /// </summary>
        /// <returns></returns>
        public static bool IsAdministrator()
        {
            // Checks the current process token for the built-in Administrators group. Under UAC a
            // non-elevated process of an administrator account usually gets false.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

    }
}
