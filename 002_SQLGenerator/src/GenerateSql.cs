/*
 * Finds the class in its own namespace whose public PosVersion and PosVersionSuffix constants
 * equal a requested pair, creates that class by reflection and calls its POS or master SQL method.
 * GetSqlFromDLL runs the path. GetClasses lists the candidate names, GetCurrentVersionClassName
 * reads each candidate's constants until one matches, and RunClassForGenerateSQL resolves the
 * method by name and copies its output. If no class matches, an empty builder is returned.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace SQLGenerator
{
    /// <summary>
    /// 本类包含了生成SQL文件的2个方法
    /// </summary>
    public class GenerateSql
    {
        public StringBuilder GetSqlFromDLL(string _newPosVersion, string _newPosVersionSuffix, string sqlType)
        {
            string curPosVersion = GetCurrentVersionClassName(_newPosVersion, _newPosVersionSuffix);
            if (string.IsNullOrEmpty(curPosVersion))
                return new StringBuilder();
            else
                return RunClassForGenerateSQL(curPosVersion, sqlType);
        }

        private string GetCurrentVersionClassName(string _newPosVersion, string _newPosVersionSuffix)
        {
            List<string> classes = GetClasses(this.GetType().Namespace);
            string className = "";
            foreach (string c in classes)
            {
                Type type = Type.GetType(this.GetType().Namespace + "." + c);
                string PosVersion = "";
                string PosVersionSuffix = "";
                // GetFields with no flags returns public fields, static ones included, so the
                // constants appear. GetValue ignores its argument for static fields. A class
                // without these constants leaves both values empty.
                FieldInfo[] filelds = type.GetFields();
                for (int i = 0; i < filelds.Length; i++)
                {
                    FieldInfo fi = filelds[i];
                    if (fi.Name == "PosVersion")
                    {
                        PosVersion = fi.GetValue("").ToString();
                    }
                    if (fi.Name == "PosVersionSuffix")
                    {
                        PosVersionSuffix = fi.GetValue("").ToString();
                    }
                }
                // The first match wins. Example: ("1.0", "0.8") matches UpdateSqlGenerator and
                // ("0.0", "0.0") matches ClassDemo. Two empty strings match the first listed class
                // that has neither constant.
                if (_newPosVersion == PosVersion && _newPosVersionSuffix == PosVersionSuffix)
                {
                    className = c;
                    break;
                }
            }
            return className;
        }

        private List<string> GetClasses(string nameSpace)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            List<string> lstClass = new List<string>();

            foreach (Type type in asm.GetTypes())
            {
                // Only the exact namespace counts, so types in SQLGenerator.table and
                // SQLGenerator.MasterTable are not candidates.
                if (type.Namespace == nameSpace && !isExcludeClass(type.Name))
                    lstClass.Add(type.Name);
            }
            return lstClass;
        }


        private bool isExcludeClass(string typeName)
        {
            string[] excludeClasses = { "SQLGenerator" };
            foreach (string s in excludeClasses)
            {
                if (typeName == s)
                {
                    return true;
                }
            }
            return false;
        }

        private StringBuilder RunClassForGenerateSQL(string className, string sqlType)
        {
            string methodName = string.Empty;
            // Only the exact text "POS" selects the POS method. Any other value, including "pos"
            // or null, selects the master method.
            if (sqlType == "POS")
                methodName = "GeneratePosSql";
            else
                methodName = "GenerateMasterPosSql";
            Type type = Type.GetType(this.GetType().Namespace + "." + className);
            MethodInfo mi = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object obj = Activator.CreateInstance(type);
            StringBuilder sql = new StringBuilder();
            // Append(object) adds the returned builder's ToString text, so the caller gets a
            // separate builder.
            sql.Append(mi.Invoke(obj, null));

            return sql;
        }
    }
}
