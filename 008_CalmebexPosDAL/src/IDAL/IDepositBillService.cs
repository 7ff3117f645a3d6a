using System;
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Deposited goods (寄存): one record per sale bill and one per deposited sale line, with the
    /// deposited and picked-up quantities.
    /// </summary>
    public interface IDepositBillService
    {
        /// <summary>
        /// The deposit line of a sale line of the given bill, or null.
        /// </summary>
        DataRow GetPickUpBillDetail(int posBillNumberId, int id, int pid, int unitid);
        /// <summary>
        /// The deposit line of a sale line (id = PosSaleBill.id), or null.
        /// </summary>
        DataRow GetDepositBillDetail(int id, int pid, int unitid);
        /// <summary>
        /// Sale lines of a bill with goods data, filtered by code, name or barcode.
        /// </summary>
        DataTable GetSaleGoodsDetail(string posBillNumberId, string filter);
        /// <summary>
        /// Inserts or updates the header and each line of a deposit or pick-up.
        /// </summary>
        bool SaveBill(DepositBillIndex bill);
        /// <summary>
        /// Deposited sale bills between two deposit times, with summed quantities.
        /// </summary>
        DataTable GetDepositBills(DateTime from, DateTime to, string billCode);
        /// <summary>
        /// The deposit header of a sale bill, or null.
        /// </summary>
        DataRow GetDepositBillIndex(int posBillNumberId);
        /// <summary>
        /// Deposit headers not uploaded yet.
        /// </summary>
        DataTable GetNotUploadedBills();
        /// <summary>
        /// Deposit lines of a bill.
        /// </summary>
        DataTable GetDepositBillDetails(int posBillNumberId);
        /// <summary>
        /// Marks a deposit bill as uploaded.
        /// </summary>
        void SetUploaded(int posBillNumberId);
    }
}
