using Xunit;

// The program keeps its session in statics (AppService, Lang, the user settings file), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
