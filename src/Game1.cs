/*
 * Runs a timed audiovisual sequence. A sound starts on load, coloured sprites spawn and bounce,
 * and the background steps through a precomputed colour list with each spawn. Update advances
 * timers and sets flags from total game time, and Draw renders whatever those flags enable. At 3.9
 * s the spawn rate doubles and a spinning, pulsing image appears. From 11 s a wheat-tinted
 * rectangle grows, from 13 s a second image grows, from 16 s three images slide across, and at 22
 * s the game exits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Dermo
{
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Texture2D texture, korv, bumz0r;
        Vector2 origin;
        SoundEffect sound;
        /// <summary>
        /// Public and static so Sak draws its random placement from the same generator.
        /// </summary>
        public static Random rand = new Random();
        List<Sak> saker;
        /// <summary>
        /// Index into colors used as the Clear colour; advanced once per spawn.
        /// </summary>
        int colorIndex;
        /// <summary>
        /// Milliseconds since the last spawn; reset to zero on each spawn.
        /// </summary>
        int spawnTimer;
        /// <summary>
        /// Counts frames since 11 s, so the wheat rectangle grows faster each frame.
        /// </summary>
        int wheatGrowth;
        bool korvShown = false, wheatShown = false, bumz0rShown = false;
        Rectangle wheatRect;
        Rectangle bumz0rRect;
        float rot;
        List<Color> colors;
        Texture2D peen1, peen2, peen3;
        /// <summary>
        /// These positions are advanced inside Draw, not Update.
        /// </summary>
        Vector2 peen1Pos, peen2Pos, peen3Pos;
        bool peensShown = false;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            saker = new List<Sak>();
            colors = new List<Color>();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            graphics.PreferredBackBufferWidth = 1920;
            graphics.PreferredBackBufferHeight = 1080;
            graphics.ToggleFullScreen();
            texture = Content.Load<Texture2D>("plopp");
            korv = Content.Load<Texture2D>("korv");
            sound = Content.Load<SoundEffect>("marma");
            bumz0r = Content.Load<Texture2D>("bumz0r");
            peen1 = Content.Load<Texture2D>("peen1");
            peen2 = Content.Load<Texture2D>("peen2");
            peen3 = Content.Load<Texture2D>("peen3");

            // Builds 2000 entries that alternate a random colour with SaddleBrown, so each spawn
            // flips the background between the two; Next(0, 255) excludes 255, so channels range
            // 0–254.
            for (int i = 0; i < 1000; i++)
            {
                colors.Add(new Color(rand.Next(0, 255), rand.Next(0, 255), rand.Next(0, 255)));
                colors.Add(Color.SaddleBrown);
            }

            // One sprite exists from the first frame; the next arrives after 384 ms.
            saker.Add(new Sak(texture, new Color(rand.Next(0, 255), rand.Next(0, 255), rand.Next(0, 255))));
            sound.Play();

        }

        protected override void Update(GameTime gameTime)
        {
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                Exit();
            }

            // ElapsedGameTime.Milliseconds is only the millisecond component of the frame time,
            // which equals the full frame time for frames under one second.
            spawnTimer += gameTime.ElapsedGameTime.Milliseconds;


            // The korvShown flag makes this setup run once; the images start off-screen to the left or
            // right so they can fly in.
            if(gameTime.TotalGameTime.TotalMilliseconds >= 3900 && korvShown != true)
            {
                // origin is the korv texture's centre; it serves as both draw position and
                // rotation pivot, and both growing rectangles start there as 2x2 boxes.
                origin = new Vector2(korv.Width / 2f, korv.Height / 2f);
                wheatRect = new Rectangle((int)origin.X, (int)origin.Y, 2, 2);
                bumz0rRect = new Rectangle((int)origin.X, (int)origin.Y, 2, 2);
                peen1Pos = new Vector2(-1000, 100);
                peen2Pos = new Vector2(2000, 400);
                peen3Pos = new Vector2(-1000, 800);
                korvShown = true;
            }

            if(korvShown == true)
            {
                rot += 0.04f;
                // After 3.9 s a sprite spawns every 192 ms, twice the earlier 384 ms rate.
                if (spawnTimer >= 192)
                {
                    saker.Add(new Sak(texture, new Color(rand.Next(0, 255), rand.Next(0, 255), rand.Next(0, 255))));
                    colorIndex++;
                    spawnTimer = 0;
                    // Wraps the background colour index so colors[colorIndex] in Draw stays in range.
                    if(colorIndex >= colors.Count)
                    {
                        colorIndex = 0;
                    }
                }
            }
            else
            {
                if (spawnTimer >= 384)
                {
                    saker.Add(new Sak(texture, new Color(rand.Next(0, 255), rand.Next(0, 255), rand.Next(0, 255))));
                    colorIndex++;
                    spawnTimer = 0;
                    if (colorIndex >= colors.Count)
                    {
                        colorIndex = 0;
                    }
                }
            }

           
            foreach (Sak s in saker)
            {
                s.Update(gameTime);
            }

            // TotalGameTime.Seconds is the 0–59 seconds component; because the game exits at 22 s,
            // it equals whole elapsed seconds here.
            if (gameTime.TotalGameTime.Seconds >= 11)
            {
                wheatShown = true;
                // On frame n the size grows by 4+2n while the corner moves back by 2+n, keeping
                // the centre fixed; e.g. on the first frame a 2x2 rect at X becomes 8 wide at X-3.
                wheatGrowth++;
                wheatRect.X -= 2 + wheatGrowth;
                wheatRect.Y -= 2 + wheatGrowth;
                wheatRect.Width += 4 + wheatGrowth * 2;
                wheatRect.Height += 4 + wheatGrowth * 2;
                if(gameTime.TotalGameTime.Seconds >= 13)
                {
                    bumz0rShown = true;
                    // Grows by a constant 4 px per frame and stays centred, unlike the
                    // accelerating wheat rectangle.
                    bumz0rRect.X -= 2;
                    bumz0rRect.Y -= 2;
                    bumz0rRect.Width += 4;
                    bumz0rRect.Height += 4;
                }
                if(gameTime.TotalGameTime.Seconds >= 16)
                {
                    peensShown = true;
                }
                if (gameTime.TotalGameTime.Seconds >= 22)
                {
                    // Disposes the sound and ends Run at 22 seconds; Program then disposes the game.
                    sound.Dispose();
                    Exit();
                }
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(colors[colorIndex]);
            // Begin with defaults uses deferred sorting, so sprites layer in call order with the
            // sliding images on top; the layer depth of 1 below does not change that order.
            spriteBatch.Begin();
            foreach (Sak s in saker)
            {
                s.Draw(spriteBatch);
            }

            if(korvShown == true)
            {
                // The image is drawn at origin and pivots on origin, so its unrotated top-left
                // sits at the screen corner while it spins about its centre. The scale
                // (sin(rot+90)+1)*0.5 stays between 0 and 1 and pulses as rot grows by 0.04 per
                // update.
                spriteBatch.Draw(korv, origin, null, Color.SaddleBrown, rot *-1, origin, (float)((Math.Sin(rot + 90) + 1) * 0.5), SpriteEffects.None, 1);
            }

            if(wheatShown == true)
            {
                spriteBatch.Draw(texture, wheatRect, Color.Wheat);
            }

            if(bumz0rShown == true)
            {
                spriteBatch.Draw(bumz0r, bumz0rRect, Color.White);
            }

            if(peensShown == true)
            {
                // Speed is per drawn frame: peen1 starts at x=-1000 and moves 7 px right and 0.3
                // px down each frame.
                spriteBatch.Draw(peen1, peen1Pos, Color.White);
                peen1Pos.X += 7;
                peen1Pos.Y += 0.3f;

                spriteBatch.Draw(peen2, peen2Pos, Color.White);
                peen2Pos.X -= 10;

                spriteBatch.Draw(peen3, peen3Pos, Color.White);
                peen3Pos.X += 9;
                peen3Pos.Y += 0.1f;
                
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
