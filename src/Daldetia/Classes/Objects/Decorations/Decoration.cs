/*
 * Places a static decoration whose texture is chosen by the name of a decoration-type enum value
 * and draws it through the zoom helper. The sprite's origin is set near its bottom centre, so the
 * given position acts as the object's base point.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Daldetia.Classes.Enums;
using Daldetia.Classes.Objects.Base;

namespace Daldetia.Classes.Objects.Decorations
{
    public class Decoration : Building
    {
        public Decoration(Vector2 position, ContentManager _content, Enums.DecorationTypes type)
            : base()
        {
            Sprite = new Sprite(_content.Load<Texture2D>("Textures\\Game\\Decorations\\" + type.ToString()), position);

            // The origin sits at the horizontal centre and three quarters of the way down; a 128
            // by 96 texture gets (64, 72).
            var offsetY = Sprite.Size.Y / 4 * 3;
            var offsetX = Sprite.Size.X / 2;

            Sprite.Origin = new Vector2(offsetX, offsetY);
        }

        /// <summary>
        /// Отрисовка.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, Sprite);
        }
    }
}
