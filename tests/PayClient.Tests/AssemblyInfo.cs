using Xunit;

// The program reads and writes its configuration in the working directory and the RequestID
// sequence is process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
