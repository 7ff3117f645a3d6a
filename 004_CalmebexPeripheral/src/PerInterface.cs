/*
 * Collects receipt fields in memory and then prints them as one block of text through a named
 * template; it also passes through calls to the cash drawer and the customer display. Header
 * fields go in as name/value pairs. Detail and payment rows go in as dictionaries. GetPrintText
 * writes the header first, then every detail row, then every payment row. Printing does not clear
 * the lists, so each print includes everything added to this instance so far.
 */
using System.Collections.Generic;
using System.Text;
using Calmebex.Peripheral.Devices;

namespace Calmebex.Peripheral
{
    /// <summary>
    /// 外设接口：小票打印、钱箱、客显
    /// </summary>
    public class PerInterface
    {
        /// <summary>
        /// 表头字段（名称、值），按加入顺序打印
        /// </summary>
        private readonly List<KeyValuePair<string, string>> masterFields = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// 明细行
        /// </summary>
        private readonly List<Dictionary<string, string>> detailFields = new List<Dictionary<string, string>>();
        /// <summary>
        /// 收款行
        /// </summary>
        private readonly List<Dictionary<string, string>> accountFields = new List<Dictionary<string, string>>();

        /// <summary>
        /// 添加表头字段
        /// </summary>
        public void AddMasterField(string name, string value)
        {
            // Duplicate names are kept; each pair prints as its own line in the order it was
            // added.
            masterFields.Add(new KeyValuePair<string, string>(name, value));
        }

        /// <summary>
        /// 添加一行明细
        /// </summary>
        public void AddDetailField(Dictionary<string, string> detail)
        {
            // The dictionary is stored by reference, so changes made to it before printing still
            // show up in the output.
            detailFields.Add(detail);
        }

        /// <summary>
        /// 添加一行收款
        /// </summary>
        public void AddAccountField(Dictionary<string, string> account)
        {
            accountFields.Add(account);
        }

        /// <summary>
        /// 按打印模板打印已加入的字段
        /// </summary>
        /// <param name="templateName">打印模板名称，如“POS小票打印配置文件”</param>
        public void PrintStyleConfig(string templateName)
        {
            // The text is built at the moment of the call from all fields added so far.
            ReceiptPrinter.Print(templateName, GetPrintText());
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        public void OpenCashBox()
        {
            CashDrawer.Open();
        }

        /// <summary>
        /// 客显输出
        /// </summary>
        public void PosScreenOut(ScreenAType type, string text)
        {
            // The display receives the enum member's name as a string, for example "Total" for
            // ScreenAType.Total, or the Chinese name itself for the members declared with Chinese
            // names.
            CustomerDisplay.Show(type.ToString(), text);
        }

        /// <summary>
        /// 排版：表头每行“名称：值”，明细与收款每行“名称：值”以空格分隔
        /// </summary>
        private string GetPrintText()
        {
            // With no fields added, the result is an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (var field in masterFields)
            {
                sb.AppendLine(field.Key + "：" + field.Value);
            }
            AppendRows(sb, detailFields);
            AppendRows(sb, accountFields);
            return sb.ToString();
        }

        private static void AppendRows(StringBuilder sb, List<Dictionary<string, string>> rows)
        {
            foreach (var row in rows)
            {
                List<string> cells = new List<string>();
                // Cells follow the dictionary's enumeration order, not any fixed column order.
                foreach (var cell in row)
                {
                    cells.Add(cell.Key + "：" + cell.Value);
                }
                // The cells of one row are joined with two spaces. For example, a row with 品名=可乐
                // and 数量=2 prints as "品名：可乐  数量：2". An empty dictionary still produces an empty
                // line.
                sb.AppendLine(string.Join("  ", cells.ToArray()));
            }
        }
    }
}
