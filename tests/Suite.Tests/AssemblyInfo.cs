using Xunit;

// Some jobs read the current directory (api.keys) or static program settings: run tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
