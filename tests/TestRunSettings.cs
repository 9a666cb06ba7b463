// The program keeps much of its state in statics (logs, caches, the wizard state), so the
// test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
