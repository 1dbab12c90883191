using Xunit;

namespace HomePort.Tests
{
    public class ResourceManagerTests
    {
        [Fact]
        public void ManagersGiveTheEnglishTextAndTheNamedImagesAndIcons()
        {
            Native.ResManagerBase_t strings = Native.Singleton_t<tr.ResManagerImpl_t>.Instance;
            Native.ResManagerBase_t common = Native.Singleton_t<Native.ResManagerImpl_t>.Instance;
            Assert.Equal("Skip Back One Week", strings.GetString("Skip Back One Week"));
            Assert.Equal(new System.Drawing.Size(24, 24), strings.Image("Route_24").Size);
            Assert.Equal(new System.Drawing.Size(420, 365), common.Image("SplashScreen").Size);
            Assert.NotNull(common.Icon("Application"));
            Assert.Null(strings.Image("NoSuchImage"));
        }
    }
}
