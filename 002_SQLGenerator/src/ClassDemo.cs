/*
 * Serves as a version entry that GenerateSql can find through its two constants. For the pair
 * 0.0/0.0, its POS method returns one fixed insert and its master method returns empty text.
 */
using System.Linq;
using System.Text;

namespace SQLGenerator
{
    /// <summary>
    /// 演示用例类，演示SQL文件生成部分。
    /// </summary>
    internal class ClassDemo
    { 
        public const string PosVersion = "0.0";//这个常量定义的是本次生成SQL文件对应的POS版本
        public const string PosVersionSuffix = "0.0";//这个常量定义的是本次生成SQL文件对应的POS版本再细分的版本。如果无细分的版本，填0.0即可。

        public StringBuilder GeneratePosSql()
        {
            return new StringBuilder().Append("insert into Ac_Currency VALUES(6,'005','欧元1',8.24,0)");
        }

        public StringBuilder GenerateMasterPosSql()
        {
            return new StringBuilder().Append("");
        }
    }
}
