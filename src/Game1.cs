using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Dermo
{
    /// <summary>
    /// Full-screen show driven by total elapsed game time: sprites spawn on a timer, and later
    /// stages switch on at about 3.9, 11, 13 and 16 seconds.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Texture2D texture, korv, ollonBollen;
        Vector2 origin;
        SoundEffect backaraa;
        public static Random rand = new Random();
        List<Sak> saker;
        int splash;
        int fredriksson;
        int pumba;
        bool blorp = false, bregott = false, porrtatisen = false;
        Rectangle Toelt;
        Rectangle fragglar;
        float rot;
        List<Color> colors;
        Texture2D barapa, papa, padipom;
        Vector2 barapaPos, papaPos, padipomPos;
        bool timon = false;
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
            backaraa = Content.Load<SoundEffect>("marma");
            ollonBollen = Content.Load<Texture2D>("bumz0r");
            barapa = Content.Load<Texture2D>("peen1");
            papa = Content.Load<Texture2D>("peen2");
            padipom = Content.Load<Texture2D>("peen3");

            // Random colours alternate with SaddleBrown, 2000 entries in total, so the background
            // flashes between a random colour and brown on each spawn.
            for (int i = 0; i < 1000; i++)
            {
                // Next(0, 255) excludes 255, so each channel ranges from 0 to 254.
                colors.Add(new Color(rand.Next(0, 255), rand.Next(0, 255), rand.Next(0, 255)));
                colors.Add(Color.SaddleBrown);
            }

            saker.Add(new Sak(texture, new Color(rand.Next(0, 255), rand.Next(0, 255), rand.Next(0, 255))));
            backaraa.Play();

        }

        protected override void Update(GameTime gameTime)
        {
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                Exit();
            }

            // Milliseconds is only the millisecond part of the elapsed TimeSpan, which is enough
            // for per-frame steps under one second.
            fredriksson += gameTime.ElapsedGameTime.Milliseconds;


            // The blorp flag makes this setup run once; the images start off-screen to the left or
            // right so they can fly in.
            if(gameTime.TotalGameTime.TotalMilliseconds >= 3900 && blorp != true)
            {
                origin = new Vector2(korv.Width / 2f, korv.Height / 2f);
                // The rectangles start as 2x2 at the centre point of korv and grow outward from
                // there.
                Toelt = new Rectangle((int)origin.X, (int)origin.Y, 2, 2);
                fragglar = new Rectangle((int)origin.X, (int)origin.Y, 2, 2);
                barapaPos = new Vector2(-1000, 100);
                papaPos = new Vector2(2000, 400);
                padipomPos = new Vector2(-1000, 800);
                blorp = true;
            }

            if(blorp == true)
            {
                rot += 0.04f;
                // After 3.9 seconds a sprite spawns every 192 ms instead of every 384 ms.
                if (fredriksson >= 192)
                {
                    saker.Add(new Sak(texture, new Color(rand.Next(0, 255), rand.Next(0, 255), rand.Next(0, 255))));
                    splash++;
                    fredriksson = 0;
                    // Wraps the background colour index so colors[splash] in Draw stays in range.
                    if(splash >= colors.Count)
                    {
                        splash = 0;
                    }
                }
            }
            else
            {
                if (fredriksson >= 384)
                {
                    saker.Add(new Sak(texture, new Color(rand.Next(0, 255), rand.Next(0, 255), rand.Next(0, 255))));
                    splash++;
                    fredriksson = 0;
                    if (splash >= colors.Count)
                    {
                        splash = 0;
                    }
                }
            }

           
            foreach (Sak s in saker)
            {
                s.Update(gameTime);
            }

            // Seconds is only the seconds part of the elapsed time; this stage logic depends on
            // the show ending before a full minute.
            if (gameTime.TotalGameTime.Seconds >= 11)
            {
                bregott = true;
                // Growth speeds up each frame: on frame n the width grows by 4 + 2n, and X moves
                // left by half of that, keeping the rectangle centred.
                pumba++;
                Toelt.X -= 2 + pumba;
                Toelt.Y -= 2 + pumba;
                Toelt.Width += 4 + pumba * 2;
                Toelt.Height += 4 + pumba * 2;
                if(gameTime.TotalGameTime.Seconds >= 13)
                {
                    porrtatisen = true;
                    fragglar.X -= 2;
                    fragglar.Y -= 2;
                    fragglar.Width += 4;
                    fragglar.Height += 4;
                }
                if(gameTime.TotalGameTime.Seconds >= 16)
                {
                    timon = true;
                }
                if (gameTime.TotalGameTime.Seconds >= 22)
                {
                    // Disposes the sound and ends Run at 22 seconds; Program then disposes the game.
                    backaraa.Dispose();
                    Exit();
                }
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(colors[splash]);
            spriteBatch.Begin();
            foreach (Sak s in saker)
            {
                s.Draw(spriteBatch);
            }

            if(blorp == true)
            {
                // Scale (sin(rot + 90) + 1) * 0.5 stays within 0 to 1, so the image pulses between
                // nothing and full size while spinning opposite to rot.
                spriteBatch.Draw(korv, origin, null, Color.SaddleBrown, rot *-1, origin, (float)(((Math.Sin(rot + 90) + 1)) * 0.5), SpriteEffects.None, 1);
            }

            if(bregott == true)
            {
                spriteBatch.Draw(texture, Toelt, Color.Wheat);
            }

            if(porrtatisen == true)
            {
                spriteBatch.Draw(ollonBollen, fragglar, Color.White);
            }

            if(timon == true)
            {
                spriteBatch.Draw(barapa, barapaPos, Color.White);
                // Positions advance inside Draw, so their speed is in pixels per drawn frame, not
                // per update.
                barapaPos.X += 7;
                barapaPos.Y += 0.3f;

                spriteBatch.Draw(papa, papaPos, Color.White);
                papaPos.X -= 10;

                spriteBatch.Draw(padipom, padipomPos, Color.White);
                padipomPos.X += 9;
                padipomPos.Y += 0.1f;
                
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
