/*
 * Holds a cashier's id, full name, power string, current password and previous password. Each is
 * exposed through a plain get/set property with no checks.
 */
using System;

namespace Calmebex.PosModel
{
	/// <summary>
	/// 收银员资料
	/// </summary>
    [Serializable]
	public class Operator
	{
		#region 私有属性列表
		private int id;
		private string fullname;
		private string power;
		private string password;
        private string oldpassword;
		#endregion

        /// <summary>
        /// OldPassword is independent of Password: setting Password does not move the previous
        /// value here, so callers fill both themselves.
        /// </summary>
        public string OldPassword
        {
            get
            {
                return oldpassword;
            }
            set
            {
                oldpassword = value;
            }
        }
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
		public string FullName
		{
			get
			{
				return fullname;
			}
			set
			{
				fullname = value;
			}
		}
		public string Power
		{
			get
			{
				return power;
			}
			set
			{
				power = value;
			}
		}
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password=value;
			}
		}
	}
}
