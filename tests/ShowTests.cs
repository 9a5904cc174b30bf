using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

// MonoGame runs one Game per process at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dermo.Tests
{
    public class ShowTests : IClassFixture<Show>
    {
        readonly Show show;

        public ShowTests(Show show) => this.show = show;

        [Fact]
        public void StartsFullScreenAt1920x1080WithAllSevenAssetsLoaded()
        {
            Assert.True(show.FullScreen);
            Assert.Equal(new Point(1920, 1080), show.BackBuffer);
            Assert.Equal(new Point(1920, 1080), show.Window);
            Assert.Equal(7, show.Assets.Count(asset => asset != null));
        }

        [Fact]
        public void SpritesJoinOneAtATimeEvery384msThenEvery192msAfter3900ms()
        {
            Assert.All(show.Spawns.Where(s => s.at < 3900), s => Assert.Equal(384, s.ms));
            // The first spawn after 3.9 s still comes from time counted at the slower pace.
            Assert.All(show.Spawns.Where(s => s.at > 3900).Skip(1), s => Assert.Equal(192, s.ms));
            // To the end at 22 s: 9 sprites join at the slower pace, then 91 at the faster.
            Assert.Equal(100, show.Spawns.Count);
        }

        [Fact]
        public void SpritesTurnBackAtEachEdgeOf1920x1080()
        {
            // A sprite touching an edge while heading out of the screen heads back in on its next step.
            var cases = new[]
            {
                (dest: new Rectangle(0, 500, 100, 100), dir: new Vector2(-1, 0), back: new Point(1, 0)),
                (dest: new Rectangle(1820, 500, 100, 100), dir: new Vector2(1, 0), back: new Point(-1, 0)),
                (dest: new Rectangle(900, 0, 100, 100), dir: new Vector2(0, -1), back: new Point(0, 1)),
                (dest: new Rectangle(900, 980, 100, 100), dir: new Vector2(0, 1), back: new Point(0, -1)),
            };
            foreach (var c in cases)
            {
                var sak = new Sak(null, Color.White);
                Show.SetField(sak, "mDest", c.dest);
                Show.SetField(sak, "mDirection", c.dir);
                sak.Update(new GameTime());
                var moved = Show.Field<Rectangle>(sak, "mDest").Location - c.dest.Location;
                Assert.Equal(c.back, new Point(Math.Sign(moved.X), Math.Sign(moved.Y)));
            }
        }

        [Fact]
        public void WheatCoversTheScreenAfter11sAndBumz0rLiesOverItTopLeftAfter13s()
        {
            Assert.Equal(new[] { Color.Wheat }, show.At12s.Distinct());
            Assert.Equal(Color.White, show.At13s[128 * 1920 + 128]);
            Assert.Equal(Color.Wheat, show.At13s[540 * 1920 + 960]);
        }

        [Fact]
        public void EndsRunByItselfAt22sWithTheSoundDisposed()
        {
            Assert.Null(show.RunError);
            Assert.InRange(show.LastUpdate, 22, 22.5);
            Assert.True(show.SoundDisposed);
        }
    }

    public class ProgramTests
    {
        [Fact]
        public void EscapeHeldForAMomentEndsTheProgram()
        {
            var program = Process.Start("dotnet", typeof(Game1).Assembly.Location);
            // Waits for the show's window, then holds Escape down for a moment, as a person does.
            Assert.Equal(0, Xdotool("search --sync --onlyvisible --name Dermo"));
            Assert.Equal(0, Xdotool("sleep 1 keydown Escape sleep 0.3 keyup Escape"));

            Assert.True(program.WaitForExit(3000), "still running 3 s after Escape");
            Assert.Equal(0, program.ExitCode);
        }

        static int Xdotool(string arguments)
        {
            using var xdotool = Process.Start("xdotool", arguments);
            xdotool.WaitForExit();
            return xdotool.ExitCode;
        }
    }
}
