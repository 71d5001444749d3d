using Xunit;

// The parts share process-wide state (the logger, the service locator, per-user settings files) and
// WinForms/GDI+ under Mono is not safe to use from two test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
