/*
 * Plain data holder for one record: an int id plus seven strings for code, names, bank fields,
 * PyCode and type name. Each property reads and writes its private field directly, so null, empty
 * or duplicate values pass through unchecked.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 经手人实体
    /// </summary>
    [Serializable]
    public class Ac_Items
    {
        /// <summary>
        /// Field names differ from their properties only by case or spelling (nid behind nId).
        /// Because the class is [Serializable], .NET binary serialization records these private
        /// field names, so renaming one changes the serialized form.
        /// </summary>
        private int nid;
        private string usercode;
        private string fullname;
        private string name;
        private string createbank;
        private string banktype;
        private string pycode;
        private string typename;

        /// <summary>
        /// 对应:NID
        /// </summary>
        public int nId
        {
            get { return nid; }
            set { nid = value; }
        }

        /// <summary>
        /// 对应:UserCode
        /// </summary>
        public string UserCode
        {
            get { return usercode; }
            set { usercode = value; }
        }

        /// <summary>
        /// 对应:FullName
        /// </summary>
        public string FullName
        {
            get { return fullname; }
            set { fullname = value; }
        }

        /// <summary>
        /// 对应:Name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 对应:CreateBank
        /// </summary>
        public string CreateBank
        {
            get { return createbank; }
            set { createbank = value; }
        }

        /// <summary>
        /// 对应:BankType
        /// </summary>
        public string BankType
        {
            get { return banktype; }
            set { banktype = value; }
        }

        /// <summary>
        /// 对应:PYCode
        /// </summary>
        public string PyCode
        {
            get { return pycode; }
            set { pycode = value; }
        }

        /// <summary>
        /// 对应:TypeName
        /// </summary>
        public string TypeName
        {
            get { return typename; }
            set { typename = value; }
        }
    }
}
