/*
 * Checks that a saved setting survives a reload that discards an unsaved change, then restores it.
 */
using Genel.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Genel.Tests;

public class SettingsTests
{
    [Fact]
    public void ClosedProperlyKeepsFalseAcrossSaveAndReload()
    {
        Settings1.Default.ClosedProperly = false;
        Settings1.Default.Save();
        Settings1.Default.ClosedProperly = true;
        Settings1.Default.Reload();
        try
        {
            Assert.False(Settings1.Default.ClosedProperly);
        }
        finally
        {
            // Restoring true in finally keeps a failing assertion from leaving false saved for
            // later runs.
            Settings1.Default.ClosedProperly = true;
            Settings1.Default.Save();
        }
    }
}
