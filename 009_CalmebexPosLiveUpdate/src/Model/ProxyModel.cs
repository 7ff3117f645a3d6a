namespace Calmebex.PosLiveUpdate.Model
{
    /// <summary>
    /// 代理模型
    /// </summary>
   public  class ProxyModel
    {
       /// <summary>
       /// 代理地址
       /// </summary>
       public string Address { get; set; }
       /// <summary>
       /// 端口
       /// </summary>
       public int Port { get; set; }
       /// <summary>
       /// 用户名
       /// </summary>
       public string UserName { get; set; }

       /// <summary>
       /// 用户密码
       /// </summary>
       /// 
       public string PassWord { get; set; }

       /// <summary>
       /// 域名
       /// </summary>
       public string Domain { get; set; }
    }
}
