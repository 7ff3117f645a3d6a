using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;
namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Product lookup, product and advert picture upkeep, and per-product flags.
    /// </summary>
    public interface IPtypeService
    {
        /// <summary>
        /// Product category list.
        /// </summary>
        DataTable QueryCategory();
        IList<Ptype> GetPtypeList();
        DataSet GetPtypeDataSet();
        /// <summary>
        /// isTransher defaults to 0, so callers that omit it get the default filtering.
        /// </summary>
        DataSet GetPtypeWithCondition(string strFilter,int isTransher=0);
        /// <summary>
        /// isElecCodeQuery, inputCodeType and codevague change how Filter is matched against
        /// product codes.
        /// </summary>
        DataSet GetPtypeWithFilter(string Filter, Boolean isElecCodeQuery, int inputCodeType, Boolean codevague);
        /// <summary>
        /// 查询是电子秤商品
        /// </summary>
        /// <param name="filterStr"></param>
        /// <returns></returns>
        DataTable SearchScalePtypeInfo(string filterStr);
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="filterStr"></param>
        /// <returns></returns>
        DataTable SearchScalePtypeInfo1(string filterStr);
        /// <summary>
        /// 获取赠品信息
        /// </summary>
        /// <param name="customitemid"></param>
        /// <param name="customitemfrom"></param>
        /// <returns></returns>
        DataTable GetFreeItems(int customitemid, int customitemfrom);

        /// <summary>
        ///获取称重天平，读取数据源 
        /// </summary>
        /// <returns></returns>
        DataTable GetWeighBeamSource();

        /// <summary>
        /// 价格拦截
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="saleprice"></param>
        /// <returns></returns>
        DataRow JudgePricePermit(string pid, decimal saleprice);
        /// <summary>
        /// Price limits of one unit of the goods against a unit sale price (1 = the limit is broken).
        /// </summary>
        DataRow JudgePricePermit(string pid, string kid, string unitId, decimal saleprice);
        /// <summary>
        /// Whether a coupon's applicable goods entry (a pid, a goods code, or 00000 for all) covers the goods.
        /// </summary>
        bool IsApplyPtype(string pid, string suitePTypeId);

        /// <summary>
        /// 检查输入的商品是否养号管理
        /// </summary>
        /// <param name="pid">商品id</param>
        /// <returns></returns>
        bool IfPtypeSerial(string pid);

        /// <summary>
        /// 检查输入的商品是否为电子货名
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool IsGoodNumberPtype(string pid);

        /// <summary>
        ///获取该商品的图片路径
        /// </summary>
        ///  /// <param name="pid"></param>
        /// <returns></returns>
        DataRow GetPtypePicFilename(string pid);

        /// <summary>
        /// 更新图片图片
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="filename">文件名</param>
        void UpdatePicFilename(long pid,string filename);

        /// <summary>
        ///广告图片名称 
        /// </summary>
        /// <returns></returns>
        List<string> GetPosAdvertismentFilename();

        /// <summary>
        /// 删除广告图
        /// </summary>
        void DeleteAdvPic();

        /// <summary>
        /// 更新广告图
        /// </summary>
        /// <param name="filename"></param>
        void UpdateAdvPicFilename(string filename);

        /// <summary>
        /// 判断商品中是否存在图片路径
        /// </summary>
        /// <returns></returns>
        bool ExistsPtypePic();

        /// <summary>
        /// 清除过期的文件
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="filename"></param>
        void DeletedPicFilename(int pid, string filename);

        /// <summary>
        /// 获取快捷键产品
        /// </summary>
        /// <param name="ShortCut"></param>
        /// <returns></returns>
        DataTable GetPtypeWithShortCut(string ShortCut);
        /// <summary>
        /// 根据Pid获取ptype
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        DataSet GetPtypeWithPid(int pid);

        /// <summary>
        /// 获取该商品是否为服务性商品
        /// </summary>
        /// <returns></returns>
        bool IsService(string pid);

        /// <summary>
        /// 是否为组合商品
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool IsCombination(string pid);

        /// <summary>
        /// 应用有效的优价券
        /// </summary>
        decimal GetPriceRuleInfo(string pid, int pricebillindexid, int freeid, int unitid);
    }
}
