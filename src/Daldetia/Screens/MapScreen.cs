/*
 * Shows the zoomable, draggable world map with a marker for each unlocked level, animated
 * decorations, drifting clouds and birds, and an earned-stars counter. Initialize loads textures,
 * builds markers from the level manager, then restores or sets the map position and clamps it with
 * CheckMapPosition. Only after that do clouds and birds take the map's rectangle. Each Update
 * applies zoom or drag to the background sprite, re-clamps it, then places markers, decorations,
 * smoke, clouds and birds from the background's position, origin and scale. Draw renders them back
 * to front within one sprite batch.
 */
using System.Collections.Generic;
using Daldetia.Classes.Effects;
using Daldetia.Classes.Objects.Decorations;
using Daldetia.Managers.Input;
using Daldetia.Managers.Levels;
using Daldetia.Managers.Screen;
using Daldetia.Screens.Map;
using Daldetia.Screens.Map.Birds;
using Daldetia.Screens.Map.Clouds;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlayerIndex = Microsoft.Xna.Framework.PlayerIndex;
using GamePad = Microsoft.Xna.Framework.Input.GamePad;
using ButtonState = Microsoft.Xna.Framework.Input.ButtonState;

namespace Daldetia.Screens
{
    public class MapScreen : Screen
    {
        /// <summary>
        /// Static, so the last pan position survives leaving and reopening this screen;
        /// Vector2.Zero means no position has been stored yet.
        /// </summary>
        private static Vector2 mapPosition = Vector2.Zero;
        public Dictionary<string, Texture2D> previews;
        private string starsString = "";
        private Vector2 starsStringPosition = Vector2.Zero;
        private Vector2 starStringOrigin = Vector2.Zero;
        /// <summary>
        /// Map position when the current drag began; Vector2.Zero marks that no drag is in
        /// progress.
        /// </summary>
        private Vector2 dragStartMapPosition = Vector2.Zero;

        private Vector2 btnScale = new Vector2(1.5f);

        private Sprite tempbg;
        private Button btnBack;
        private Clouds clouds;
        private Birds birds;

        public override bool ShowSetScreen
        {
            get
            {
               return true; 
            }
        }

        List<MapLevel> levels;
        
        JumpScaleEffect jumpEffect;
        private Sprite gameStars;
        /// <summary>
        /// Zoom at which the map exactly fills the full-screen width; zoom never goes below it.
        /// </summary>
        private Vector2 minimumScale = Vector2.One;

        Daldetia.Classes.Objects.Decorations.Smoke smoke;
        List<BaseAnimationDecoration> aniDecorations;

        Sprite starBackground;

        private Vector2 offsetPosition = Vector2.Zero;

