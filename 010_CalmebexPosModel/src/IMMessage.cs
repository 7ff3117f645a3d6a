/*
 * Carries one instant message between users. It holds a title and text, a link to a bill through
 * type id, bill code and bill type, sender and receiver ids, names and IPs, a numeric message
 * type, a creation time, a read flag and a random number. Each property only reads or writes its
 * private field. Nothing checks the values or keeps related fields, such as the sender id and
 * name, consistent with each other.
 */
using System;

namespace Calmebex.PosModel
{
    /// <summary>
    /// [Serializable] lets .NET's binary formatter copy the private fields, so their names and
    /// types define the serialized shape; renaming one breaks data serialized earlier.
    /// </summary>
    [Serializable]
    public class IMMessage
    {
        private string title;//标题
        private string content;//消息内容
        private string typeid;//单据类别
        private string billcode;//单据号
        private string billtype;//单据类型
        private string senderid;//发送者ID
        private string sendername;//发送者用户名
        /// <summary>
        /// A plain int with no enum behind it, so any value is accepted; 0 until set.
        /// </summary>
        private int messagetype;//消息类型
        private string receiverid;//接收者ID
        private string receivername;//接收者姓名 
        /// <summary>
        /// DateTime.MinValue until a caller assigns a time, because nothing here stamps it on
        /// creation.
        /// </summary>
        private DateTime createdate;//创建时间
        /// <summary>
        /// Kept as an int rather than a bool, so values other than 0 and 1 are stored unchanged.
        /// </summary>
        private int isread;//是否已读取
        private string senderip;//发送者IP
        private string receiverip;//接收者IP
        /// <summary>
        /// Nothing in this class fills it; it stays 0 unless a caller assigns a number.
        /// </summary>
        private int random;//随机数

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        /// <summary>
        /// The property is spelled Typeid while its neighbours use forms like BillCode; code that
        /// binds by name must use this exact casing.
        /// </summary>
        public string Typeid
        {
            get
            {
                return typeid;
            }
            set
            {
                typeid = value;
            }
        }
        public string BillCode
        {
            get
            {
                return billcode;
            }
            set
            {
                billcode = value;
            }
        }
        public string BillType
        {
            get
            {
                return billtype;
            }
            set
            {
                billtype = value;
            }
        }
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }
        public string SenderId
        {
            get
            {
                return senderid;
            }
            set
            {
                senderid = value;
            }
        }
        public string SenderName
        {
            get
            {
                return sendername;
            }
            set
            {
                sendername = value;
            }
        }
        public string ReceiverId
        {
            get
            {
                return receiverid;
            }
            set
            {
                receiverid = value;
            }
        }
        public string ReceiverName
        {
            get
            {
                return receivername;
            }
            set
            {
                receivername = value;
            }
        }
        public int MessageType
        {
            get
            {
                return messagetype;
            }
            set
            {
                messagetype = value;
            }
        }
        public DateTime CreateDate
        {
            get
            {
                return createdate;
            }
            set
            {
                createdate = value;
            }
        }
        public int IsRead
        {
            get
            {
                return isread;
            }
            set
            {
                isread = value;
            }
        }
        public string SenderIp
        {
            get
            {
                return senderip;
            }
            set
            {
                senderip = value;
            }
        }
        public string ReceiverIp
        {
            get
            {
                return receiverip;
            }
            set
            {
                receiverip = value;
            }
        }
        public int Random
        {
            get
            {
                return random;
            }
            set
            {
                random = value;
            }
        }
    }
}
