/*
 * Proxy connection settings: address, port, user name, password and domain. Each value is exposed
 * by a property over a private field, with no validation or defaults beyond the type defaults.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 代理信息
    /// </summary>
    public class ProxyModel
    {
        /// <summary>
        /// 代理地址
        /// </summary>
        private string adress;
        /// <summary>
        /// 端口号
        /// </summary>
        private int port;
        /// <summary>
        /// 服务器用户名 
        /// </summary>
        private string userName;
        /// <summary>
        /// 服务器密码
        /// </summary>
        private string passWord;
        /// <summary>
        /// 域
        /// </summary>
        private string domain;

        #region 公开属性

        /// <summary>
        /// Address reads and writes the field adress.
        /// </summary>
        public string Address
        {
            get { return this.adress; }
            set { this.adress = value; }
        }
        /// <summary>
        /// Port is 0 until it is set, since the field has no initializer.
        /// </summary>
        public int Port
        {
            get { return this.port; }
            set { this.port = value; }
        }
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }
        public string PassWord
        {
            get { return this.passWord; }
            set { this.passWord = value; }
        }
        public string Domain
        {
            get { return this.domain; }
            set { this.domain = value; }
        }
        #endregion
    }
}
