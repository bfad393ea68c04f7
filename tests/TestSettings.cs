using Xunit;

// The window tests share one display and one GDI+; they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
