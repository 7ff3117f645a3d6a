/*
 * Builds the print payload for an InOutMoneyEntity from a fixed report name, header fields taken
 * from the entity, a column layout and an empty detail list. GetData then serialises that payload
 * to JSON and stores it in the inherited json field.
 */
using System.Collections.Generic;
using Carpa.Web.Ajax;

namespace Calmebex.PosUI.NewPrint.Print
{
    class InOutMoneyBillPrint : Print<InOutMoneyEntity>
    {
        public InOutMoneyBillPrint()
            : base("POS出入款打印配置文件")
        {
        }

        public override void GetData(InOutMoneyEntity inOutMoney)
        {
            BillData myBillData = new BillData();
            myBillData.reportName = "POS出入款打印配置文件";
            myBillData.reportNumber = -1;
            // Every header field is built with an empty middle argument; SerialNo and Total are
            // converted with ToString, and the other values are passed as they are.
            myBillData.masterFields = new MasterField[] { new MasterField("序号", "", inOutMoney.SerialNo.ToString()), 
            new MasterField("职员编号", "", inOutMoney.UserCode), new MasterField("职员名称", "", inOutMoney.Employee), 
            new MasterField("状态", "", inOutMoney.State), new MasterField("时间", "", inOutMoney.Time), 
            new MasterField("POS机编号", "", inOutMoney.PosNumber), 
            new MasterField("POS机名称", "", inOutMoney.PosFullName), new MasterField("金额", "", inOutMoney.Total.ToString()),
                };

            myBillData.detailFields = new DetailField[] { new DetailField("商品名称", "goodsname"), 
            new DetailField("商品原价", "price"), new DetailField("商品编号", "barcode"), 
            new DetailField("数量单位", "number"), new DetailField("单价", "singlePrice"), 
            new DetailField("金额", "money")
            };
          
            DetailData myDetailData = new DetailData();
            // itemCount is set to 1 while itemList is left empty, so the serialised detail section
            // carries no rows.
            myDetailData.itemCount = 1;
            myDetailData.itemList = new List<IDictionary<string, string>>();
            myBillData.detailData = myDetailData;
            string strJson = JavaScriptSerializer.CreateInstance().Serialize(myBillData);
            json=strJson;
        }
    }
}
