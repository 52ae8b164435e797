// Forms and message boxes on Mono share libgdiplus and fontconfig, which crash when two threads use them
// at once (the setup tests' message boxes beside the payroll migration's form): the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
