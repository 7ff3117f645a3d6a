/*
 * Holds one member card type: id, discount rate, discount type, validity type and length, several
 * flag fields, name, comment and a decimal give amount. Every field except the last is a string,
 * so numbers and flag codes such as 0 and -1 arrive as text. Nothing here parses or range-checks
 * them, so readers must convert them and handle null or empty values themselves.
 */
using System;

namespace Calmebex.PosModel.Vip
{
    [Serializable]
    public class VipCardTypeInfo
    {
        private string _vipcardtypeid;//会员类型自动编号
        private string _cardtypediscount;//折扣率
        /// <summary>
        /// The comment says empty means 0, but this class does not apply that default. The getter
        /// returns null or empty exactly as stored.
        /// </summary>
        private string _discounttype;//折扣类型 0-正常 1-特价 （为空默认为0）
        private string _validtype;//ValidType 卡片有效期类型 0 按天 1 按月 2 按长日期
        /// <summary>
        /// As a string, "-1" matches only the exact text. Any other spelling of minus one compares
        /// unequal under ordinal string comparison.
        /// </summary>
        private string _ifjf;//IfJf 是否积分 0 不积分 －1 积分
        private string _validdate;//ValidDate 有效天数
        private string _yh;//YH 优惠 0 无 -1 有优惠
        private string _jf;//JF 积分 0 无 -1	有积分
        private string _vd;//VD 是否打印储值卡小票 0 不打印 -1 打印
        private string _vipcardtypename;//会员卡类型名称
        private string _comment;//备注
        /// <summary>
        /// The only non-string field, so it is 0 rather than null when unset.
        /// </summary>
        private decimal _givecent;//赠送金额

        /// <summary>
        /// Property names are the field names without the leading underscore, all lower case, so
        /// code that binds by name must use these exact spellings.
        /// </summary>
        public string vipcardtypeid
        {
            get { return this._vipcardtypeid; }
            set { this._vipcardtypeid = value; }
        }
        public string cardtypediscount
        {
            get { return this._cardtypediscount; }
            set { this._cardtypediscount = value; }
        }
        public string discounttype
        {
            get { return this._discounttype; }
            set { this._discounttype = value; }
        }
        public string validtype
        {
            get { return this._validtype; }
            set { this._validtype = value; }
        }
        public string ifjf
        {
            get { return this._ifjf; }
            set { this._ifjf = value; }
        }
        public string validdate
        {
            get { return this._validdate; }
            set { this._validdate = value; }
        }
        public string yh
        {
            get { return this._yh; }
            set { this._yh = value; }
        }
        public string jf
        {
            get { return this._jf; }
            set { this._jf = value; }
        }
        public string vd
        {
            get { return this._vd; }
            set { this._vd = value; }
        }
        public string vipcardtypename
        {
            get { return this._vipcardtypename; }
            set { this._vipcardtypename = value; }
        }
        public string comment
        {
            get { return this._comment; }
            set { this._comment = value; }
        }
        public decimal givecent
        {
            get { return this._givecent; }
            set { this._givecent = value; }
        }
    }
}
