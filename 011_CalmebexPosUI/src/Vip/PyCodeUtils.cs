/*
 * Builds a mnemonic code from text. ASCII letters and digits are kept and uppercased, and other
 * ASCII is dropped. Any other character is encoded as GB2312, and its two-byte code is mapped to a
 * letter by finding which areaCodes range it falls into.
 */
using System.Text;

namespace Calmebex.PosUI.Vip
{
    /// <summary>
    /// 拼音助记码
    /// </summary>
    public static class PyCodeUtils
    {
        /// <summary>
        /// GB2312 一级汉字各声母区间的起始区位码（按拼音排序）
        /// </summary>
        private static readonly int[] areaCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481 };
        /// <summary>
        /// Parallel to areaCodes: both hold 23 entries, and letters[i] is the letter for the range
        /// that starts at areaCodes[i].
        /// </summary>
        private const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";
        /// <summary>
        /// 一级汉字区的结束区位码
        /// </summary>
        private const int areaEnd = 55289;

        /// <summary>
        /// 取字符串的拼音首字母：汉字取声母首字母，字母和数字原样保留，其余字符跳过
        /// </summary>
        /// <param name="text">文字</param>
        /// <param name="lowerCase">是否返回小写</param>
        /// <param name="maxLength">最大长度，0 为不限</param>
        public static string GetPinyinCode(string text, bool lowerCase, int maxLength)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                // The length check runs before each character, so maxLength 3 stops after the
                // third appended letter; 0 or a negative value means no limit.
                if (maxLength > 0 && sb.Length >= maxLength) break;
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c)) sb.Append(char.ToUpper(c));
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                if (bytes.Length < 2) continue;
                int code = bytes[0] * 256 + bytes[1];
                // Codes below the first range start or above areaEnd add nothing.
                if (code < areaCodes[0] || code > areaEnd) continue;
                // Scanning from the last range down, the first start not above code picks the
                // letter: a code of 45300 is below 45761 but at least 45253, so i is 1 and B is
                // appended.
                for (int i = areaCodes.Length - 1; i >= 0; i--)
                {
                    if (code >= areaCodes[i])
                    {
                        sb.Append(letters[i]);
                        break;
                    }
                }
            }
            return lowerCase ? sb.ToString().ToLower() : sb.ToString();
        }
    }
}
