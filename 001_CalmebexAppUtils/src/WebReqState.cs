/*
 * Holds the state for one asynchronous read of a server response: the response, its stream, a
 * 1024-byte buffer for each read, and a MemoryStream that gathers the bytes read so far.
 */
using System.IO;
using System.Net;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 异步读取服务器响应时的状态
    /// </summary>
    public class WebReqState
    {
        /// <summary>
        /// 每次读取的缓冲区大小
        /// </summary>
        public const int BufferSize = 1024;

        public byte[] Buffer = new byte[BufferSize];

        /// <summary>
        /// 已读取的数据
        /// </summary>
        public MemoryStream ms = new MemoryStream();

        public HttpWebResponse WebResponse;

        public Stream OrginalStream;
    }
}
