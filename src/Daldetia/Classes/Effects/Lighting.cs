/*
 * Draws a flickering lightning bolt between two points. CreateBolt stores the endpoints and
 * thickness and starts a shotTime cooldown. While that cooldown runs, Update rebuilds the jagged
 * path through Shot every lightTime milliseconds, and Draw renders the resulting Line segments
 * with a stretched center texture and end caps. Once the cooldown reaches zero, Update clears the
 * segments and IsShotPossible returns true again.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Daldetia.Classes.Effects
{
    public class Lighting
    {
        Texture2D light, cap;
        List<Line> lines;

        /// <summary>
        /// Shot cooldown time
        /// </summary>
        double shotTime = 400;
        /// <summary>
        /// Lighting feffect flastiness time
        /// </summary>
        double lightTime = 50;

        /// <summary>
        /// Milliseconds left in the current bolt; at zero or below no bolt is shown and a new one
        /// may be fired.
        /// </summary>
        double shotTimeLast;
        /// <summary>
        /// CreateBolt does not reset this, so a new bolt's path is first built on the first Update
        /// that finds it at zero or below.
        /// </summary>
        double lastLightTime;

        Vector2 source;
        Vector2 dest;
        float thickness;

        public Lighting(ContentManager content)
        {
            this.light = content.Load<Texture2D>("Textures\\General\\lightingcenter");
            this.cap = content.Load<Texture2D>("Textures\\General\\lightingcap");
            this.lines = new List<Line>();

        }

        public bool IsShotPossible()
        {
            return this.shotTimeLast <= 0;
        }

        private static float Rand(float min, float max)
        {
            return (float)(Daldetia.MainGame.rnd.NextDouble()) * (max - min) + min;
        }

        public void CreateBolt(Vector2 _source, Vector2 _dest, float _thickness)
        {
            this.shotTimeLast = this.shotTime;
            this.source = _source;
            this.dest = _dest;
            this.thickness = _thickness;
        }

        private void Shot()
        {
            this.lines.Clear();

            Vector2 diffrence = this.dest - this.source;
            Vector2 perpendicular = Vector2.Normalize(new Vector2(diffrence.Y, -diffrence.X));
            float distance = diffrence.Length();

            // Fractions along the bolt, starting at 0 and sorted so the points advance from source
            // to dest: about one point per 4 pixels, so a 100-pixel bolt gets 25 random fractions
            // and 26 segments.
            var rands = new List<float>(){0f};
            for (int i = 0; i < distance / 4f; ++i)
                rands.Add(Rand(0, 1));

            rands.Sort();

            Vector2 previous = this.source;
            float previousOffset = 0f;
            for (int i = 1; i < rands.Count; ++i)
            {
                float fraction = rands[i];

                // Larger gaps let a point stray further: the next lines make offset previousOffset
                // + s * (offset - previousOffset) with s this value, so on a 100-pixel bolt a gap
                // of 0.04 gives s = 0.2, moving a fifth of the way to the new random offset.
                float offsetFromLine = (distance * 0.05f) * (fraction - rands[i - 1]);
                // Past 95% of the way the offset is scaled from 1 down to 0 (20 * 0.05 = 1 at
                // 0.95), pulling the bolt back onto dest.
                float envelope = (fraction > 0.95f) ? (20f * (1f - fraction)) : 1f;
                float offset = Rand(-20f, 20f);
                offset -= (offset - previousOffset) * (1f - offsetFromLine);
                offset *= envelope;

                Vector2 point = this.source + fraction * diffrence + offset * perpendicular;
                this.lines.Add(new Line(previous, point, this.thickness));
                previous = point;
                previousOffset = offset;
            }
            this.lines.Add(new Line(previous, this.dest, this.thickness));
        }

        public void Update(GameTime gameTime)
        {
            if (this.shotTimeLast <= 0)
            {
                this.lines.Clear();
                return;
            }

            if (this.lastLightTime <= 0)
            {
                this.Shot();
                this.lastLightTime = this.lightTime;
            }

            this.lastLightTime -= gameTime.ElapsedGameTime.TotalMilliseconds;
            this.shotTimeLast -= gameTime.ElapsedGameTime.TotalMilliseconds;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (this.shotTimeLast > 0)
            {
                foreach (var line in this.lines)
                {
                    line.Draw(spriteBatch, Color.White, this.light, this.cap);
                }
            }
        }
    }

    public class Line
    {
        public Vector2 A;
        public Vector2 B;
        public float Thickness;

        public Line()
        { }

        public Line(Vector2 a, Vector2 b, float thickness = 1f)
        {
            this.A = a;
            this.B = b;
            this.Thickness = thickness;
        }

        public void Draw(SpriteBatch spriteBatch, Color color, Texture2D texture, Texture2D cap)
        {
            var diffrence = this.B - this.A;

            float angle = (float)Math.Atan2(diffrence.Y, diffrence.X);
            // A thickness of 8 draws the textures at their own height; 4 draws them at half
            // height.
            float yscale = this.Thickness / 8f;

            // Caps are anchored at their right-middle edge, so the cap at A extends backward
            // beyond A and the one at B, turned by Pi, extends beyond B.
            var capOrigin = new Vector2(cap.Width, cap.Height / 2f);
            var sourceOrigin = new Vector2(0, texture.Height / 2f);
            var lineScale = new Vector2(diffrence.Length(), yscale);

            spriteBatch.Draw(texture, this.A, null, color, angle, sourceOrigin, lineScale, SpriteEffects.None, 0);
            spriteBatch.Draw(cap, this.A, null, color, angle, capOrigin, yscale, SpriteEffects.None, 0);
            spriteBatch.Draw(cap, this.B, null, color, angle + MathHelper.Pi, capOrigin, yscale, SpriteEffects.None, 0);
        }
    }

}