        public override void Initialize()
        {
            base.Initialize();

            MainGame.audioManager.PlayMusic("mapTheme", true);
             
            starBackground = new Sprite(
                    content.Load<Texture2D>(@"Textures\Game\Menu\informerBackground"),
                    new Vector2(
                        MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width - 200,
                        MainGame.fullScreenRectangle.Y + MainGame.fullScreenRectangle.Height - 100))
                    {
                        Scale = new Vector2(.85f, 1.2f)
                    };


            MainGame.menu.menuType = Menu.MenuType.LeftMenu | Menu.MenuType.UserMenu;
            
            btnBack = new Button(
                MainGame.content.Load<Texture2D>(@"Textures\General\btnArrowDefault"),
                MainGame.content.Load<Texture2D>(@"Textures\General\btnArrowFocused"), null,
                    new Vector2(MainGame.fullScreenRectangle.X + 180, 1370), null, null, null, null, "Back", null,
                    true, true, btnScale);

            previews = new Dictionary<string, Texture2D>();
            // Thumbnails are keyed by each level's MapFile, so two levels sharing a MapFile make
            // Dictionary.Add throw.
            for (var i = 0; i < MainGame.levelManager.levels.Levels.Count; i++)
            {
                previews.Add(MainGame.levelManager.levels.Levels[i].MapFile, content.Load<Texture2D>(@"Textures\Game\Levels\Thumbs\" + MainGame.levelManager.levels.Levels[i].MapFile));
            }

            tempbg = new Sprite(content.Load<Texture2D>(@"Textures\Map\temp_map"), MainGame.ScreenOrigin);
            // Uniform scale chosen so the texture width matches the full-screen width.
            tempbg.Scale = new Vector2(MainGame.fullScreenRectangle.Width/tempbg.Size.X);

            minimumScale = tempbg.Scale;

            int totalStars = 0, earnedStars = 0;

            levels = new List<MapLevel>();
            foreach (var level in MainGame.levelManager.levels.Levels)
            {
                // Only Current and Finished levels get a marker. A Finished level gets one only
                // when its stars are 1, 2 or 3, and any other status adds nothing.
                switch (level.Status())
                {
                    case LevelStatus.Current:
                        AddLevel(level, content.Load<Texture2D>(@"Textures\Map\levelCurrentDefault"), content.Load<Texture2D>(@"Textures\Map\levelCurrentFocused"));
                        break;
                    case LevelStatus.Finished:
                        if (level.Stars == 3)
                        {
                            AddLevel(level, content.Load<Texture2D>(@"Textures\Map\levelFinished3Default"), content.Load<Texture2D>(@"Textures\Map\levelFinished3Focused"));
                        }
                        if (level.Stars == 2)
                        {
                            AddLevel(level, content.Load<Texture2D>(@"Textures\Map\levelFinished2Default"), content.Load<Texture2D>(@"Textures\Map\levelFinished2Focused"));
                        }
                        if (level.Stars == 1)
                        {
                            AddLevel(level, content.Load<Texture2D>(@"Textures\Map\levelFinished1Default"), content.Load<Texture2D>(@"Textures\Map\levelFinished1Focused"));
                        }
                        break;
                }
            }

            MainGame.levelManager.GetTotalStars(out earnedStars, out totalStars);

            // On first open the map starts with its left edge at NativeResolution.X and its bottom
            // edge at 0, taking Position ± Origin*Scale as the edges. CheckMapPosition below then
            // pulls it back onto the screen.
            if (mapPosition == Vector2.Zero)
            {
                mapPosition = new Vector2(
                MainGame.NativeResolution.X + tempbg.Origin.X * tempbg.Scale.X,
                    0 - tempbg.Origin.Y *  tempbg.Scale.Y);
            }
            tempbg.Position = mapPosition;
            
            CheckMapPosition();
         
            // Clouds and birds take the background's rectangle after the clamp, so their spawn
            // area follows the initial position and zoom.
            clouds = new Clouds(content, tempbg.Rectangle, content.Load<Texture2D>(@"Textures\Map\cloud"));
            birds = new Birds(content, tempbg.Rectangle, content.Load<Texture2D>(@"Textures\Map\bird"));

            smoke = new Daldetia.Classes.Objects.Decorations.Smoke(new Vector2(500, 500));
            // Offsets are in unscaled map-texture coordinates; Update converts them to screen
            // positions each frame.
            aniDecorations = new List<BaseAnimationDecoration>();
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Octopus(new Vector2(120,240)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(260, 523)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(250, 545)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(210, 585)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(174, 626)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(18, 1027)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(43, 1043)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(130, 1100)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(160, 1150)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(250, 1170)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(332, 1201)));
                aniDecorations.Add(new Daldetia.Classes.Objects.Decorations.Water(new Vector2(374, 1246)));

            btnBack.click = BackClick;

            jumpEffect = new JumpScaleEffect(new Vector2(5), new Vector2(15));

            // For example, 12 earned of 30 gives "12 / 30". Half its measured size becomes the
            // origin, so the text centres on starsStringPosition.
            starsString = string.Format("{0} / {1}", earnedStars, totalStars);
            
            starStringOrigin = MainGame.bronicFont.MeasureString(starsString) / 2;

            starsStringPosition = starBackground.Position + new Vector2(20, 0);

            // The star icon sits left of the counter text, 120 units before its left edge and 30
            // lower.
            gameStars = new Sprite(MainGame.content.Load<Texture2D>(@"Textures\Game\General\victorystar"),
                                   starsStringPosition - starStringOrigin - new Vector2(120,-30))
                            {
                                Scale = new Vector2(1.2f)
                            };
        }
        
        void AddLevel(Level level, Texture2D _default, Texture2D _focused)
        {
            // Lets AddLevel work even if called before Initialize creates the list.
            if (levels == null)
            {
                levels = new List<MapLevel>();
            }

            var mapLevel = new MapLevel(level, _default, _focused,
                content.Load<Texture2D>(@"Textures\Map\levelShadow"), new Vector2(1.7f));

            levels.Add(mapLevel);
        }

        void BackClick()
        {
            MainGame.screenManager.ActivateScreenByName(typeof(MainMenuScreen).Name);
        }

        /// <summary>
        /// Clamps the background so it covers the view, horizontally against fullScreenRectangle
        /// and vertically against 0 to NativeResolution.Y, taking Position ± Origin*Scale as its
        /// edges. Each axis checks the far edge first and the near edge second, so on a map smaller
        /// than the view the left or top edge wins. The result is copied into the static
        /// mapPosition.
        /// </summary>
        private void CheckMapPosition()
        {
            if (tempbg.Position.X + tempbg.Origin.X*tempbg.Scale.X < MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width)
            {
                tempbg.Position = new Vector2(MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width -
                    tempbg.Origin.X * tempbg.Scale.X,
                    tempbg.Position.Y);
            }
            if (tempbg.Position.X - tempbg.Origin.X * tempbg.Scale.X > MainGame.fullScreenRectangle.X)
            {
                tempbg.Position = new Vector2(
                    MainGame.fullScreenRectangle.X + tempbg.Origin.X * tempbg.Scale.X,
                    tempbg.Position.Y);
            }

            if (tempbg.Position.Y + tempbg.Origin.Y * tempbg.Scale.Y < MainGame.NativeResolution.Y)
            {
                tempbg.Position = new Vector2(tempbg.Position.X, 
                    MainGame.NativeResolution.Y - tempbg.Origin.Y * tempbg.Scale.Y);
            }
            if (tempbg.Position.Y - tempbg.Origin.Y*tempbg.Scale.Y > 0)
            {
                tempbg.Position = new Vector2(tempbg.Position.X,
                    tempbg.Origin.Y * tempbg.Scale.Y);
            }

            mapPosition = tempbg.Position;
        }

        public override void Update(GameTime gameTime)
        {
            // The gamepad Back button acts like the on-screen back button.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                BackClick();
            }

            btnBack.Update(gameTime);

            foreach (var level in levels)
            {
                level.Update(gameTime);
            }

            // Zoom takes priority over dragging in the same frame.
            if (MainGame.inputManager.GetZoom() != Vector2.Zero)
            {
                tempbg.Scale += MainGame.inputManager.GetZoom();
                // Zoom is limited by its X component to minimumScale through minimumScale + 2. For
                // example, with minimumScale 0.5, a zoom reaching 2.7 is cut back to 2.5.
                if (tempbg.Scale.X - minimumScale.X > 2)
                {
                    tempbg.Scale = minimumScale + new Vector2(2);
                }
                else if (tempbg.Scale.X < minimumScale.X)
                {
                    tempbg.Scale = minimumScale;
                }
                // Changing scale moves the edges, so the position is clamped again.
                CheckMapPosition();
            }
            else if(SpriteExtension.Focused(tempbg) && MainGame.inputManager.MouseButtonIsDown(MouseButtons.Left))
            {
                Vector2 dragStartPoint = MainGame.inputManager.MouseButtonStartPoint(MouseButtons.Left);

                // The start position is captured only on the first frame of a drag. The map then
                // follows the pointer's total movement since the press rather than adding up
                // per-frame deltas.
                if (dragStartMapPosition == Vector2.Zero)
                {
                    dragStartMapPosition = tempbg.Position;
                }
                tempbg.Position = dragStartMapPosition + MainGame.inputManager.GetPointToScreen() - dragStartPoint;
                CheckMapPosition();
            }
            else
            {
                // Releasing the button or leaving the map ends the drag, so the next drag captures
                // a fresh start.
                dragStartMapPosition = Vector2.Zero;
            }

            // Relative zoom for markers and decorations: 1 at minimum zoom, up to 3 at full zoom.
            Vector2 scale = Vector2.One + (tempbg.Scale - minimumScale);
            foreach (var level in levels)
            {
                level.Scale = scale;
                level.PositionUpdate(tempbg, jumpEffect);
            }

            for (int i = 0; i < aniDecorations.Count; i++)
            {
                aniDecorations[i].scale = scale;
                // Position - Origin*Scale is the map's top-left corner on screen; the unscaled
                // offset is stretched by the same scale.
                aniDecorations[i].position = tempbg.Position - tempbg.Origin*tempbg.Scale + aniDecorations[i].offset*tempbg.Scale;
                aniDecorations[i].Update(gameTime);
            }

            offsetPosition = tempbg.Position - tempbg.Origin * tempbg.Scale;
            smoke.scale = scale;
            // Smoke sits at the fixed map-texture point (1370, 85).
            smoke.position = offsetPosition + new Vector2(1370, 85)*tempbg.Scale;
            smoke.Update(gameTime);

            // Clouds and birds get the absolute background scale, not the relative one, since they
            // multiply their stored map positions by it.
            clouds.Update(gameTime, offsetPosition, tempbg.Scale);
            birds.Update(gameTime, offsetPosition, tempbg.Scale);

            // Restarting the jump effect whenever it finishes keeps it looping.
            if(jumpEffect.Finished())
                jumpEffect.Run(50, true);

            jumpEffect.Update(gameTime);

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Everything is drawn in one batch with the game's transform matrix. Later calls
            // appear on top, so clouds cover birds, and the counter and back button cover the
            // whole map.
            MainGame.spriteBatch.Begin(MainGame.matrix);

            MainGame.spriteBatch.Draw(tempbg.Texture, tempbg.Position, null, Color.White, 0.0f, tempbg.Origin, tempbg.Scale, SpriteEffects.None, 0.0f);
            foreach (var level in levels)
            {
                level.Draw(gameTime);
            }

            for (int i = 0; i < aniDecorations.Count; i++)
            {
                aniDecorations[i].Draw(gameTime);
            }
            smoke.Draw(gameTime);

            birds.Draw(gameTime);
            clouds.Draw(gameTime);

            // GAME STARS
            MainGame.spriteBatch.DrawShadow(gameStars,3,3);
            MainGame.spriteBatch.Draw(gameStars);
            MainGame.spriteBatch.DrawTextLine(MainGame.bronicFont, starsString, Color.Black, Color.White, btnScale, 0,
                                              starsStringPosition, starStringOrigin, SpriteBatchExtension.TextStyle.BulgedIn);

            btnBack.Draw(gameTime);

            MainGame.spriteBatch.End();

            // base.Draw runs after End, outside this batch.
            base.Draw(gameTime);
        }
    }
}
