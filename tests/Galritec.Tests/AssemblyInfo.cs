using Xunit;

// The tests share the registry, the configuration and Quartz's default scheduler of one process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
