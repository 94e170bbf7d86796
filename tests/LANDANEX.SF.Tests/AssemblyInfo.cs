using Xunit;

// The tests share one database and WinForms' message loop: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
