// Mono's Windows Forms keeps one X11 driver for the process: windows made on several threads at once crash it,
// and the database tests share the Options singleton and the registry. The tests therefore run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
