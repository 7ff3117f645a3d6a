/*
 * Serializable record of one day-balance entry, holding the day, branch, POS id, logged-in user
 * and log time, with nullable ids and dates. An instance can be created empty and filled through
 * its properties, or set in one step with the six-argument constructor. Equality and hashing
 * depend on ID alone. Two entries with the same ID but different days or branches therefore
 * compare equal and collide in hash-based collections. Clone keeps that identity.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 数据实体类DayBanalcesModel 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class DayBanalcesModel : ICloneable
    {

        #region  构造函数
        public DayBanalcesModel()
        {
        }

        /// <summary>
        /// Copies each argument into its backing field, and null is accepted for every parameter.
        /// </summary>
        public DayBanalcesModel(
            int? id,
            DateTime? ofday,
            string branchcode,
            int? posid,
            string etypeid,
            DateTime? logtime)
        {
            this.ID = id;
            this.OfDay = ofday;
            this.BranchCode = branchcode;
            this.PosID = posid;
            this.ETypeid = etypeid;
            this.logTime = logtime;
        }
        #endregion  构造函数



        #region Model

        private int? _id;
        private DateTime? _ofday;
        private string _branchcode;
        private int? _posid;
        private string _etypeid;
        private DateTime? _logtime;

        /// <summary>
        /// 流水
        /// </summary>
        public int? ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 库存日
        /// </summary>
        public DateTime? OfDay
        {
            set { _ofday = value; }
            get { return _ofday; }
        }
        /// <summary>
        /// 分店
        /// </summary>
        public string BranchCode
        {
            set { _branchcode = value; }
            get { return _branchcode; }
        }
        /// <summary>
        /// 收款机ID
        /// </summary>
        public int? PosID
        {
            set { _posid = value; }
            get { return _posid; }
        }
        /// <summary>
        /// 登录用户
        /// </summary>
        public string ETypeid
        {
            set { _etypeid = value; }
            get { return _etypeid; }
        }
        /// <summary>
        /// 日志时间
        /// </summary>
        public DateTime? logTime
        {
            set { _logtime = value; }
            get { return _logtime; }
        }
        #endregion Model
        /// <summary>
        /// 重写此方法不然永远都是两两Insert,这样会修改两次增加数据库压力
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // A shallow copy is enough because every field is either a nullable value type or an
            // immutable string, so the copy shares no mutable state with the original.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// 重写bool Equals(object obj)
        /// </summary>
        /// <param name="obj">DayBalances</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            DayBanalcesModel lvwDayBalances = obj as DayBanalcesModel;
            if (lvwDayBalances == null)
                return false;
            // This uses lifted nullable comparison, so two null IDs count as equal while a null
            // and a value do not.
            if (lvwDayBalances.ID != this.ID)
                return false;
            return true;
        }
        /// <summary>
        /// 重写GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A null ID hashes to 0 through Nullable.GetHashCode, which stays consistent with
            // Equals treating null IDs as equal.
            return this.ID.GetHashCode();
        }
    }
}
