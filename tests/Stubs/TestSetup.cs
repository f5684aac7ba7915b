using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The engine stand-in keeps global state (objects, clocks), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: PlatformTests.Scenes.CleanAfterEachTest]

internal static class TestSetup
{
    /// <summary>
    /// PlayerPrefs and the player's log go to a folder of this run, not one kept from or shared with other runs.
    /// </summary>
    [ModuleInitializer]
    internal static void Init()
    {
        string path = Directory.CreateTempSubdirectory("platform-tests").FullName;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", path);
        AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(path, true);
    }
}
