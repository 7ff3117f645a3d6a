/*
 * Settings record linking this POS to a server-side set of books. It holds the sync web service
 * URL, server database and ServerZTName, local database name, branch, KID and PosId, along with
 * IsUseing, IsSelect, CreateTime and IsNewUpdate. Every property reads and writes its private
 * field directly, with no validation. Unlike most models in this namespace, it carries no
 * Serializable attribute.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// POS—ZT模型
    /// </summary>
    public class PosZTInfoModel
    {
        //同步服务
        private string webServiceUrl;
        //服务器数据库名
        private string serverDbName;
        //服务器中账套名
        private string serverZTName;
        //本地数据库名
        private string posDbName;
        //分店
        private string branchCode;
        //账套ID
        private int kID;
        //收款机ID
        private int posId;
        /// <summary>
        /// 启用
        /// </summary>
        private bool isUsed;
        /// <summary>
        /// 选择
        /// </summary>
        private bool isSelect;



        //创建时间
        private DateTime createTime;

        public string WebServiceUrl
        {
            get { return webServiceUrl; }
            set { webServiceUrl = value; }
        }
        public string ServerDbName
        {
            get { return serverDbName; }
            set { serverDbName = value; }
        }
        public string ServerZTName
        {
            get { return serverZTName; }
            set { serverZTName = value; }
        }
        public string PosDbName
        {
            get { return posDbName; }
            set { posDbName = value; }
        }
        public string BranchCode
        {
            get { return branchCode; }
            set { branchCode = value; }
        }
        /// <summary>
        /// KID and PosId default to 0 when they are never assigned.
        /// </summary>
        public int KID
        {
            get { return kID; }
            set { kID = value; }
        }
        public int PosId
        {
            get { return posId; }
            set { posId = value; }
        }
        /// <summary>
        /// IsUseing is backed by the field isUsed, so the property name does not match the field
        /// name.
        /// </summary>
        public bool IsUseing
        {
            get { return isUsed; }
            set { isUsed = value; }
        }
        public bool IsSelect
        {
            get { return isSelect; }
            set { isSelect = value; }
        }

        /// <summary>
        /// CreateTime holds DateTime.MinValue until it is assigned.
        /// </summary>
        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }
        /// <summary>
        /// 判断ZT文件是否最高版本 1:最新版本 0:非最新
        /// </summary>
        private int isNewUpdate;

        /// <summary>
        /// IsNewUpdate is an int rather than a bool. Its field comment gives 1 for the newest
        /// version and 0 otherwise, and any other value is stored unchecked.
        /// </summary>
        public int IsNewUpdate
        {
            get { return isNewUpdate; }
            set { isNewUpdate = value; }
        }
    }
}
