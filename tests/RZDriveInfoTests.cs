/*
 * Checks that both drive lists hold "/" as a value in their key=value; string, and that the total
 * space on the root is positive and not smaller than its free space.
 */
using Evnetix.Ru;
using Xunit;

public class RZDriveInfoTests
{
    [Fact]
    public void DriveListsHoldTheRoot()
    {
        Assert.Contains("=/;", (string)RZDriveInfo.GetAllDrives());
        Assert.Contains("=/;", (string)RZDriveInfo.GetAllReadyDrives());
    }

    [Fact]
    public void DriveSpaceIsAtLeastFreeSpace()
    {
        long total = long.Parse(RZDriveInfo.GetDriveSpace("/"));
        long free = long.Parse(RZDriveInfo.GetFreeDriveSpace("/"));

        Assert.True(total > 0 && total >= free);
    }
}
