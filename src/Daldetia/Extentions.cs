/*
 * Gathers extension helpers: wrapping int angles, testing float points against rectangles, drawing
 * sprites, shadows, wrapped outlined text and one-pixel lines and shapes with a SpriteBatch, and
 * deciding which sprite under the mouse holds focus. The polyline, rectangle and circle helpers
 * all end in DrawLine, which shares one lazily created white pixel texture. Focus state is static
 * and shared by every sprite.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Daldetia;

public static class intExtension
{
    /// <summary>
    /// Wraps by at most one turn: -30 becomes 330 and 370 becomes 10. Inputs from -360 to 720 land
    /// in 0..359, and 720 reaches the check below as 360 after one subtraction.
    /// </summary>
    public static int NormalizeAngle(this int a)
    {
        if (a < 0)
            a = 360 + a;

        if (a >= 360)
            a -= 360;

        if (a == 360)
            a = 0;

        return a;
    }
}

public static class RectangleExtension
{
    public static bool Contains(this Rectangle rect, Vector2 point)
    {
        // Coordinates are truncated toward zero, so (9.9, 4.2) is tested as (9, 4).
        return rect.Contains(new Point((int)point.X, (int)point.Y));
    }
}

public static class SpriteBatchExtension
{
    public enum TextStyle { Default, Bordered, BulgedIn }
    public enum TextAlign { Left, Right, Center }

    static Texture2D Pixel;

    public static void Begin(this SpriteBatch spriteBatch, Matrix matrix)
    {
        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, matrix);
    }

    public static void DrawShadow(this SpriteBatch spriteBatch, Sprite sprite, int offsetX = -10, int offsetY = 20, float drawOffsetX = 0, float drawOffsetY = 0)
    {
        // Uses MainGame.ShadowColor; the default offsets put the shadow 10 pixels left of the
        // sprite and 20 below it.
        DrawShadow(spriteBatch, sprite, MainGame.ShadowColor, offsetX, offsetY, drawOffsetX, drawOffsetY);
    }

    public static void DrawShadow(this SpriteBatch spriteBatch, Sprite sprite, Color shadow, int offsetX = -10, int offsetY = 20, float drawOffsetX = 0, float drawOffsetY = 0)
    {
        // Calls the position overload directly, so the shadow color is not scaled by the sprite's
        // Alpfa.
        Draw(spriteBatch, sprite, shadow, new Vector2(sprite.Position.X + offsetX, sprite.Position.Y + offsetY)
            + new Vector2(drawOffsetX, drawOffsetY));
    }

    public static void Draw(this SpriteBatch spriteBatch, Sprite sprite, float drawOffsetX = 0, float drawOffsetY = 0)
    {
        // The tint is scaled by Alpfa, so an Alpfa of 0.5 draws white at half strength.
        Draw(spriteBatch, sprite, Color.White * sprite.Alpfa, sprite.Position + new Vector2(drawOffsetX, drawOffsetY));
    }

    public static void Draw(this SpriteBatch spriteBatch, Sprite sprite, Color color, float drawOffsetX = 0, float drawOffsetY = 0)
    {
        Draw(spriteBatch, sprite, color * sprite.Alpfa, sprite.Position + new Vector2(drawOffsetX, drawOffsetY));
    }

    public static void Draw(this SpriteBatch spriteBatch, Sprite sprite, Color color, Vector2 position)
    {
        // A null sprite or texture draws nothing.
        if (sprite != null && sprite.Texture != null)
        {
            spriteBatch.Draw(sprite.Texture, position, sprite.SourceRectangle, color, sprite.Rotation, sprite.Origin, sprite.Scale, sprite.Effect, 0);


        }
    }

    public static void DrawText(this SpriteBatch spriteBatch, SpriteFont font, string text, Color backColor, Color frontColor, Vector2 scale, Rectangle rectangle, TextAlign textAlign = TextAlign.Left, TextStyle textStyle = TextStyle.Bordered)
    {
        if (!string.IsNullOrEmpty(text))
        {
            // Split by paragraph
            var paragraphs = text.Split('\n');
            // One-based line index; it multiplies each line's height to place that line's center
            // below the rectangle top.
            int count = 1;

            var lines = new List<string>();
            foreach (string p in paragraphs) // go through paragraph by paragraph
            {
                // paragraph fits in rectangle
                if (font.MeasureString(p).X < rectangle.Width)
                    lines.Add(p);
                else
                {
                    // doesnt fit
                    // seperate the paragrapg by spaces
                    string[] words = p.Split(' ');
                    string line = "";

                    // got word by word
                    foreach (string word in words)
                    {
                        // will fit in rectangle?
                        if (font.MeasureString(line + " " + word).X > rectangle.Width)
                        {
                            lines.Add(line);
                            line = "";
                        }

                        // add word to line
                        line = line + " " + word;
                    }

                    if (!string.IsNullOrEmpty(line))
                        lines.Add(line);
                }
            }

            // draw line
            foreach (string l in lines)
            {
                // substract baseline from text to fit letters exactly into rectangle
                var textSize = font.MeasureString(l) - new Vector2(0, 6);
                var origin = textSize / 2f;

                // text align
                var pos = new Vector2(rectangle.X, rectangle.Y + textSize.Y * count);

                switch (textAlign)
                {
                    case TextAlign.Left:
                        // With the origin at half the width, Left puts the line's left edge on
                        // rectangle.X and Right puts its right edge on the rectangle's right side;
                        // Center centers it.
                        pos.X = rectangle.X + origin.X;
                        break;
                    case TextAlign.Right:
                        pos.X = rectangle.X + rectangle.Width - origin.X;
                        break;
                    case TextAlign.Center:
                        pos.X = rectangle.X + rectangle.Width / 2;
                        break;
                }

                spriteBatch.DrawTextLine(font, l, backColor, frontColor, scale, 0, pos, origin, textStyle);
                count++;
            }
        }


    }

    public static void DrawTextLine(this SpriteBatch spriteBatch, SpriteFont font, string text, Color backColor, Color frontColor, Vector2 scale, float rotation, Vector2 position, Vector2 origin, TextStyle textStyle = TextStyle.Bordered)
    {
        // Bordered draws the back color four times, offset 3 scaled pixels diagonally; BulgedIn
        // draws it once, 2 unscaled pixels down-right; Default draws none. The front text is drawn
        // last so it lies on top in call order.
        var borderOffset = 3;
        switch (textStyle)
        {
            case TextStyle.BulgedIn:
                spriteBatch.DrawString(font, text, position + new Vector2(2, 2), backColor, rotation, origin, scale, SpriteEffects.None, 1);
                break;
            case TextStyle.Bordered:
                spriteBatch.DrawString(font, text, position + new Vector2(borderOffset * scale.X, borderOffset * scale.Y), backColor, rotation, origin, scale, SpriteEffects.None, 1);
                spriteBatch.DrawString(font, text, position + new Vector2(-borderOffset * scale.X, -borderOffset * scale.Y), backColor, rotation, origin, scale, SpriteEffects.None, 1);
                spriteBatch.DrawString(font, text, position + new Vector2(-borderOffset * scale.X, borderOffset * scale.Y), backColor, rotation, origin, scale, SpriteEffects.None, 1);
                spriteBatch.DrawString(font, text, position + new Vector2(borderOffset * scale.X, -borderOffset * scale.Y), backColor, rotation, origin, scale, SpriteEffects.None, 1);
                break;
            default:
                break;
        }

        spriteBatch.DrawString(font, text, position, frontColor, rotation, origin, scale, SpriteEffects.None, 1);
    }

    public static void DrawLine(this SpriteBatch spriteBatch, Vector2 begin, Vector2 end, Color color, int width = 1)
    {
        if (Pixel == null)
        {
            // Created on the first call from that batch's GraphicsDevice and reused for all later
            // lines.
            Pixel = new Texture2D(spriteBatch.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            Pixel.SetData(new[] { Color.White });
        }

        // The 1x1 pixel is stretched to length + width by width and rotated around its top-left
        // corner at begin.
        var rect = new Rectangle((int)begin.X, (int)begin.Y, (int)(end - begin).Length() + width, width);
        var v = Vector2.Normalize(begin - end);
        // The dot with -UnitX is the cosine of the begin-to-end direction, so Acos gives 0..Pi;
        // lines going up the screen become 2Pi minus that. From (0,10) to (0,0), Acos gives Pi/2
        // and the result is 3Pi/2.
        float angle = (float)Math.Acos(Vector2.Dot(v, -Vector2.UnitX));
        if (begin.Y > end.Y)
            angle = MathHelper.TwoPi - angle;
        spriteBatch.Draw(Pixel, rect, null, color, angle, Vector2.Zero, SpriteEffects.None, 0);
    }

    /// <summary>
    /// Returns v0 - v1 turned a quarter turn, with (x, y) becoming (-y, x): (3,1) and (1,0) give
    /// (-1,2).
    /// </summary>
    public static Vector2 Vector2Cross(Vector2 v0, Vector2 v1)
    {
        var value = Vector2.Subtract(v0, v1);
        return new Vector2(-value.Y, value.X);
    }

    public static void DrawPolyLine(this SpriteBatch spriteBatch, Vector2[] points, Color color, Vector2 offset, int width = 1, bool closed = false)
    {
        // n points give n - 1 segments; closing adds one from the last point back to the first,
        // and only for three or more points.
        for (int i = 0; i < points.Length - 1; i++)
        {
            spriteBatch.DrawLine(points[i] + offset, points[i + 1] + offset, color, width);
        }

        if (closed && points.Length > 2)
            spriteBatch.DrawLine(points[points.Length - 1] + offset, points[0] + offset, color, width);
    }

    public static void DrawRectangle(this SpriteBatch spriteBatch, Rectangle rect)
    {
        spriteBatch.DrawLine(new Vector2(rect.X, rect.Y), new Vector2(rect.X + rect.Width, rect.Y), Color.Red, 2);
        spriteBatch.DrawLine(new Vector2(rect.X + rect.Width, rect.Y), new Vector2(rect.X + rect.Width, rect.Y + rect.Height), Color.Red, 2);
        spriteBatch.DrawLine(new Vector2(rect.X + rect.Width, rect.Y + rect.Height), new Vector2(rect.X, rect.Y + rect.Height), Color.Red, 2);
        spriteBatch.DrawLine(new Vector2(rect.X, rect.Y + rect.Height), new Vector2(rect.X, rect.Y), Color.Red, 2);
    }

    /// <param name="offset">world offset of the circle</param>
    public static void DrawCircle(this SpriteBatch spriteBatch, float radius, int sides, Color color, Vector2 offset, int width = 1)
    {
        var vectors = new List<Vector2>();

        float max = MathHelper.TwoPi;
        float step = max / sides;

        float theta = 0f;
        // Vertices are relative to (0,0), so offset is the circle's center; sides = 4 gives angles
        // 0, Pi/2, Pi and 3Pi/2.
        while (theta < max)
        {
            vectors.Add(new Vector2(radius * (float)Math.Cos(theta), radius * (float)Math.Sin(theta)));
            theta += step;
        }

        // Repeats the angle-0 vertex so the run of segments returns to the starting point.
        vectors.Add(new Vector2(radius * (float)Math.Cos(0d), radius * (float)Math.Sin(0d)));

        spriteBatch.DrawPolyLine(vectors.ToArray(), color, offset, width, true);
    }
}

public static class SpriteExtension
{
    /// <summary>
    /// Set by the first sprite that takes focus; this method never clears it, and while it is true
    /// every call returns false.
    /// </summary>
    public static bool catchFocus;
    public static Sprite focusedSprite;
    public static bool Focused(this Sprite sprite)
    {
        bool ret = false;

        bool mouseDown = MainGame.inputManager.MouseButtonIsDown(Daldetia.Managers.Input.MouseButtons.Left);

        // With the button up, the hovered sprite claims focus and blocks later sprites. With the
        // button held, only the sprite already focused keeps returning true, so dragging onto
        // another sprite does not move focus.
        if (sprite.Rectangle.Contains(MainGame.inputManager.GetPointToScreen()) && catchFocus == false)
        {
            if (mouseDown)
            {
                if (focusedSprite == sprite)
                    ret = true;
            }
            else
            {
                catchFocus = true;
                ret = true;
                focusedSprite = sprite;
            }
        }


        return ret;
    }
}
