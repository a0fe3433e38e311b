// The library keeps static state (translations, data folder, settings): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
