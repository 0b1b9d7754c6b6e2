using Xunit;

// The app keeps its session in static state (SellaFen.Data.Tools), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
