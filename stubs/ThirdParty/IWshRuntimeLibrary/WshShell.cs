// 替身：Windows 脚本宿主 COM 库 IWshRuntimeLibrary（WshShell.CreateShortcut、IWshShortcut）。
// 不创建 Windows 的 .lnk，而是在同一路径写一个文本文件，逐行记录快捷方式的各项（键=值）。
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// 快捷方式
    /// </summary>
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        int WindowStyle { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    /// <summary>
    /// 脚本宿主外壳
    /// </summary>
    public class WshShell
    {
        /// <summary>
        /// Any path is accepted, where the Windows Script Host raises an error unless the path ends
        /// in .lnk or .url.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private class Shortcut : IWshShortcut
        {
            public Shortcut(string fullName)
            {
                FullName = fullName;
            }

            public string FullName { get; private set; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public int WindowStyle { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }

            public void Save()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("TargetPath=" + TargetPath);
                sb.AppendLine("WorkingDirectory=" + WorkingDirectory);
                sb.AppendLine("WindowStyle=" + WindowStyle);
                sb.AppendLine("Description=" + Description);
                sb.AppendLine("IconLocation=" + IconLocation);
                File.WriteAllText(FullName, sb.ToString(), Encoding.UTF8);
            }
        }
    }
}
