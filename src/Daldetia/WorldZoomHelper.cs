/*
 * Positions are multiplied by the world's mapScale and then shifted by mapOffset, and sizes or
 * scales are multiplied by mapScale. This happens only while MainGame.world exists and the current
 * screen is a GameScreen; otherwise the scale is one and the offset zero, so the calls draw
 * unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia;
using Daldetia.Screens;

/// <summary>
/// Draws world-space things through the zoom of the battlefield map (as given outside a game).
/// </summary>
public static class WorldZoomHelper
{
    public static void DrawZoom(this SpriteBatch spriteBatch, Sprite sprite)
    {
        // The sprite's alpha is applied by scaling white.
        DrawZoom(spriteBatch, sprite, Color.White * sprite.Alpfa, sprite.Position);
    }

    public static void DrawZoom(this SpriteBatch spriteBatch, Sprite sprite, Color color, Vector2 position)
    {
        DrawZoom(spriteBatch, sprite.Texture, position, sprite.SourceRectangle, color, sprite.Rotation, sprite.Origin, sprite.Scale, sprite.Effect, 0);
    }

    public static void DrawZoom(this SpriteBatch spriteBatch, Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects = SpriteEffects.None, float layerDepth = 0)
    {
        // Example: with mapScale 1.5 and offset (100,50), position (200,100) draws at (400,200).
        // The origin stays in texture pixels, so it is not scaled.
        spriteBatch.Draw(texture, position * MapScale + MapOffset, sourceRectangle, color, rotation, origin, scale * MapScale, effects, layerDepth);
    }

    public static void DrawZoom(this SpriteBatch spriteBatch, Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color, float rotation = 0, Vector2 origin = default(Vector2), SpriteEffects effects = SpriteEffects.None, float layerDepth = 0)
    {
        // The rectangle is truncated to integers: width 33 at scale 1.5 gives 49.
        Vector2 position = new Vector2(destinationRectangle.X, destinationRectangle.Y) * MapScale + MapOffset;
        Vector2 size = new Vector2(destinationRectangle.Width, destinationRectangle.Height) * MapScale;
        spriteBatch.Draw(texture, new Rectangle((int)position.X, (int)position.Y, (int)size.X, (int)size.Y), sourceRectangle, color, rotation, origin, effects, layerDepth);
    }

    static bool InWorld
    {
        // Checked again on every draw call, so leaving the game screen turns the zoom off at once.
        get { return MainGame.world != null && MainGame.screenManager.GetCurrentScreen() is GameScreen; }
    }

    static Vector2 MapScale
    {
        get { return InWorld ? MainGame.world.mapScale : Vector2.One; }
    }

    static Vector2 MapOffset
    {
        get { return InWorld ? MainGame.world.mapOffset : Vector2.Zero; }
    }
}
