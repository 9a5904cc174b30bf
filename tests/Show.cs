using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Dermo.Tests
{
    /// <summary>
    /// Runs the show once, as Program.RunGame does, and notes what it does: MonoGame sets its sound
    /// up once a process, so one run serves every test of it. Game1's base.Update and base.Draw
    /// call this component after Game1's own work in each update and frame.
    /// </summary>
    public sealed class Show : DrawableGameComponent
    {
        public bool FullScreen, SoundDisposed;
        public Point BackBuffer, Window;
        public object[] Assets;
        // Each sprite's arrival: game time, and the milliseconds the updates counted since the last.
        public readonly List<(double at, int ms)> Spawns = new List<(double, int)>();
        public Color[] At12s, At13s;
        public double LastUpdate;
        public Exception RunError;
        int ms, count = 1;

        public Show() : base(new Game1())
        {
            Game.Components.Add(this);
            try
            {
                Game.Run();
                Game.Dispose();
            }
            catch (Exception e)
            {
                RunError = e;
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Assets == null)
            {
                FullScreen = Field<GraphicsDeviceManager>(Game, "graphics").IsFullScreen;
                BackBuffer = new Point(GraphicsDevice.PresentationParameters.BackBufferWidth, GraphicsDevice.PresentationParameters.BackBufferHeight);
                Window = Game.Window.ClientBounds.Size;
                Assets = typeof(Game1).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(Texture2D) || f.FieldType == typeof(SoundEffect))
                    .Select(f => f.GetValue(Game)).ToArray();
            }
            ms += gameTime.ElapsedGameTime.Milliseconds;
            int now = Field<List<Sak>>(Game, "saker").Count;
            if (now != count)
            {
                Spawns.Add((gameTime.TotalGameTime.TotalMilliseconds, now == count + 1 ? ms : -1));
                (count, ms) = (now, 0);
            }
            LastUpdate = gameTime.TotalGameTime.TotalSeconds;
            SoundDisposed = Field<SoundEffect>(Game, "sound").IsDisposed;
        }

        public override void Draw(GameTime gameTime)
        {
            if (At12s == null && gameTime.TotalGameTime.TotalSeconds >= 12.5)
                GraphicsDevice.GetBackBufferData(At12s = new Color[1920 * 1080]);
            if (At13s == null && gameTime.TotalGameTime.TotalSeconds >= 13.5)
                GraphicsDevice.GetBackBufferData(At13s = new Color[1920 * 1080]);
        }

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public static void SetField(object owner, string name, object value) =>
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
    }
}
