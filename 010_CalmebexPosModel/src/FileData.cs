using System;
using System.Windows.Forms;

using Calmebex.Enums;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 参加promo时，权利条件统计类。
    /// </summary>
    [Serializable]
    public class FileData
    {
         
        /// <summary>
        /// Has no initializer, so it stays null until a bill is assigned.
        /// </summary>
        public BillIndex bill;       

        /// <summary>
        /// Every new instance begins at the Wait (idle) stage.
        /// </summary>
        public RetailState RetailCurrState = RetailState.Wait;

        /// <summary>
        /// 一班次内的销售记录ID
        /// </summary>
        public int Eid = 0;

        /// <summary>
        /// pos号码在数据库内的系统ID
        /// </summary>
        public int posBillNumberID = 0;

        /// <summary>
        /// 本地货币
        /// </summary>
        public string CurrencyName = string.Empty;
         
        /// <summary>
        /// rate
        /// </summary>
        public decimal Rate = 1;

        /// <summary>
        /// 模式
        /// </summary>
        public int BasisType = 0; //default = 0

        // backBillNumberID 针对实体pos的
        public int backBillNumberID = 0;

        public decimal PromoRuleID = 0; //促销规则ID 

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string PromotionMsg = "";

        /// <summary>
        /// 单据类型
        /// </summary>
        public BillTypes BillType = BillTypes.POSBILL;

        /// <summary>
        /// 退货方式
        /// </summary>
        public BuyBackSteps BuyBackType;

        /// <summary>
        /// 单据备注
        /// </summary>
        public string BillDescription = string.Empty;

        /// <summary>
        /// 促销名称
        /// </summary>
        public string promoname = string.Empty;
    }
    
}
