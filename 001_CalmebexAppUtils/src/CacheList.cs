using System;
using System.Collections.Generic;
using Calmebex.Enums;

namespace Calmebex.AppUtils
{
    /// <summary>
    /// 缓存项
    /// </summary>
    public class CacheValueField
    {
        /// <summary>
        /// 缓存的值
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime ExpireTime { get; set; }
    }

    /// <summary>
    /// 有过期时间的缓存
    /// </summary>
    public static class CacheList
    {
        private static readonly object locker = new object();
        private static readonly Dictionary<CacheKey, CacheValueField> caches = new Dictionary<CacheKey, CacheValueField>();

        /// <summary>
        /// 取缓存；没有或在 now 时已过期时调用 loader（loader 自己用 AddCache 存入）并返回它的结果
        /// </summary>
        public static CacheValueField GetCache(CacheKey key, DateTime now, Func<CacheValueField> loader)
        {
            lock (locker)
            {
                CacheValueField field;
                if (caches.TryGetValue(key, out field) && field.ExpireTime > now)
                    return field;
            }
            return loader();
        }

        /// <summary>
        /// 存入缓存，seconds 秒后过期
        /// </summary>
        public static void AddCache<T>(CacheKey key, int seconds, T value)
        {
            lock (locker)
            {
                caches[key] = new CacheValueField { Value = value, ExpireTime = DateTime.Now.AddSeconds(seconds) };
            }
        }

        /// <summary>
        /// 清空所有缓存（包括所有 CacheUtils 的缓存，例如下载数据、交班、重新登录之后）
        /// </summary>
        public static void InvalidateAllCache()
        {
            lock (locker)
            {
                caches.Clear();
            }
            lock (CacheStore.Locker)
            {
                CacheStore.Caches.Clear();
            }
        }
    }
}
