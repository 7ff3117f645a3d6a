using System;
using System.Collections.Generic;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 按键缓存的数据：第一次读 Data 时调用 loader 取数，之后直到失效都用缓存的值。
    /// 所有 CacheUtils 共用一个缓存表，InvalidateAllCache 清空整个表
    /// </summary>
    public class CacheUtils<T>
    {
        private static readonly object locker = CacheStore.Locker;
        private static readonly Dictionary<string, object> caches = CacheStore.Caches;

        private readonly Func<T> loader;
        private readonly string key;

        public CacheUtils(Func<T> loader, string key)
        {
            this.loader = loader;
            this.key = typeof(T).FullName + "|" + key;
        }

        /// <summary>
        /// 缓存的数据，没有时调用 loader 取得
        /// </summary>
        public T Data
        {
            get
            {
                lock (locker)
                {
                    object value;
                    if (caches.TryGetValue(key, out value))
                        return (T)value;
                }
                T data = loader();
                lock (locker)
                {
                    caches[key] = data;
                }
                return data;
            }
        }

        /// <summary>
        /// 使本键的缓存失效，下次读 Data 重新取数
        /// </summary>
        public void InvalidateCache()
        {
            lock (locker)
            {
                caches.Remove(key);
            }
        }

        /// <summary>
        /// 使所有 CacheUtils 的缓存失效
        /// </summary>
        public void InvalidateAllCache()
        {
            lock (locker)
            {
                caches.Clear();
            }
        }

        /// <summary>
        /// 直接替换缓存的数据
        /// </summary>
        public void ResetData(T data)
        {
            lock (locker)
            {
                caches[key] = data;
            }
        }
    }

    /// <summary>
    /// 所有 CacheUtils 共用的缓存表（泛型类的静态字段按类型分开，所以放在这里）
    /// </summary>
    internal static class CacheStore
    {
        internal static readonly object Locker = new object();
        internal static readonly Dictionary<string, object> Caches = new Dictionary<string, object>();
    }
}
