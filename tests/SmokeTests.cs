using Xunit;
namespace Syvetix.Tests {
    public class SmokeTests {
        [Fact] public void Runs() { Assert.NotNull(new TORVORIO.Messaging.Objects.TORVORIOObjects.AdInfo()); }
    }
}
