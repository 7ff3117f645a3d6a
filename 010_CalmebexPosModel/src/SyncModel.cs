/*
 * Serializable carrier for one table sync. It holds the DataTable already read, the target
 * TableName, an UpdateTime kept as a string, and two object-keyed dictionaries for the fields to
 * sync and the where-condition fields. No field is initialised, so Dt, SyncFields and
 * SyncWhereFields stay null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 数据同步专用模型
    /// </summary>
    [Serializable]
    public class SyncModel
    {
        /// <summary>
        /// 已经读取出来的Datatable
        /// </summary>
        private DataTable dt;


        /// <summary>
        /// This property is declared before its backing field syncwherefields, which C# allows. It
        /// hands out that same dictionary instance, not a copy.
        /// </summary>
        public Dictionary<object, object> SyncWhereFields
        {
            get { return syncwherefields; }
            set { syncwherefields = value; }
        }

        /// <summary>
        /// 同步表名
        /// </summary>
        private string tablename;

        /// <summary>
        /// 时间
        /// </summary>
        private string updatetime;

        /// <summary>
        /// 同步字段
        /// </summary>
        private Dictionary<object, object> syncfields;

        /// <summary>
        /// 条件字段
        /// </summary>
        private Dictionary<object, object> syncwherefields;


        public DataTable Dt
        {
            get { return dt; }
            set { dt = value; }
        }

        public string TableName
        {
            get { return tablename; }
            set { tablename = value; }

        }

        public Dictionary<object, object> SyncFields
        {
            get { return syncfields; }
            set { syncfields = value; }
        }

        /// <summary>
        /// UpdateTime is a plain string, so no date format is enforced here.
        /// </summary>
        public string UpdateTime
        {
            get { return updatetime; }
            set { updatetime = value; }
        }


    }
}
