/*
 * Describes one data update entry: an int id, an update time kept as a string, a list of table
 * names, a single table name, a pack name and a web request URL. All are stored as given, with no
 * parsing.
 */
using System;

namespace Calmebex.PosModel
{
    [Serializable]
    public class PosDataUpdate
    {
        private int id;
        private string updatedatetime;
        /// <summary>
        /// TableNameList is a single string; nothing here splits it or keeps it consistent with
        /// TableName.
        /// </summary>
        private string tablenamelist;
        /// <summary>
        /// The URL is not parsed or validated here, so a malformed value surfaces only when a
        /// caller uses it.
        /// </summary>
        private string httpwebrequesturl;
        private string tablename;
        private string packname;

        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        public string UpdateDateTime
        {
            get
            {
                return updatedatetime;
            }
            set
            {
                updatedatetime = value;
            }
        }

        public string TableNameList
        {
            get
            {
                return tablenamelist;
            }
            set
            {
                tablenamelist = value;
            }
        }
        public string TableName
        {
            get
            {
                return tablename;
            }
            set
            {
                tablename = value;
            }
        }
        public string PackName
        {
            get
            {
                return packname;
            }
            set
            {
                packname = value;
            }
        }
        public string HttpWebRequestUrl
        {
            get
            {
                return httpwebrequesturl;
            }
            set
            {
                httpwebrequesturl = value;
            }
        }
    }
}
