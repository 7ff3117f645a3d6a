using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.Enums;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// 商品资料查询业务逻辑
    /// </summary>
    public class PtypeManager
    {
        /// <summary>
        /// Product lookups. Almost every method passes straight through to the DAL.
        /// </summary>
        private static IPtypeService ptypeService = AbstractDALFactory<IPtypeService>.ChooseFactory();

        /// <summary>
        /// 获取商品大类
        /// </summary>
        /// <returns></returns>
        public static DataTable QueryCategory()
        {
            DataTable categoryList = ptypeService.QueryCategory();
            // An extra "其他" row is always appended, with the other columns left at their defaults;
            // a null table from the service would throw here.
            DataRow row = categoryList.NewRow();
            row["fullname"] = "其他";
            categoryList.Rows.Add(row);
            return categoryList;
        }

        /// <summary>
        /// 判断商品是否是组合商品
        /// </summary>
        /// <param name="pid">商品ID</param>
        /// <returns>true是，false不是</returns>
        public static bool IsCombination(string pid)
        {
            return ptypeService.IsCombination(pid);
        }

        /// <summary>
        /// 判断商品是否是服务商品
        /// </summary>
        /// <param name="pid">商品ID</param>
        /// <returns>true是，false不是</returns>
        public static bool IsService(string pid)
        {
            return ptypeService.IsService(pid);
        }

        /// <summary>
        /// 获取商品资料,选框用
        /// </summary>
        /// <returns></returns>
        public static DataSet GetPtypeDataSet()
        {
            return ptypeService.GetPtypeDataSet();
        }

        /// <summary>
        /// 根据条件库存查询商品
        /// </summary>
        /// <param name="strFilter"></param>
        /// <param name="isTransher"></param>
        /// <returns></returns>
        public static DataSet GetPtypeWithCondition(string strFilter, int isTransher)
        {
            return ptypeService.GetPtypeWithCondition(strFilter, isTransher);
        }

        /// <summary>
        /// 根据条件查询商品帐和商品科目
        /// </summary>
        /// <param name="Filter">查询条件语句</param>
        /// <param name="isElecCodeQuery">是否是电子码查询</param>
        /// <param name="inputCodeType">输入条码类型，参考PosInputCodeEnum的枚举成员</param>
        /// <returns></returns>
        public static DataSet GetPtypeWithFilter(string Filter, bool isElecCodeQuery, int inputCodeType)
        {
            // The wildcard search way matches the input as typed (% and _ act as wildcards);
            // any other way wraps it in % for a fuzzy match.
            return ptypeService.GetPtypeWithFilter(Filter, isElecCodeQuery, inputCodeType, PosConfigInfo.codesearchway != (int)PosCodeSearchWayEnum.WildcardQueries);
        }

        /// <summary>
        /// 根据PID查询子商品
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static DataSet GetPtypeWithPid(int pid)
        {
            return ptypeService.GetPtypeWithPid(pid);
        }

        /// <summary>
        /// 称重商品获取
        /// </summary>
        /// <param name="filterStr"></param>
        /// <returns></returns>
        public static DataTable SearchScalePtypeInfo(string filterStr)
        {
            return ptypeService.SearchScalePtypeInfo(filterStr);
        }
        /// <summary>
        /// A second scale-product search, delegated unchanged to the matching service call.
        /// </summary>
        public static DataTable SearchScalePtypeInfo1(string filterStr)
        {
            return ptypeService.SearchScalePtypeInfo1(filterStr);
        }

        /// <summary>
        /// 查询拼音商品
        /// </summary>
        /// <param name="ShortCut"></param>
        /// <returns></returns>
        public static DataTable GetPtypeWithShortCut(string ShortCut)
        {
            return ptypeService.GetPtypeWithShortCut(ShortCut);
        }

        /// <summary>
        /// 判断商品是否可以变价
        /// </summary>
        /// <param name="pid">商品pid</param>
        /// <param name="saleprice">条码中的价格</param>
        /// <returns></returns>
        public static DataRow JudgePricePermit(string pid, decimal saleprice)
        {
            return ptypeService.JudgePricePermit(pid, saleprice);
        }

        /// <summary>
        /// 单位售价的价格限制检查（结算前），列：fullname、recamgstypebuyprice、lowsaleprice、topsaleprice、avgcostprice，
        /// 以及超出限制标记 lowlastbuyprice、lowlowestsaleprice、highhighestsaleprice、lowavgcostprice（1 为超出）
        /// </summary>
        public static DataRow JudgePricePermit(string pid, string kid, string unitId, decimal saleprice)
        {
            return ptypeService.JudgePricePermit(pid, kid, unitId, saleprice);
        }

        /// <summary>
        /// 券的适用商品是否包含该商品
        /// </summary>
        public static bool IsApplyPtype(string pid, string suitePTypeId)
        {
            return ptypeService.IsApplyPtype(pid, suitePTypeId);
        }

        /// <summary>
        /// 获取自定义赠送项目资料GetFreeItems
        /// </summary>
        /// <param name="customitemid"></param>
        /// <param name="customitemfrom"></param>
        /// <returns></returns>
        public static DataTable GetFreeItems(int customitemid, int customitemfrom)
        {
            return ptypeService.GetFreeItems(customitemid, customitemfrom);
        }

        /// <summary>
        /// 获取称重条码源
        /// </summary>
        /// <returns></returns>
        public static WeighBeanConfig GetWeighBeamSource()
        {
            // Returns null when no scale-barcode config row exists, and otherwise takes only the
            // first row.
            WeighBeanConfig weighBeanConfig = new WeighBeanConfig();
            DataTable weighBeamDT = ptypeService.GetWeighBeamSource();

            if (weighBeamDT == null || weighBeamDT.Rows.Count < 1)
                return null;

            weighBeanConfig.RecogniseAmount = weighBeamDT.Rows[0]["recogniseamount"].ToString();
            weighBeanConfig.RecogniseCode = weighBeamDT.Rows[0]["recognisecode"].ToString();
            weighBeanConfig.CodingAmount = weighBeamDT.Rows[0]["codingamount"].ToString();
            weighBeanConfig.PriceAmount = weighBeamDT.Rows[0]["priceamount"].ToString();
            weighBeanConfig.WeightAmount = weighBeamDT.Rows[0]["weightamount"].ToString();
            weighBeanConfig.XiaoYanAmount = weighBeamDT.Rows[0]["xiaoyanamount"].ToString();

            return weighBeanConfig;
        }

        /// <summary>
        /// 判断商品是否为序列号商品
        /// </summary>
        /// <param name="pid">商品ID</param>
        /// <returns>true是，false不是</returns>
        public static bool IfPtypeSerial(string pid)
        {
            return ptypeService.IfPtypeSerial(pid);
        }

        /// <summary>
        /// 判断商品是否是靓号商品
        /// </summary>
        /// <param name="pid">商品ID</param>
        /// <returns>true是，false不是</returns>
        public static bool IsGoodNumberPtype(string pid)
        {
            return ptypeService.IsGoodNumberPtype(pid);
        }

        /// <summary>
        /// 获取商品图片路径
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public static string GetPtypePicFilename(string pid)
        {
            DataRow row = ptypeService.GetPtypePicFilename(pid);
            // Products with no row get an empty file name rather than null.
            if (row == null)
                return "";
            return row["imgfilename"].ToString();
        }

        /// <summary>
        /// 更改商品的图片名称
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="filename"></param>
        public static void UpdatePicFilename(long pid, string filename)
        {
            ptypeService.UpdatePicFilename(pid, filename);
        }

        /// <summary>
        /// 获取广告图片
        /// </summary>
        /// <returns></returns>
        public static List<string> GetPosAdvertismentFilename()
        {
            return ptypeService.GetPosAdvertismentFilename();
        }

        /// <summary>
        /// 删除广告图片表
        /// </summary>
        public static void DeleteAdvPic()
        {
            ptypeService.DeleteAdvPic();
        }

        /// <summary>
        /// 更改Pos机广告图片名称
        /// </summary>
        /// <param name="filename"></param>
        public static void UpdateAdvPicFilename(string filename)
        {
            ptypeService.UpdateAdvPicFilename(filename);
        }

        /// <summary>
        /// 本地是否存在图片路径
        /// </summary>
        /// <returns></returns>
        public static bool ExistsPtypePic()
        {
            return ptypeService.ExistsPtypePic();
        }

        /// <summary>
        /// Removes the stored picture name for the given product and file.
        /// </summary>
        public static void DeletedPicFilename(int pid, string filename)
        {
            ptypeService.DeletedPicFilename(pid, filename);
        }

        /// <summary>
        /// 查询商品售价查询价格规则，查询到则返回价格，没查询到则返回0
        /// </summary>
        /// <param name="pid">商品pid</param>
        /// <param name="pricebillindexid">当期价格单pricebillindexid</param>
        /// <param name="freeid">批号id</param>
        /// <param name="unitid">单位Id</param>
        /// <returns></returns>
        public static decimal GetPriceRuleInfo(string pid, int pricebillindexid, int freeid, int unitid)
        {
            return ptypeService.GetPriceRuleInfo(pid, pricebillindexid, freeid, unitid);
        }

    }
}
