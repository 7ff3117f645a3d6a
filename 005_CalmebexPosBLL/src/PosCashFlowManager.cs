/*
 * Business layer for the register's cash float ledger. Writes and reads go through one
 * IPosCashFlowService from the DAL factory. CashTotal is rounded with DigitUtils.ToTotal before an
 * add or update and after a read, and the summed float is rounded the same way.
 */
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// Pos机现金流水账业务逻辑
    /// </summary>
    public class PosCashFlowManager
    {
        /// <summary>
        /// Shared by every method, so each one reads and writes the same ledger store.
        /// </summary>
        private static IPosCashFlowService posCashFlowService = AbstractDALFactory<IPosCashFlowService>.ChooseFactory(); //注入Dal接口

        /// <summary>
        /// 增加POS机一条现金流水账信息
        /// </summary>
        /// <param name="posCashFlow">POS机现金流水账PosCashFlow实体对象</param>
        public static void AddPosCashFlow(PosCashFlow posCashFlow)
        {
            // Rounded on the entity before storage, so the stored value matches what later reads
            // report.
            posCashFlow.CashTotal = DigitUtils.ToTotal(posCashFlow.CashTotal);
            posCashFlowService.AddPosCashFlow(posCashFlow);
        }

        /// <summary>
        /// 更新现金流水账
        /// </summary>
        /// <remarks>此方法注意线程安全</remarks>
        /// <param name="posCashFlow">POS机现金流水账PosCashFlow实体对象</param>
        public static void UpdatePosCashFlow(PosCashFlow posCashFlow)
        {
            // Same rounding as the add, so that updated and new rows agree.
            posCashFlow.CashTotal = DigitUtils.ToTotal(posCashFlow.CashTotal);
            posCashFlowService.UpdatePosCashFlow(posCashFlow);
        }

        /// <summary>
        /// 获取POS备用金汇总
        /// </summary>
        /// <returns>POS备用金汇总数</returns>
        public static decimal GetPosCashFlowTotal()
        {
            // The sum from the service is rounded again here, because the total of rounded rows
            // may still carry extra digits.
            return DigitUtils.ToTotal(posCashFlowService.GetPosCashFlowTotal());
        }

        /// <summary>
        /// Returned without any change or rounding.
        /// </summary>
        public static int GetPosCashFlowCount()
        {
            return posCashFlowService.GetPosCashFlowCount();
        }

        /// <summary>
        /// 获取最近一条不为空的POS机现金流水账信息
        /// </summary>
        /// <returns>POS机现金流水账PosCashFlow实体对象</returns>
        public static PosCashFlow GetCurrentPosCash()
        {
            PosCashFlow posCashFlow = posCashFlowService.GetCurrentPosCash();
            // No current record gives null back, and no rounding is attempted on it.
            if (posCashFlow == null)
                return posCashFlow;
            posCashFlow.CashTotal = DigitUtils.ToTotal(posCashFlow.CashTotal);
            return posCashFlow;
        }
    }
}
