using Xunit;

// The tests of several parts swap Console.Out, the current folder and environment variables: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
