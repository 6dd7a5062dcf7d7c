// WinForms under Mono runs on one thread at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
