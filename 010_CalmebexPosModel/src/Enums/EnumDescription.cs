/*
 * Attaches a display text to enum members and reads it back through reflection. GetFieldText
 * resolves one value to the text on its member. GetFieldTexts lists every marked member of a type
 * together with the member name. The extension method only forwards to GetFieldText.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Calmebex.Enums
{
    /// <summary>
    /// 枚举显示文本特性：标在枚举成员上，GetFieldText 取回该文本。
    /// 支付方式的文本与 PosMulAccount.Paystyle 中保存的文本一致（报表 SQL 按它比较）。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class EnumDescription : Attribute
    {
        private readonly string enumDisplayText;
        /// <summary>
        /// Set only by GetFieldTexts on the copies it returns; an attribute read any other way
        /// keeps it null.
        /// </summary>
        private string fieldName;

        public EnumDescription(string enumDisplayText)
        {
            this.enumDisplayText = enumDisplayText;
        }

        /// <summary>
        /// 显示文本
        /// </summary>
        public string EnumDisplayText
        {
            get { return enumDisplayText; }
        }

        /// <summary>
        /// 成员名称（GetFieldTexts 取回时填入）
        /// </summary>
        public string FieldName
        {
            get { return fieldName; }
        }

        /// <summary>
        /// 取枚举值的显示文本；成员没有标 EnumDescription 或值未定义时返回空串
        /// </summary>
        public static string GetFieldText(object enumValue)
        {
            if (enumValue == null) return string.Empty;
            Type type = enumValue.GetType();
            // A null value gives an empty string, but a non-enum value gives its ToString text.
            if (!type.IsEnum) return enumValue.ToString();
            string name = Enum.GetName(type, enumValue);
            // Enum.GetName returns null for a number with no member, so (PayStyle)99 gives an
            // empty string. PayStyle.None has a member but no attribute, so it also gives an empty
            // string.
            if (name == null) return string.Empty;
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Static);
            EnumDescription description = field == null ? null : (EnumDescription)Attribute.GetCustomAttribute(field, typeof(EnumDescription));
            return description == null ? string.Empty : description.EnumDisplayText;
        }

        /// <summary>
        /// 取枚举类型中所有标了 EnumDescription 的成员（按声明顺序），FieldName 为成员名
        /// </summary>
        public static EnumDescription[] GetFieldTexts(Type enumType)
        {
            List<EnumDescription> list = new List<EnumDescription>();
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                EnumDescription description = (EnumDescription)Attribute.GetCustomAttribute(field, typeof(EnumDescription));
                if (description == null) continue;
                // A new instance carries the member name, which leaves the attribute object
                // obtained from reflection unchanged; fieldName is private but reachable here
                // because this is the same class.
                EnumDescription item = new EnumDescription(description.EnumDisplayText);
                item.fieldName = field.Name;
                list.Add(item);
            }
            return list.ToArray();
        }
    }

    /// <summary>
    /// 枚举扩展方法
    /// </summary>
    public static class EnumDescriptionExtensions
    {
        /// <summary>
        /// 取枚举值的显示文本，同 EnumDescription.GetFieldText
        /// </summary>
        public static string GetFieldText(this Enum value)
        {
            return EnumDescription.GetFieldText(value);
        }
    }
}
