/*
 * Checks that the two resource-manager singletons, one from tr and one from Native, both read
 * through Native.ResManagerBase_t. Each gives English text for a key, and a format string that
 * string.Format fills. It also gives images of known pixel sizes and an icon, and null for an
 * image name it lacks.
 */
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
            Assert.Equal("Value must be between 0 and 50", string.Format(common.GetString("Value must be between Minimum and Maximum"), 0m, 50m));
            Assert.Equal(new System.Drawing.Size(24, 24), strings.Image("Route_24").Size);
            Assert.Equal(new System.Drawing.Size(420, 365), common.Image("SplashScreen").Size);
            Assert.NotNull(common.Icon("Application"));
            Assert.Null(strings.Image("NoSuchImage"));
        }
    }
}
