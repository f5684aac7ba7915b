using Xunit;

// The engine stand-in keeps global state (objects, clocks), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
