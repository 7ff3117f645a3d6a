/*
 * Describes one chat user's session: id, name, connection string, state text, keep-alive ticks,
 * login time, online time as text, address and IP. UserNameState is built on each read from
 * UserName and State. Every other property stores and returns its private field as given, with no
 * checks.
 */
using System;

namespace Calmebex.PosModel
{
    [Serializable]
    public class IMUser
    {
        private string userid;
        private string username;
        private string connectionstring;
        private string state;
        /// <summary>
        /// A long with no unit or clock fixed here; it is 0 until set, and any comparison against
        /// it is done elsewhere.
        /// </summary>
        private long keepaliveticks;
        /// <summary>
        /// DateTime.MinValue until assigned; OnlineTime is a separate string and is not computed
        /// from this.
        /// </summary>
        private DateTime logintime;
        private string onlinetime;
        private string address;
        private string ip;
        private string usernamestate;

        //用户在线状态
        public string UserNameState
        {
            // Concatenates with no separator, so UserName "abc" and State "1" give "abc1". A null
            // part counts as empty, so if both are null the result is an empty string rather than
            // null.
            get
            {
                return username + state;
            }
            set
            {
                usernamestate = value;
            }
        }
        public string UserID
        {
            get
            {
                return userid;
            }
            set
            {
                userid = value;
            }
        }
        public string UserName
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }
        public string ConnectionString
        {
            get
            {
                return connectionstring;
            }
            set
            {
                connectionstring = value;
            }
        }
        public string State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
        public long KeepaLiveTicks
        {
            get
            {
                return keepaliveticks;
            }
            set
            {
                keepaliveticks = value;
            }
        }
        public DateTime LoginTime
        {
            get
            {
                return logintime;
            }
            set
            {
                logintime = value;
            }
        }
        public string OnlineTime
        {
            get
            {
                return onlinetime;
            }
            set
            {
                onlinetime = value;
            }
        }
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }
        public string Ip
        {
            get
            {
                return ip;
            }
            set
            {
                ip = value;
            }
        }
    }
}
