/*
 * Shows one level as a clickable marker on the map, using the level's status and title read when
 * the marker is built. Each frame, PositionUpdate must run with the map sprite before Draw, so
 * that the marker follows the map and the current level's marker bounces. Clicking opens the level
 * description popup for this level.
 */
using Daldetia.Classes.Effects;
using Daldetia.Managers.Levels;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Screens.Map
{
    public class MapLevel : Button
    {
        private string title = "";
        private Vector2 positionOnMap;
        private Level level;
        private Sprite shadow;
        private LevelStatus status;
        private Vector2 titleSize;

        public MapLevel(Level _level, Texture2D defaultTexture, Texture2D focusedTexture, Texture2D shadowTexture, Vector2 _scale)
            : base(defaultTexture, focusedTexture, null, _level.Position, null, null, null, null, "", null, true, false, _scale)
        {
            // Moves the origin's Y to twice its value minus 5, so the marker is drawn higher above
            // its anchor point (20 becomes 35).
            Origin += new Vector2(0, Origin.Y - 5);

            level = _level;
            // Status is read only here, so the bounce follows the status from construction.
            status = level.Status();

            positionOnMap = _level.Position;
            shadow = new Sprite(shadowTexture);

            click = StartClick;

            title = level.GetTitle();
            titleSize = MainGame.bronicMediumFont.MeasureString(title);
            titleOrigin = titleSize/2f;
        } 

        private void StartClick()
        {
            var window = MainGame.popupWindowsManager.Get(typeof (Popups.LevelDescription)) as Popups.LevelDescription;

            // If no description popup is registered, the click does nothing.
            if (window != null)
            {
                window.level = level;
                MainGame.popupWindowsManager.Show(window.GetType());
            }
        }

        public void PositionUpdate(Sprite map, JumpScaleEffect markerEffect)
        {
            // Converts map coordinates to screen: map at (400,300), origin (200,150), scale 2
            // gives top-left (0,0), so a level at (50,40) lands at (100,80).
            Position = map.Position - map.Origin*map.Scale + (positionOnMap*map.Scale);
            titlePosition = Position - new Vector2(0, Size.Y*Scale.Y+20);

            // The shadow is placed before the bounce, so it stays still while the marker jumps.
            shadow.Position = Position;

            if (status == LevelStatus.Current)
            {
                Position = new Vector2(Position.X, Position.Y - markerEffect.effectResult.Y);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            MainGame.spriteBatch.Draw(shadow);
            MainGame.spriteBatch.Draw(this);
            if (isFocused)
            {
                MainGame.spriteBatch.DrawTextLine(MainGame.bronicMediumFont, title, Color.Black, MainGame.DefaultTextColor, Vector2.One, 0, titlePosition, titleOrigin, SpriteBatchExtension.TextStyle.Bordered);
            }
            base.Draw(gameTime);
        }
    }
}
