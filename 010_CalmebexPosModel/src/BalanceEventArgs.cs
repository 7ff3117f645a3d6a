/*
 * Carries the finished settlement's BalanceContext to event handlers; the constructor fixes the
 * context and it stays read-only afterwards.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 结算完成事件参数
    /// </summary>
    public class BalanceEventArgs : EventArgs
    {
        public BalanceEventArgs(BalanceContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// 结算上下文
        /// </summary>
        public BalanceContext Context { get; private set; }
    }
}
