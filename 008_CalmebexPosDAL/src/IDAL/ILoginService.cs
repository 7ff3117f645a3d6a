/*
 * Declares user and master sign-in by password, a user's minimum sale value, and draft bill checks
 * and deletions by employee id.
 */
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    public interface ILoginService
    {
        //登录
        DataTable Login(string UserCode, string PassWord);

        decimal GetSaleMinValue(string UserCode);

        bool CheckNotSelfDarftBill(string Eid);

        void DeleteDraftBill();

        void DeleteOtherDraftBill(string EId);

        DataRow LoginMaster(string FullName, string PassWord);
    }
}
