using UnityEngine;
using Xunit;

public class JobTests
{
    public JobTests()
    {
        Screen.width = 1280;
        Screen.height = 720;
    }

    [Fact]
    public void ScreenScalingMapsTheDesignSizeToThePixelsAndBack()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Assert.Equal(960, AppController.getMWidth(640));
        Assert.Equal(540, AppController.getMHeight(360));
        Assert.Equal(640, AppController.getRWidth(960));
        Assert.Equal(360, AppController.getRHeight(540));
    }
}
