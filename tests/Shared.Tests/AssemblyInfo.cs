using Xunit;

// The library keeps static state (Systems, EventsManager, AssetBundleManager, CyleNor) and so does the
// engine stand-in's host: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
