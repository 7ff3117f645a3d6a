using Calmebex;
using Calmebex.Enums;
using System.Windows.Forms;
namespace Calmebex.PosModel
{
    /// <summary>
    /// 仓储管理实体
    /// </summary>
    public class Stock
    {
        /// <summary>
        /// 子商品类型
        /// </summary>
        public string ktypeid { get; set; }
        /// <summary>
        /// 仓库id
        /// </summary>
        public int kid { get; set; }
        /// <summary>
        /// 仓库编号
        /// </summary>
        public string usercode { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string fullname { get; set; }
        /// <summary>
        /// 仓库类型
        /// </summary>
        public string stypeid { get; set; }
        /// <summary>
        /// 显示顺序
        /// </summary>
        public int sid { get; set; }
    }
}
