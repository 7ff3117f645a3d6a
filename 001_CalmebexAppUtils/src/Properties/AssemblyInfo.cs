using System.Runtime.InteropServices;

[assembly: ComVisible(false)]
// Settings.GuidVersion 读取此 Guid
[assembly: Guid("5d3b7c1e-2f4a-4e8b-9c61-0a7e3f5b8d24")]
