/*
 * Looks up an image by resource name in the Images resources.
 */
using System.Drawing;
using System.Resources;

namespace ZalneVio.Controls
{
    public static class ResouceHelper
    {
        /// <summary>
        /// 返回项目指定的资源图片
        /// </summary>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public static Image GetImage(string imageName)
        {
            // A new ResourceManager is built on every call, and GetObject returns null for an
            // unknown name, so callers may get null back.
            ResourceManager resourceManager = new
    ResourceManager(typeof(Images));
            Image image = (Image)resourceManager.GetObject(imageName);
            return image;
        }
    }
}
