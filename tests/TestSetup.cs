using Xunit;

// 各测试共用程序目录、数据库和静态缓存，不能并行运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]
