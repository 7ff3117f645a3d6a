/*
 * Opens the deposit dialogs modally, one static entry point each: entry uses DepositBillForm,
 * while pick-up and search share DepositQueryForm and differ only in its constructor flag. Each
 * form is disposed by its using block once ShowDialog returns.
 */
namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// 寄存业务：寄存、寄存取货、寄存查询
    /// </summary>
    public static class DoDepositBill
    {
        /// <summary>
        /// 寄存：按销售单录入寄存商品
        /// </summary>
        public static void ShowDepositBill()
        {
            using (DepositBillForm form = new DepositBillForm())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// 寄存取货：选择寄存单后取货
        /// </summary>
        public static void ShowPickUpBill()
        {
            // Passing true selects pick-up mode; ShowDepositSearch passes false to the same form.
            using (DepositQueryForm form = new DepositQueryForm(true))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// 寄存查询
        /// </summary>
        public static void ShowDepositSearch()
        {
            using (DepositQueryForm form = new DepositQueryForm(false))
            {
                form.ShowDialog();
            }
        }
    }
}
