// The engine's wrappers keep unsynchronized caches and the file systems a process-wide default, as
// the single-threaded game expects, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
