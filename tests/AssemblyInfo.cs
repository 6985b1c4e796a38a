// The stand-in's scene is static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
