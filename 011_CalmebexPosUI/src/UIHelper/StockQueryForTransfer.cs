/*
 * Checks an entered goods quantity against the stock count read through a StockQueryFrm query and,
 * when stock is short, offers a transfer request. GetStockGoodsCount builds its query form from
 * the shared static retail field, so that field must be set first.
 */
using Calmebex.MessageBoxForm;
using System.Windows.Forms;

namespace Calmebex.PosUI.UIHelper
{
   static class StockQueryForTransfer
    {
       private static RetailForm retail;
        public static void NewStockQueryForTransfer(RetailForm Retail)
        {
            retail = Retail;
          
        }
        //检查录入数量和实际库存的情况
       internal static bool? CheckEditGoodsCountIsEnough(decimal goodsCount,string filter,RetailForm retailForm)
       {
           retail = retailForm;
           decimal? stockGoodsCount = GetStockGoodsCount(filter);
          // A null count returns null instead of a verdict; otherwise 5 entered against 3 in stock
          // returns false, 3 against 3 returns true.
          if(stockGoodsCount!=null)
          {
             if(goodsCount > stockGoodsCount && stockGoodsCount != null)
              return false;
              else
              return true;
            }
            return null;
            
       }
       /// <summary>
       /// 调货模块
       /// </summary>
       internal static void TransferGoods(decimal goodsCount, string filter,RetailForm retailForm)
       {

           DialogResult result = ExtMessageBox.Show("当前商品'" + filter + "'库存不足，是否发起调货申请？", "消息提示", MessageBoxButtons.YesNo);
           if (result != DialogResult.Yes)
               return;
           //本地库存不足，赋值本店库存
            decimal checkStockGoodsCount = (decimal)GetStockGoodsCount(filter);
            //计算应计入库存的数量
            decimal queryStockGoodsCount = goodsCount - checkStockGoodsCount;
            //打开窗体查询库存
            StockQueryFrm frm = new StockQueryFrm(queryStockGoodsCount, filter,retailForm);
            // The dialog receives the shortfall: 10 entered with 4 in stock asks for 6.
            frm.ShowDialog();
            return;
       }
       private static decimal? GetStockGoodsCount(string filter)
       {
           StockQueryFrm stockQuery = new StockQueryFrm(filter, retail);
           decimal? goodsCount = stockQuery.QueryGoodsCount();
           // The query form exists only to read the count and is disposed before returning.
           stockQuery.Dispose();
           return goodsCount;
       }
    }
}
