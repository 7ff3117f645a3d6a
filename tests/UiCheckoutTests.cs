/*
 * Checkout tests for scan-code payments and member-card rules. The constructor installs a POS
 * config with ID 7 and Dispose invalidates it, so the cached config lives only for one test. The
 * WeChat test uses the MicroPay stub, which declines a code until the test marks it paid. The
 * AllInPay test starts a PosServer on a free port, points API_URL at its allinpay route for the
 * duration, and restores the URL and removes the data directory in finally.
 */
using System;
using System.IO;
using System.Net;
using Calmebex.CarpaServer;
using Calmebex.PosBLL;
using Calmebex.PosModel;
using Calmebex.PosUI.AllInPay;
using Calmebex.PosUI.Balance.Helper;
using Calmebex.PosUI.UIHelper;
using Calmebex.WxPayAPI;
using Xunit;

namespace Calmebex.Tests
{
    /// <summary>
    /// 011 结算部分（U3）：扫码支付（微信、易支付经 stubs/PosServer 网关）与储值卡/积分收款规则。
    /// 与 DalTests 同一集合（不并行），因为这里直接设置 PosConfigInfo 缓存。
    /// </summary>
    [Collection("DalTests")]
    public class UiCheckoutTests : IDisposable
    {
        public UiCheckoutTests()
        {
            // ID 7 reappears as the leading digit of the AllInPay request number, which is
            // asserted with StartsWith("7").
            PosConfigInfo.SetPosConfig(new PosConfigInfoMD { ID = 7, UserCode = "P07", FullName = "七号机" });
        }

        public void Dispose()
        {
            PosConfigInfo.InvalidateCache();
        }

        [Fact]
        public void WxPay_DeclinedUntilTestMarksCodePaid_ThenQueryAndCancel()
        {
            string tradeNo;
            // A code that was never marked paid is declined: Wxpay returns 0, and querying its
            // trade number also returns 0.
            Assert.Equal(0, PayBalanceHelper.Wxpay("12.30", "134500000000000001", out tradeNo));
            Assert.Equal(0, PayBalanceHelper.WxPayLoopQuery(tradeNo));

            // Only this second code is marked paid; the first code stays declined.
            MicroPay.MarkPaid("134500000000000002");
            Assert.Equal(1, PayBalanceHelper.Wxpay("12.30", "134500000000000002", out tradeNo));
            // Wxpay also stores the trade number in the static out_trade_no, which is the order
            // that the argument-less WxPayCancel acts on.
            Assert.Equal(tradeNo, PayBalanceHelper.out_trade_no);
            Assert.Equal(1, PayBalanceHelper.WxPayLoopQuery(tradeNo));

            // 撤销最近一笔后查单不再是已付
            PayBalanceHelper.WxPayCancel();
            Assert.Equal(0, PayBalanceHelper.WxPayLoopQuery(tradeNo));
        }

        [Fact]
        public void AllInPay_GatewayDeclines_PaidOrderIsQueriedAndRefundedOnce()
        {
            int port = TestEnv.FreePort();
            string dataDir = Path.Combine(Path.GetTempPath(), "u3pay-" + Guid.NewGuid().ToString("N"));
            PosServer server = PosServer.Start(port, dataDir);
            // API_URL is a static setting, so it is saved here and restored in finally, which
            // keeps later tests off this short-lived server.
            string oldUrl = AppConstants.API_URL;
            try
            {
                AppConstants.API_URL = server.Url + "allinpay";
                string reqsn, trxid, trxamt;
                Assert.Equal(0, PayBalanceHelper.AllInPay("8.50", "134500000000000003", out reqsn, out trxid, out trxamt));
                // The amount is sent in cents: "8.50" becomes "850".
                Assert.Equal("850", trxamt);
                Assert.Equal(reqsn, PayBalanceHelper.out_trade_no);
                Assert.StartsWith("7", reqsn);

                using (WebClient client = new WebClient())
                    client.UploadString(server.Url + "__test/setpaid?reqsn=" + reqsn, "");
                Assert.Equal(1, PayBalanceHelper.AllInPayLoopQuery(reqsn, trxid, ""));

                string refundNo, refundTrxid;
                // The first refund of the paid order succeeds with its own refund number. A second
                // refund of the same order returns 0, so the money goes back only once.
                Assert.Equal(1, PayBalanceHelper.AllInPayRefund("8.50", reqsn, out refundNo, out refundTrxid));
                Assert.NotEqual(reqsn, refundNo);
                Assert.Equal(0, PayBalanceHelper.AllInPayRefund("8.50", reqsn, out refundNo, out refundTrxid));
            }
            finally
            {
                AppConstants.API_URL = oldUrl;
                server.Stop();
                // An IOException while deleting the data directory is ignored, so cleanup cannot
                // replace the test's own outcome.
                try { Directory.Delete(dataDir, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void VipCardCheck_StoredValueAndPointsLimits()
        {
            // The checks run in order: missing card, not a stored-value card, then balance. The
            // balance passes when it equals the amount (9.99 for 9.99) and fails when it is short
            // (9.99 for 10).
            Assert.Equal("未录入会员卡信息！", BalanceHelper.CheckCanBalanceByVipCard(null, 10m));

            VipCardInfo card = new VipCardInfo { IsCz = "0" };
            Assert.Equal("该会员卡不是储值卡！", BalanceHelper.CheckCanBalanceByVipCard(card, 10m));

            card.IsCz = "1";
            card.stypeczyemoney = 9.99m;
            Assert.Equal("该会员卡余额不足！", BalanceHelper.CheckCanBalanceByVipCard(card, 10m));
            Assert.Equal("", BalanceHelper.CheckCanBalanceByVipCard(card, 9.99m));
            // When the third argument is false, the balance is not checked, so 10 is accepted
            // against a balance of 9.99.
            Assert.Equal("", BalanceHelper.CheckCanBalanceByVipCard(card, 10m, false));

            // 积分收款：不看储值，按可兑金额限额
            VipCardInfo points = new VipCardInfo { IsCz = "0", PayFlag = "jfpay", JFPayTotal = 5 };
            // With PayFlag "jfpay", IsCz is not checked and the amount is compared with
            // JFPayTotal: 6 exceeds 5 and is rejected, while 5 is accepted.
            Assert.Equal("积分收款金额超过会员卡积分可兑换金额！", BalanceHelper.CheckCanBalanceByVipCard(points, 6m));
            Assert.Equal("", BalanceHelper.CheckCanBalanceByVipCard(points, 5m));
        }
    }
}
