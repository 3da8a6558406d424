using Xunit;

// The program keeps its load list and unit factors in static fields, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
