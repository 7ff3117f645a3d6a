/*
 * Carries an error number alongside the message so whoever catches it can tell why the program has
 * to stop; the number is set once in the constructor and only read afterwards.
 */
using System;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 需要终止程序的异常；ErrorNo 为 -1 表示 POS 版本信息错误
    /// </summary>
    public class TerminationException : Exception
    {
        private readonly int errorNo;

        public TerminationException(int errorNo, string message)
            : base(message)
        {
            this.errorNo = errorNo;
        }

        public int ErrorNo
        {
            get { return errorNo; }
        }
    }
}
