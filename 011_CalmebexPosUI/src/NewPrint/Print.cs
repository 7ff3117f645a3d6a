using Calmebex.Peripheral.Devices;

namespace Calmebex.PosUI.NewPrint
{
    /// <summary>
    /// 新打印基类：子类把单据数据整理成 BillData 的 json，再按打印模板输出到小票打印机
    /// </summary>
    /// <typeparam name="T">单据数据类型</typeparam>
    public abstract class Print<T>
    {
        /// <summary>
        /// 打印模板名称
        /// </summary>
        protected string reportName;

        /// <summary>
        /// GetData 生成的打印数据（BillData 的 json）
        /// </summary>
        protected string json;

        protected Print()
        {
        }

        protected Print(string reportName)
        {
            this.reportName = reportName;
        }

        /// <summary>
        /// 整理打印数据，结果放入 json
        /// </summary>
        public abstract void GetData(T data);

        /// <summary>
        /// 按模板打印 json，需要时打开钱箱
        /// </summary>
        /// <param name="openCashBox">是否打开钱箱</param>
        public void PosPrint(bool openCashBox)
        {
            ReceiptPrinter.Print(reportName ?? string.Empty, json);
            if (openCashBox)
            {
                CashDrawer.Open();
            }
        }
    }
}
