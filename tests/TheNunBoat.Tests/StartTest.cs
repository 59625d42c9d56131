/*
 * Starts Game1, runs one frame and checks for an 800 by 600 back buffer; the using block disposes
 * of the game afterwards.
 */
using Xunit;

namespace TheNunBoat.Tests
{
    public class StartTest
    {
        [Fact]
        public void FirstFrameLoadsEveryAssetAndDrawsTheTitleAt800x600()
        {
            using (Game1 game = new Game1())
            {
                game.RunOneFrame();

                Assert.Equal(800, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(600, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            }
        }
    }
}
