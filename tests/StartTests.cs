/*
 * Checks that the start screen first shows its logo and then switches to the Intro scene.
 */
using UnityEngine;
using Xunit;

namespace Testy
{
    [Collection("Gra")]
    public class StartTests
    {
        [Fact]
        public void EkranStartowyPoPolSekundzieLadujeIntro()
        {
            Gra.Zaladuj("EkranStartowy");
            // At 20 frames the start screen and its logo are still present. By 35 frames Intro has
            // loaded and the logo is gone, so the switch must fall between these two marks.
            Player.Frames(20);
            Assert.Equal("EkranStartowy", Application.loadedLevelName);
            Assert.NotNull(Object.FindObjectOfType<EkranStartowy.EsLogo>());
            Player.Frames(15);
            Assert.Equal("Intro", Application.loadedLevelName);
            Assert.Null(Object.FindObjectOfType<EkranStartowy.EsLogo>());
        }
    }
}
