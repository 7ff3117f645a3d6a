/*
 * Serializable product record (table Ptype) with plain get/set properties and no logic of its own.
 * The isservice, iscombinationproduct and deleted values are held as int rather than bool, so
 * callers compare them to numbers.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// 商品（表 Ptype）
    /// </summary>
    [Serializable]
    public class Ptype
    {
        public int pid { get; set; }
        public string usercode { get; set; }
        public string fullname { get; set; }
        public string name { get; set; }
        public string standard { get; set; }
        public string type { get; set; }
        public string pycode { get; set; }
        public string EntryCode { get; set; }
        public string parentfullname { get; set; }
        public int isservice { get; set; }
        public int iscombinationproduct { get; set; }
        public int deleted { get; set; }
    }
}
