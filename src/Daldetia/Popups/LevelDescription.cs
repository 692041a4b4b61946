/*
 * Shows a level's details before play: a map preview image, the title and description, a centred
 * row of the level's enemy units, and a star rating on each difficulty button. The level field
 * must be set before Show, because Show builds the preview and unit row from it at once. The arrow
 * buttons replace level with the neighbour from the level manager. Update notices that change
 * through the cached level ID and rebuilds the preview. A difficulty button hides the popup, hands
 * the level and difficulty to the GameScreen and activates that screen.
 */
using System.Collections.Generic;
using Daldetia.Managers.Levels;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Screens;
using Daldetia.Managers.Waves;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Enums;
namespace Daldetia.Popups
{
    public class LevelDescription : Popup
    {
        /// <summary>
        /// The level being described; Show, Update and the click handlers all read it, and
        /// Next/Back reassign it.
        /// </summary>
        public Level level;
        private bool direction = true;
        /// <summary>
        /// Content manager borrowed from the map screen in Show; enemy units for the preview row
        /// are loaded through it.
        /// </summary>
        private ContentManager content;

        private Texture2D preview;

        private Rectangle previewRectangle = Rectangle.Empty;
        private Rectangle nameRectangle = Rectangle.Empty;
        private Rectangle descriptionRectangle = Rectangle.Empty;
        private Rectangle difficultyRectangle = Rectangle.Empty;
        /// <summary>
        /// Offset from each difficulty button's position to where its star icon is placed.
        /// </summary>
        private Vector2 iconOffset = new Vector2(100, - 27);
        /// <summary>
        /// ID of the level the current preview was built for; -1 matches no level, so the first
        /// Update always rebuilds.
        /// </summary>
        private int lvlID = -1;

        private Button btnBack;
        private Button btnNext;

        private bool next;
        private bool center;

        private Button btnEasyMode;
        private Button btnNormalMode;
        private Button btnHardMode;

        private MapScreen mapScreen;

        private List<EnemyUnit> enemyUnits;

        public LevelDescription()
            : base("Go Battle!", MainGame.content.Load<Texture2D>(@"Textures\Popup\startmission"))
        {
            

            // Rectangles
            previewRectangle = new Rectangle((int)Origin.X - 762, (int)Origin.Y - 452, 580, 480);
            descriptionRectangle = new Rectangle((int)Origin.X - 825, (int)Origin.Y + 120, 700, 400);
            nameRectangle = new Rectangle((int)Origin.X - 825, (int)Origin.Y + 50, 630, 70);
            difficultyRectangle = new Rectangle((int)Origin.X + 70, (int)Origin.Y - 550, 820, 80);

            // Close button
            btnClose.Position = new Vector2(Origin.X + 450, Origin.Y + 520);
            btnClose.Title = "Cancel";

            // Back button
            buttons.Add(btnBack = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\btnNext"),
                                           null,
                                           null,
                                           new Vector2(Origin.X - 930,
                                           Origin.Y),
                                           null,
                                           null,
                                           null,
                                           null,
                                           "",
                                           this,
                                           true,
                                           true));

            btnBack.click = new Button.CLick(Back);

            // Next button
            buttons.Add(btnNext = new Button(MainGame.content.Load<Texture2D>(@"Textures\General\btnNext"), null, null, new Vector2(Origin.X + 930, Origin.Y), null, null, null, null, "", this, true, true));
            btnNext.click = new Button.CLick(Next);
            // The same arrow texture serves both buttons; flipping this one makes it point the
            // other way.
            btnNext.Effect = SpriteEffects.FlipHorizontally;

            buttons.Add(btnEasyMode = new Button(MainGame.content.Load<Texture2D>(@"Textures\Map\btnEasyDefault"), null, null, new Vector2(Origin.X + 450, Origin.Y - 350), null, null, null, null, "", this));
            btnEasyMode.click = new Button.CLick(PlayEasy);
            btnEasyMode.activeTextColor = MainGame.TextBorderColor;
            btnEasyMode.defaultTextColor = MainGame.TextBorderColor;
            btnEasyMode.textBorderColor = MainGame.BulgedTextColor;

            buttons.Add(btnNormalMode = new Button(MainGame.content.Load<Texture2D>(@"Textures\Map\btnNormalDefault"), null, null, new Vector2(Origin.X + 450, Origin.Y - 150), null, null, null, null, "", this));
            btnNormalMode.click = new Button.CLick(PlayNormal);
            btnNormalMode.activeTextColor = MainGame.TextBorderColor;
            btnNormalMode.defaultTextColor = MainGame.TextBorderColor;
            btnNormalMode.textBorderColor = MainGame.BulgedTextColor;

            buttons.Add(btnHardMode = new Button(MainGame.content.Load<Texture2D>(@"Textures\Map\btnHardDefault"), null, null, new Vector2(Origin.X + 450, Origin.Y + 50), null, null, null, null, "", this));
            btnHardMode.click = new Button.CLick(PlayHard);
            btnHardMode.activeTextColor = MainGame.TextBorderColor;
            btnHardMode.defaultTextColor = MainGame.TextBorderColor;
            btnHardMode.textBorderColor = MainGame.BulgedTextColor;
        }

