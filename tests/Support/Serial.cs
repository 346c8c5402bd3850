// The GUI tests answer modal dialogs that any thread may show, so test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
