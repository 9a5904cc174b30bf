/*
 * A coloured sprite that starts at a random place and size and bounces off the edges of a
 * 1920x1080 area. Game1 calls Update on each update and calls Draw inside its open sprite batch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Dermo
{
    public class Sak
    {
        Texture2D mTexture;
        Vector2 mDirection;
        float mSpeed;
        Rectangle mDest;
        Color mColor;

        public Sak(Texture2D pTexture, Color pColor)
        {
            mTexture = pTexture;
            mColor = pColor;
            // X ranges 5–1719, Y ranges 5–879, and width and height range 100–199, since each
            // upper bound is exclusive.
            mDest = new Rectangle(Game1.rand.Next(5, 1720), Game1.rand.Next(5, 880), Game1.rand.Next(100, 200), Game1.rand.Next(100, 200));
            mSpeed = Game1.rand.Next(12, 20);
            // Both components fall in 0.1–1.1, so every sprite starts moving right and down.
            mDirection = new Vector2((float)Game1.rand.NextDouble() + 0.1f , (float)Game1.rand.NextDouble() + 0.1f);
            
        }
        public void Update(GameTime gameTime)
        {
            // Bounds match the back buffer size that Game1 requests; touching an edge reverses
            // that axis.
            if (mDest.Left <= 0 || mDest.Right >= 1920)
            {
                mDirection.X *= -1;
            }
            if (mDest.Top <= 0 || mDest.Bottom >= 1080)
            {
                mDirection.Y *= -1;
            }
            // The step is truncated to int: direction 0.5 at speed 15 moves 7 px.
            mDest.X += (int)(mDirection.X * mSpeed);
            mDest.Y += (int)(mDirection.Y * mSpeed);
        }
        public void Draw(SpriteBatch pBatch)
        {
            pBatch.Draw(mTexture, mDest, mColor);
        }

    }
}