        public void Next()
        {
            level = MainGame.levelManager.GetNext(level);
        }

        public void Back()
        {
            level = MainGame.levelManager.GetPrevious(level);
        }

        public void PlayEasy()
        {
            Play(GameDifficulty.Easy);
        }

        public void PlayNormal()
        {
            Play(GameDifficulty.Normal);
        }

        public void PlayHard()
        {
            Play(GameDifficulty.Hard);
        }

        public void PlaySurvival()
        {
            Play(GameDifficulty.Survival);
        }

        public void Play(GameDifficulty difficulty)
        {
            // Hide before switching so the popup is not left open over the game screen.
            Hide();
            GameScreen gScreen = MainGame.screenManager.GetScreenByName(typeof(GameScreen).Name) as GameScreen;
            // Level and difficulty are stored before activation so they are in place when the
            // GameScreen becomes active.
            gScreen.Level = level;
            GameScreen.gameDifficulty = difficulty;
            MainGame.screenManager.ActivateScreen(gScreen);
        }

        public override void Show()
        {
            // The map screen is fetched first because SetPreview reads its previews dictionary and
            // content manager.
            mapScreen = MainGame.screenManager.GetScreenByName(typeof(MapScreen).Name) as MapScreen;
            content = mapScreen.content;
            enemyUnits = new List<EnemyUnit>();
            SetPreview();

            next = false;
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
        }

        /// <summary>
        /// Builds the preview texture and the enemy row from the current level; throws if level is
        /// null or its MapFile has no entry in the map screen's previews.
        /// </summary>
        private void SetPreview()
        {
            preview = mapScreen.previews[level.MapFile];

            enemyUnits = new List<EnemyUnit>();
            Vector2 row = new Vector2(Origin.X + 450, Origin.Y + 380);
            float size = 0;
            // First pass only measures: each unit occupies frameSize.X / 1.8, summed into the
            // row's total width.
            for (int i = level.UnitTypes.Length - 1; i >= 0; i--)
            {
                EnemyUnit unit = WaveManager.GetUnit(content, level.UnitTypes[i]);
                size += unit.frameSize.X / 1.8f;
            }

            // Second pass places units left to right, starting half the total width left of the
            // row's anchor, so the row is centred on Origin.X + 450. Example: frame widths 90 and
            // 180 give slots 50 and 100, total 150; the first unit sits at anchor-75, the second
            // at anchor-25. Iterating from the end puts the last unit type leftmost.
            for (int i = level.UnitTypes.Length - 1; i >= 0; i--)
            {
                EnemyUnit unit = WaveManager.GetUnit(content, level.UnitTypes[i]);
                unit.Position = row - new Vector2(size / 2, 0);
                enemyUnits.Add(unit);
                row += new Vector2(unit.frameSize.X / 1.8f, 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Star icons are set every frame from the level's star counts, so the texture name
            // picks threestar0, threestar1 and so on; ContentManager caches loaded assets, so
            // repeat loads return the same texture.
            btnEasyMode.SetIcon(MainGame.content.Load<Texture2D>(string.Format(@"Textures\Game\General\threestar{0}", level.EasyStars)), null, null, btnEasyMode.Position + iconOffset);
            btnNormalMode.SetIcon(MainGame.content.Load<Texture2D>(string.Format(@"Textures\Game\General\threestar{0}", level.NormalStars)), null, null, btnNormalMode.Position + iconOffset);
            btnHardMode.SetIcon(MainGame.content.Load<Texture2D>(string.Format(@"Textures\Game\General\threestar{0}", level.HardStars)), null, null, btnHardMode.Position + iconOffset);

            // Rebuilds after Next/Back change the level, or when the preview texture is missing or
            // has been disposed.
            if (lvlID != level.ID || preview == null || preview.IsDisposed)
            {
                lvlID = level.ID;
                SetPreview();
            }

            if (enemyUnits != null)
            {
                foreach (var item in enemyUnits)
                {
                    item.Update(gameTime);
                }
            }

            base.Update(gameTime);
        }

        public override void DrawSubLayer(GameTime gameTime)
        {
            if (level != null)
            {
                if (preview != null && !preview.IsDisposed)
                {
                    // Only a 520x327 region starting 30 pixels in from the left is taken from the
                    // preview, stretched into the 580x480 preview area.
                    MainGame.spriteBatch.Draw(preview,
                                          previewRectangle,
                                          new Rectangle(30, 0, 520, 327),
                                          Color.White);
                }
                MainGame.spriteBatch.DrawText(MainGame.blackChanceryFont, level.GetTitle(), Color.Transparent, MainGame.TextBorderColor, Vector2.One, nameRectangle, SpriteBatchExtension.TextAlign.Center, SpriteBatchExtension.TextStyle.Bordered);
                MainGame.spriteBatch.DrawText(MainGame.blackChancerySmallFont, level.Description, Color.Transparent, MainGame.TextBorderColor, Vector2.One, descriptionRectangle, SpriteBatchExtension.TextAlign.Left, SpriteBatchExtension.TextStyle.Bordered);
            
                if (enemyUnits != null)
                {
                    foreach (var item in enemyUnits)
                    {
                        item.Draw(gameTime);
                    }
                }
            }
            base.DrawSubLayer(gameTime);
        }
    }
}
