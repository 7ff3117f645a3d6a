/*
 * Writes raw values onto a property or field of an object through reflection, converting each
 * value to the member's type first. The abstract base holds the MemberInfo and the conversion
 * rules, while PropertyBinder and FieldInfoBinder supply the member type and perform the write. A
 * value is converted only when CanBind accepts the underlying type (primitive, enum, DateTime,
 * decimal or string). Otherwise it is written only if its runtime type already matches exactly. A
 * null value is ignored, so the member keeps what it had.
 */
using System;
using System.Reflection;

namespace Calmebex.PosLiveUpdate
{
    internal interface IMemberBinder
    {
        string ModelName { get; }
        void BindValue(object instance, object value);
    }

    internal abstract class MemberInfoBinder : IMemberBinder
    {
        private MemberInfo memberInfo;
        protected static Type StringType = typeof(string);
        protected static Type DateTimeType = typeof(DateTime);
        /// <summary>
        /// This is the open generic definition, compared against GetGenericTypeDefinition to detect
        /// T? members.
        /// </summary>
        protected static Type NullableType = typeof(Nullable<>);
        protected static Type BoolType = typeof(bool);
        protected static Type DecmailType = typeof(decimal);
        #region internal properties

        public MemberInfo Member { get { return memberInfo; } private set { memberInfo = value; } }

        protected abstract Type ValueType { get; }

        #endregion

        public MemberInfoBinder(MemberInfo member)
        {
            if (member == null)
            {
                throw new NullReferenceException("MemberInfo Null");
            }

            Member = member;
        }
        public bool IsNullable
        {
            get
            {
                // An int? member gives true and an int member gives false. When the subclass has
                // no matching member, ValueType is null and this gives false.
                return ValueType != null && ValueType.IsGenericType && ValueType.GetGenericTypeDefinition() == NullableType;
            }
        }

        public string ModelName
        {
            get
            {
                return Member == null ? string.Empty : Member.Name;
            }
        }

        public virtual Type UnderlyingType
        {
            get
            {
                // For an int? member this yields int, so conversion and CanBind look at the inner
                // type.
                return IsNullable ? ValueType.GetGenericArguments()[0] : ValueType;
            }
        }
        public virtual bool CanBind()
        {
            // A string member is accepted by the last test even though string is not primitive.
            return ((UnderlyingType != null && (UnderlyingType.IsPrimitive || UnderlyingType.IsEnum)) || UnderlyingType == DateTimeType || UnderlyingType == DecmailType) || UnderlyingType == StringType;
        }

        public abstract void BindValue(object instance, object value);

        protected object ChangeValueType(object value, Type valueType)
        {
            if (valueType == BoolType)
            {
                return ChangeBollValueType(value);
            }
            if (valueType == DateTimeType)
            {
                return ChangeDateTimeValueType(value);
            }

            // Bool and DateTime were handled above. For other value types, empty text becomes the
            // default value, so "" for an int member gives 0. The ToString call relies on
            // BindValue having already rejected null.
            if (valueType.IsValueType && string.IsNullOrEmpty(value.ToString()))
            {
                return Activator.CreateInstance(valueType);
            }

            if (valueType.IsEnum)
            {
                // Enum.Parse accepts a member name or a numeric string, and throws on unknown
                // text.
                return Enum.Parse(valueType, value.ToString());
            }

            // Text that does not fit the type, such as "abc" for an int, makes this throw
            // FormatException to the caller.
            return Convert.ChangeType(value, valueType);
        }

        private object ChangeDateTimeValueType(object value)
        {
            if (value == null)
            {
                value = DateTime.MinValue;
            }
            DateTime newValue;
            // The TryParse result is ignored, so unparseable text leaves newValue at
            // DateTime.MinValue.
            DateTime.TryParse(value.ToString(), out newValue);
            return newValue;
        }

        private object ChangeBollValueType(object value)
        {
            if (value == null) value = false;
            // Only "1" or "true" (any letter case) give true. Values such as "0", "yes" or "true "
            // with a trailing space give false.
            if (value.ToString() == "1" || value.ToString().ToLower() == "true")
                value = true;
            else value = false;
            return value;
        }
    }

    internal class PropertyBinder:MemberInfoBinder
    {
        private PropertyInfo propertyInfo;
		#region properties

        public PropertyInfo Property { get { return propertyInfo; } private set { propertyInfo = value; } }

        protected override Type ValueType { get { return Property == null ? null : Property.PropertyType; } }
        #endregion

        #region constructor

        public PropertyBinder(MemberInfo member)
            : base(member)
        {
            // The as-cast leaves Property null when a non-property member is passed, and BindValue
            // then does nothing.
            this.Property = member as PropertyInfo;
        }
        #endregion

        public override void BindValue(object instance, object value)
        {
            // Read-only properties are skipped silently instead of throwing.
            if (Property == null || value == null || !Property.CanWrite) return;
            if (CanBind())
            {
                // Conversion targets UnderlyingType, so an int? property receives a boxed int,
                // which reflection accepts for the nullable slot.
                Property.SetValue(instance, ChangeValueType(value, UnderlyingType), null);
            }
            else if (value.GetType() == UnderlyingType)
                Property.SetValue(instance, value, null);
         }
    }
    internal class FieldInfoBinder : MemberInfoBinder
    {
        private FieldInfo fieldInfo;
        #region Properties

        public FieldInfo Field { get { return fieldInfo; } private set { fieldInfo = value; } }

        protected override Type ValueType { get { return Field == null ? null : Field.FieldType; } }
        #endregion

        #region constructor

        public FieldInfoBinder(MemberInfo member)
            : base(member)
        {
            // A non-field member leaves Field null, making BindValue a no-op.
            this.Field = member as FieldInfo;
        }
        #endregion

        public override void BindValue(object instance, object value)
        {
            if (Field == null || value == null) return;
            if (CanBind())
            {
                // Unlike PropertyBinder, there is no writability check before the write.
                Field.SetValue(instance, ChangeValueType(value, UnderlyingType));
            }
            else if (value.GetType() == UnderlyingType)
                Field.SetValue(instance, value);
        }
    }
}
