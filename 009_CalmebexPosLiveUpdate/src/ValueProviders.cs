/*
 * Two IValueProvider adapters over a DataRow and a dictionary; both return null when no value
 * exists. The DataRow adapter turns DBNull into null, and the dictionary adapter matches keys
 * ignoring case.
 */
using System.Data;
using System.Collections.Generic;
using System;

namespace Calmebex.PosLiveUpdate
{
    /// <summary>
    /// DataRow数据源适配器
    /// </summary>
    class DataRowValueProvider : IValueProvider
    {
        public DataRow Data { get; private set; }

        public DataRowValueProvider(DataRow row) { Data = row; }

        public object GetValue(string key)
        {
            if (Data == null || Data.Table == null) return null;
            // A column holding DBNull.Value is returned as null, the same as a missing column.
            if (Data.Table.Columns.Contains(key)) return Data[key] == DBNull.Value ? null : Data[key];
            return null;
        }
    }

    /// <summary>
    /// Dictionary数据源适配器
    /// </summary>
    class DictionaryValueProvider : IValueProvider
    {
        public Dictionary<string, object> Data { get; private set; }

        public DictionaryValueProvider(Dictionary<string, object> dic) { Data = dic; }

        public object GetValue(string key)
        {
            if (Data == null) return null;
            // A linear scan returns the first key equal to the name under
            // InvariantCultureIgnoreCase, so "posversion" finds "PosVersion"; an empty result
            // counts as no match.
            string newkey = RetryGetKey(key);
            if (string.IsNullOrEmpty(newkey)) return null;
            return Data[newkey];
        }

        private string RetryGetKey(string key)
        {
            foreach (var item in Data.Keys)
            {
                if (item.Equals(key, StringComparison.InvariantCultureIgnoreCase)) return item;
            }
            return string.Empty;
        }
    }
}
