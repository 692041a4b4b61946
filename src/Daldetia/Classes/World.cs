/*
 * Holds the state of one running level and drives it each frame. The constructor builds the grid,
 * path, main and enemy towers, decorations, wave manager, weather and HUD pieces from a Level.
 * Update does several things in turn: it zooms, drags and clamps the map, updates and prunes every
 * Shape, and passes the focused tower to the attack radius, direction and tower menu widgets.
 * While objects are processed, Update sets the input manager's scale and offset to the map's
 * values, then resets them to identity, so map-space pointer checks hold only inside that window.
 * Once lives reach zero or the waves finish, Update only runs the finish screen.
 */
namespace Daldetia.Classes
{
    using System;
    using System.Collections.Generic;

    using Daldetia.Classes.Enums;
    using Daldetia.Classes.Objects.Base;
    using Daldetia.Classes.Objects.Decorations;
    using Daldetia.Classes.Physics;
    using Daldetia.Classes.Weathers;
    using Daldetia.Managers.BulletManager;
    using Daldetia.Managers.Levels;
    using Daldetia.Managers.PathManager;
    using Daldetia.Managers.Particles;
    using Daldetia.Managers.Waves;
    using Daldetia.Screens;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    using Classes.Objects;
    using Classes.Objects.General;
    using Classes.Objects.Spells;
    using Classes.Objects.Towers;

    public class World
    {
        public ContentManager content;

        #region Verctors

        private Vector2 pointer = Vector2.Zero;

        /// <summary>
        /// Recomputed each Update as map position minus ScreenOrigin times mapScale, and handed to
        /// the input manager as its offset while objects update.
        /// </summary>
        public Vector2 mapOffset = Vector2.Zero;

        /// <summary>
        /// Half of the map sprite's current scale, recomputed each Update and used as the input
        /// manager's scale factor during the object pass.
        /// </summary>
        public Vector2 mapScale = Vector2.Zero;

        /// <summary>
        /// Half of how far the map is zoomed past its minimum scale, so it is zero when fully
        /// zoomed out and at most 0.5 at full zoom.
        /// </summary>
        public Vector2 mapScaleFactor = Vector2.Zero;

        #endregion

        #region Buildings and units

        /// <summary>
        /// Holds every Shape in the level; buildingsList and unitsList hold subsets of the same
        /// instances, kept in step by AddEntry and by the removal pass in Update.
        /// </summary>
        public List<Shape> allObjects;

        public List<Building> buildingsList;

        public List<EnemyUnit> unitsList;

        public PathManager pathManager;

        #endregion

        #region Atacks

        public AtackRound atackRound;

        public Direction towerDirection;

        public Level level;

        public Grid grid;

        public BulletsManager bullets;

        public TowerForBuilding towerForBuilding;

        public Spell spell;

        #endregion

        #region Wave's an Menues

        public Daldetia.Managers.Waves.WaveManager waveManager;

        public TowerMenu towerMenu;

        private Informer informer;

        public GameStatus gameStatus;

        public NextWave nextWave;

        public Scores scores = new Scores();

        #endregion

        #region Animations

        public Sprite mapLevel;

        private LevelMenu gameMenu;

        public ParticlesManager particleManager;

        public Weather weather;

        private Button btnGameSpeed;

        private LevelFinish levelFinish;

        #endregion

        private Texture2D menuBackground;

        private Rectangle destenationBgRectangle;

        #region Area parameters

        /// <summary>
        /// Inset 15 px from the left and top. The width trims 15 px on each side, and the height
        /// trims 175 px in all, 15 above and 160 below.
        /// </summary>
        public Rectangle levelArea = new Rectangle(15, 15, (int)MainGame.NativeResolution.X - 30, (int)MainGame.NativeResolution.Y - 175);

        private string levelName = string.Empty;

        #endregion

        private Vector2 btnScale = new Vector2(1.5f);

        #region Focused objects

        /// <summary>
        /// Башня, на которую фокусируется тап.
        /// </summary>
        private Tower focusedTower = null;

        /// <summary>
        /// Башня, которая сфокусирована в последнее время.
        /// </summary>
        private Tower activeTower = null;

        /// <summary>
        /// Башня котороя вращается.
        /// </summary>
        private Tower directionTower = null;

        /// <summary>
        /// Юнит или здание, находящийся в фокусе.
        /// </summary>
        private Shape focusedShape = null;

        #endregion

        /// <summary>
        /// Map position captured on the first frame of a drag; Vector2.Zero marks that no drag is
        /// in progress and is restored whenever the left button is not held.
        /// </summary>
        private Vector2 dragStartMapPosition = Vector2.Zero;

        /// <summary>
        /// Scale at which the map's height fills the screen; zoom is held between this value and
        /// this value plus one.
        /// </summary>
        private Vector2 mapMinimumScale = Vector2.Zero;

        public enum GameStatus
        {
            Play,
            Paused,
            Finished
        }

        private int balance;

        /// <summary>
        /// Clamped to at least zero and mirrored into the informer for the HUD; the setter
        /// dereferences informer, so it can only be assigned after the constructor creates it.
        /// </summary>
        public int Lives
        {
            get { return lives; }
            set
            {
                lives = Math.Max(0, value);

                this.informer.Lives = this.lives;
            }
        }

        /// <summary>
        /// Clamped into 0..9999 before reaching the informer, e.g. -5 stores 0 and 12000 stores
        /// 9999.
        /// </summary>
        public int Balance
        {
            get { return balance; }
            set
            {
                balance = Math.Min(9999, Math.Max(0, value));

                informer.Balance = this.balance;
            }
        }

        /// <summary>
        /// Clamped to at least zero; Update also writes informer.Wave straight from
        /// waveManager.CurrentWave each frame without going through this setter.
        /// </summary>
        public int Wave
        {
            get { return wave; }
            set
            {
                this.wave = Math.Max(0, value);

                informer.Wave = this.wave;
            }
        }

        /// <summary>
        /// Kept at one or more, so a wave manager reporting zero waves still shows a total of 1.
        /// </summary>
        public int TotalWaves
        {
            get { return totalWaves; }
            set
            {
                this.totalWaves = Math.Max(1, value);
                this.informer.TotalWaves = this.totalWaves;
            }
        }

        private int lives;
        private int wave;
        private int totalWaves;

        /// <summary>
        /// Set from the map sprite's focus at the end of each Update and read through
        /// MainGame.world at the next Update to decide whether a drag may move the map.
        /// </summary>
        public bool mapFocused = false;

        public World(Level _level, ContentManager _content)
        {
            this.content = _content;
            this.level = _level;
            this.levelName = this.level.GetTitle();

            // These upgrade caps are static, so they apply to every tower of each type until
            // another World sets them again.
            ArcherTower.AvailableLevel = _level.Available_ArcherTowerLevel;
            BomberTower.AvailableLevel = _level.Available_BomberTowerLevel;
            WarriorTower.AvailableLevel = _level.Available_WarriorTowerLevel;
            WizardTower.AvailableLevel = _level.Available_WizardTowerLevel;
            IceTower.AvailableLevel = _level.Available_IceTowerLevel;
            FireTower.AvailableLevel = _level.Available_FireTowerLevel;

            this.grid = new Grid((int)MainGame.GridSize.X, (int)MainGame.GridSize.Y);

            this.atackRound = new AtackRound(this.content);
            this.allObjects = new List<Shape>();
            this.buildingsList = new List<Building>();
            this.unitsList = new List<EnemyUnit>();

            this.pathManager = new PathManager(_level);

            this.towerDirection = new Direction(this.content);
            this.gameMenu = new LevelMenu(this.content);
            this.informer = new Informer(this.content);
            this.towerForBuilding = new TowerForBuilding();

            this.bullets = new BulletsManager();

            this.towerMenu = new TowerMenu(this.content);

            // Any weather value not listed falls through to Dust.
            switch(level.Weather)
            {
                case WeatherTypes.rain:
                    this.weather = new Rain();
                    break;
                case WeatherTypes.leafs:
                    this.weather = new Leafs();
                    break;
                case WeatherTypes.snow:
                    this.weather = new Snow();
                    break;
                case WeatherTypes.cinder:
                    this.weather = new Daldetia.Classes.Weathers.Cinder();
                    break;
                default:
                    this.weather = new Daldetia.Classes.Weathers.Dust();
                    break;
            }

            this.gameStatus = GameStatus.Play;

            this.waveManager = new WaveManager();
            this.nextWave = new NextWave();

            this.particleManager = new ParticlesManager();

            menuBackground = content.Load<Texture2D>(@"Textures\Game\Menu\menuBackground");
            destenationBgRectangle = new Rectangle(MainGame.fullScreenRectangle.X, MainGame.fullScreenRectangle.Y + MainGame.fullScreenRectangle.Height - 150, MainGame.fullScreenRectangle.Width, 150);

            this.mapLevel = new Sprite(content.Load<Texture2D>(string.Format(@"Textures\Game\Levels\{0}", _level.MapFile)), MainGame.ScreenOrigin);
            this.mapLevel.Origin = new Vector2(this.mapLevel.Texture.Width, this.mapLevel.Texture.Height) / 2;
            // The map is centred on ScreenOrigin with its origin at the texture's middle, and
            // scaled so its half-height equals ScreenOrigin.Y, filling the screen height; e.g. a
            // 1000 px tall texture with ScreenOrigin.Y 400 gets scale 0.8.
            this.mapLevel.Scale = new Vector2(MainGame.ScreenOrigin.Y / this.mapLevel.Origin.Y);
            this.mapMinimumScale = this.mapLevel.Scale;

            // Path nodes marked main or enemy become towers; enemy nodes are also registered as
            // wave spawn points before waveManager.Initialize runs.
            foreach(var building in pathManager.Path.Values)
            {
                if(building.Tower == TowerTypes.main)
                {
                    this.AddEntry(new MainTower(building));
                }

                if(building.Tower == TowerTypes.enemy)
                {
                    this.AddEntry(new EnemyTower(building));
                    this.waveManager.enemyPoints.Add(building);
                }
            }
                      
            #region Create decorations

            // Decorations are optional; a null array adds none.
            if(level.Decorations != null)
            {
                for(int i = 0; i < level.Decorations.Length; i++)
                {
                    this.AddEntry(new Decoration(level.Decorations[i].Position, _content, level.Decorations[i].Type));
                }
            }                

            #endregion            
            
            // The informer was created above, so the clamping property setters below can push
            // their values to it; TotalWaves is read after Initialize has filled in the wave
            // manager.
            this.waveManager.Initialize(level);
            // Starting lives of 30 match the three-star threshold checked when the level finishes.
            this.Lives = 30;
            this.Balance = _level.Balance;
            this.TotalWaves = this.waveManager.TotalWaves;
            this.Wave = 0;

            {
                Vector2 buttonScale = new Vector2(1.7f);
                // The button sits 170 px (100 × 1.7) right of the screen's left edge and 102 px
                // (60 × 1.7) down.
                this.btnGameSpeed = new Button(MainGame.content.Load<Texture2D>(@"Textures\Game\General\btnSpeedDefault"), MainGame.content.Load<Texture2D>(@"Textures\Game\General\btnSpeedFocused"), null,
                                          new Vector2(MainGame.fullScreenRectangle.X + 100 * buttonScale.X, 60 * buttonScale.Y), null, null, null, null, string.Empty, null, true, true,
                                          buttonScale);

                this.btnGameSpeed.font = MainGame.bronicMediumFont;

                this.btnGameSpeed.click = this.BtnSpeedClick;
                this.BtnSpeedSetTitle();
            }
        }

        private void BtnNextClick()
        {
            this.waveManager.Next();
        }

        /// <summary>
        /// Doubles the speed and wraps past 4, cycling 1, 2, 4, then back to 1.
        /// </summary>
        private void BtnSpeedClick()
        {
            GameScreen.gameSpeed *= 2;
            if(GameScreen.gameSpeed > 4) GameScreen.gameSpeed = 1;

            this.BtnSpeedSetTitle();
        }

        private void BtnSpeedSetTitle()
        {
            // Shows the current multiplier, e.g. "x2".
            this.btnGameSpeed.Title = string.Format(@"x{0}", GameScreen.gameSpeed);
            this.btnGameSpeed.titleOrigin += new Vector2(5, 2);
        }

        /// <summary>
        /// Adds the shape to allObjects and, by runtime type, to the building or unit list. A tower
        /// not yet built has Build called here, so every tower registered through this method ends
        /// up built.
        /// </summary>
        public void AddEntry(Shape entry)
        {
            allObjects.Add(entry);

            if(entry is Building)
            {
                buildingsList.Add(entry as Building);
            }

            if(entry is EnemyUnit)
            {
                unitsList.Add(entry as EnemyUnit);
            }

            if(entry is Tower && !(entry as Tower).isBuilded)
            {
                (entry as Tower).Build();
            }
        }

        /// <summary>
        /// Проверка координат карты на попадание в прямоугольник учета.
        /// </summary>
        private void CheckMapPosition()
        {
            // The map's half-extent is Origin times Scale; each test pushes Position back so no
            // edge of the scaled map leaves a gap on screen. For example, with origin.X 500, scale
            // 1 and a screen from 0 to 800, Position.X is held between 300 and 500. Horizontal
            // limits come from fullScreenRectangle and vertical ones from 0 to NativeResolution.Y.
            if(mapLevel.Position.X + mapLevel.Origin.X * mapLevel.Scale.X < MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width)
            {
                mapLevel.Position = new Vector2(MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width - mapLevel.Origin.X * mapLevel.Scale.X, mapLevel.Position.Y);
            }

            if(mapLevel.Position.X - mapLevel.Origin.X * mapLevel.Scale.X > MainGame.fullScreenRectangle.X)
            {
                mapLevel.Position = new Vector2(MainGame.fullScreenRectangle.X + mapLevel.Origin.X * mapLevel.Scale.X, mapLevel.Position.Y);
            }

            if(mapLevel.Position.Y + mapLevel.Origin.Y * mapLevel.Scale.Y < MainGame.NativeResolution.Y)
            {
                mapLevel.Position = new Vector2(mapLevel.Position.X, MainGame.NativeResolution.Y - mapLevel.Origin.Y * mapLevel.Scale.Y);
            }

            if(mapLevel.Position.Y - mapLevel.Origin.Y * mapLevel.Scale.Y > 0)
            {
                mapLevel.Position = new Vector2(mapLevel.Position.X, mapLevel.Origin.Y * mapLevel.Scale.Y);
            }
        }

        public void Update(GameTime gameTime)
        {
            // After the finish, the rest of Update is skipped. A null levelFinish marks the first
            // finished frame, so stars are scored and saved only once.
            if(this.gameStatus == GameStatus.Finished)
            {
                #region LevelFinish

                if(this.levelFinish == null)
                {
                    // 30 or more lives give 3 stars, 20–29 give 2, 1–19 give 1 and 0 gives none;
                    // e.g. 25 lives gives 2.
                    int stars = 0;

                    if(this.Lives >= 30)
                    {
                        stars = 3;
                    }
                    else if(this.Lives >= 20)
                    {
                        stars = 2;
                    }
                    else if(this.Lives > 0)
                    {
                        stars = 1;
                    }

                    this.levelFinish = new LevelFinish(stars);

                    // Only raises the stored best for the current difficulty; a worse result
                    // leaves it as is, but the storage is still saved.
                    switch(GameScreen.gameDifficulty)
                    {
                        case GameDifficulty.Easy:
                            if(this.level.EasyStars < stars)
                            {
                                this.level.EasyStars = (byte)stars;
                            }
                            break;
                        case GameDifficulty.Normal:
                            if(this.level.NormalStars < stars)
                            {
                                this.level.NormalStars = (byte)stars;
                            }
                            break;
                        case GameDifficulty.Hard:
                            if(this.level.HardStars < stars)
                            {
                                this.level.HardStars = (byte)stars;
                            }
                            break;
                        case GameDifficulty.Survival:
                            if (this.level.SurvivalStars < stars)
                            {
                                this.level.SurvivalStars = (byte)stars;
                            }
                            break;
                    }

                    MainGame.gameStatusStorage.Save();
                }

                this.levelFinish.Update(gameTime);

                #endregion

                return;
            }

            #region Scaling input events

            // Input zoom is added, then clamped between the minimum and minimum plus one. The
            // check reads X only and resets both axes, and the position is clamped again because
            // the half-extent changed.
            if(MainGame.inputManager.GetZoom() != Vector2.Zero)
            {
                mapLevel.Scale += MainGame.inputManager.GetZoom();

                if(mapLevel.Scale.X > mapMinimumScale.X + 1)
                {
                    mapLevel.Scale = new Vector2(mapMinimumScale.X + 1);
                }
                else if(mapLevel.Scale.X < mapMinimumScale.X)
                {
                    mapLevel.Scale = mapMinimumScale;
                }

                CheckMapPosition();
            }

                        
            // Keyboard zoom: W zooms in by 0.05 and S zooms out by 0.1, each clamped at its own
            // bound.
            if (MainGame.inputManager.KeyWasPressed(Microsoft.Xna.Framework.Input.Keys.W))
            {
                mapLevel.Scale += new Vector2(0.05f);

                if (mapLevel.Scale.X > mapMinimumScale.X + 1)
                {
                    mapLevel.Scale = new Vector2(mapMinimumScale.X + 1);
                }

                CheckMapPosition();
            }

            if (MainGame.inputManager.KeyWasPressed(Microsoft.Xna.Framework.Input.Keys.S))
            {
                mapLevel.Scale -= new Vector2(0.1f);

                if (mapLevel.Scale.X < mapMinimumScale.X)
                {
                    mapLevel.Scale = mapMinimumScale;
                }

                CheckMapPosition();
            }

            #endregion

            #region View map moving input events

            // The map is dragged only when no spell or tower placement is active and the map had
            // focus last frame. Its position becomes the drag-start position plus the pointer's
            // travel since the press, so it follows the pointer.
            if(this.spell == null && this.towerForBuilding.tower == null && MainGame.world.mapFocused &&
                MainGame.inputManager.MouseButtonIsDown(Managers.Input.MouseButtons.Left))
            {
                Vector2 dragStartPoint = MainGame.inputManager.MouseButtonStartPoint(Managers.Input.MouseButtons.Left);

                if(this.dragStartMapPosition == Vector2.Zero)
                {
                    this.dragStartMapPosition = mapLevel.Position;
                }

                mapLevel.Position = this.dragStartMapPosition + MainGame.inputManager.GetPointToScreen() - dragStartPoint;

                CheckMapPosition();
            }
            else
            {
                this.dragStartMapPosition = Vector2.Zero;
            }

            // Derived from the final scale and position of this frame, after zoom and drag.
            this.mapScaleFactor = (mapLevel.Scale - this.mapMinimumScale) / 2;
            this.mapScale = mapLevel.Scale / 2;
            this.mapOffset = mapLevel.Position - MainGame.ScreenOrigin * this.mapScale;
                                   
            #endregion

            this.pointer = MainGame.inputManager.GetPointToScreen();

            // Focus targets are cleared each frame and refilled by the object pass below.
            this.focusedTower = null;
            this.activeTower = null;
            this.directionTower = null;
            this.focusedShape = null;

            // Sorted by descending Y, so the backward loops below visit objects from the top of
            // the screen down, and lower objects are drawn over higher ones.
            allObjects.Sort((Shape a, Shape b) =>
            {
                return b.Position.Y.CompareTo(a.Position.Y);
            });

            this.towerMenu.Update(gameTime);

            // The game menu is updated only while the tower menu has no tower from the previous
            // frame.
            if(this.towerMenu.tower == null)
            {
                this.gameMenu.Update(gameTime);
            }

            this.btnGameSpeed.Update(gameTime);

            // Switches pointer queries to map space for the object pass; they are reset to
            // identity further down.
            MainGame.inputManager.scaleFactor = this.mapScale;
            MainGame.inputManager.offsetFactor = this.mapOffset;

            var mousePoint = MainGame.inputManager.GetPointToScreen();

            // Walking backward keeps the indices valid when an item is removed mid-loop.
            for(int i = allObjects.Count - 1; i >= 0; i--)
            {
                var item = allObjects[i];

                if(item.NeedRemove)
                {
                    if(item is Building)
                    {
                        buildingsList.Remove(item as Building);
                    }

                    if(item is EnemyUnit)
                    {
                        unitsList.Remove(item as EnemyUnit);

                        // Each unit removal lowers the wave manager's count of units on the field.
                        waveManager.unitsOnArea--;
                    }

                    allObjects.Remove(item);

                    continue;
                }

                #region Обновление координат фокусируемых объектов

                // If several units are within 50 px of the pointer, the one visited last, the one
                // with the largest Y, becomes focusedShape.
                if(item is EnemyUnit && Vector2.Distance(mousePoint, item.Position) < 50)
                {
                    this.focusedShape = item;
                }

                #endregion

                #region Физика объектов

                if(item is EnemyUnit)
                {
                    TDPhisycs.UpdateUnit(gameTime, this, item as EnemyUnit);
                }

                if(item is Tower)
                {
                    if((item as Tower).isFocused)
                    {
                        this.focusedTower = item as Tower;
                    }

                    // The first active tower visited is kept, while for focused and pressed towers
                    // the last one visited wins.
                    if(this.activeTower == null && (item as Tower).isActive)
                    {
                        this.activeTower = item as Tower;
                    }

                    if((item as Tower).isPressed)
                    {
                        this.directionTower = item as Tower;
                    }

                    TDPhisycs.UpdateTower(gameTime, this, item as Tower);
                }

                #endregion

                item.Update(gameTime);
            }

            // During placement the pending tower is used only while visible; otherwise the focused
            // tower is used. The attack radius falls back to the active tower, and the tower menu
            // is hidden during placement.
            Tower focused = towerForBuilding.tower != null ?
                            (towerForBuilding.isVisible ? towerForBuilding.tower : null) :
                            this.focusedTower;

            this.atackRound.tower = (focused != null ? focused : this.activeTower);
            this.towerMenu.tower = this.towerForBuilding.tower == null ? activeTower : null;

            this.towerDirection.tower = this.directionTower;

            this.bullets.Update(gameTime);
            this.towerForBuilding.Update(gameTime);
            this.atackRound.Update(gameTime);
            this.towerDirection.Update(gameTime, this.focusedShape);

            if(spell != null)
            {
                spell.Update(gameTime);
            }

            // Restores screen-space pointer queries for the HUD updates that follow.
            MainGame.inputManager.scaleFactor = Vector2.One;
            MainGame.inputManager.offsetFactor = Vector2.Zero;

            this.informer.Update(gameTime);
            this.scores.Update(gameTime);
            this.waveManager.Update(gameTime);

            this.grid.isShow = this.towerForBuilding.tower != null;
            this.grid.Update(gameTime);
            this.nextWave.Update(gameTime);

            this.informer.Wave = this.waveManager.CurrentWave;

            MainGame.world.particleManager.Update(gameTime);

            this.weather.Update(gameTime);

            // Reaching zero lives or finishing all waves ends the level; the finish handling
            // starts on the next Update.
            if(this.Lives <= 0 || this.waveManager.IsWavesFinish)
            {
                if(this.gameStatus != GameStatus.Finished)
                {
                    this.gameStatus = GameStatus.Finished;
                }
            }

            this.mapFocused = this.mapLevel.Focused();
        }

        public void Draw(GameTime gameTime)
        {
            // The map is drawn first, as the background, with the same origin and scale used for
            // clamping.
            MainGame.spriteBatch.Draw(this.mapLevel.Texture,
                                      this.mapLevel.Position,
                                      null,
                                      Color.White,
                                      0,
                                      this.mapLevel.Origin,
                                      this.mapLevel.Scale,
                                      SpriteEffects.None,
                                      0);

            this.waveManager.Draw(gameTime);

            this.grid.Draw(gameTime);
            this.atackRound.Draw(gameTime);

            // BigTower instances are drawn before the main pass and skipped in it, so they sit
            // below every other object whatever their Y.
            for(int i = buildingsList.Count - 1; i >= 0; i--)
            {
                if(buildingsList[i] is BigTower)
                {
                    buildingsList[i].Draw(gameTime);
                }
            }            

            // Backward over the descending-Y list, so objects draw from the top of the screen
            // down.
            for(int i = allObjects.Count - 1; i >= 0; i--)
            {
                if(allObjects[i] is BigTower) continue;

                allObjects[i].Draw(gameTime);
            }

            this.towerDirection.Draw(gameTime);

            towerForBuilding.Draw(gameTime);

            if(spell != null)
            {
                spell.Draw(gameTime);
            }

            MainGame.world.particleManager.Draw(gameTime);

            bullets.Draw(gameTime);

            scores.Draw(gameTime);
            weather.Draw(gameTime);

            nextWave.Draw(gameTime);

            informer.Draw(gameTime);                        

            // The bottom 150 px strip is drawn at 70% opacity over the world, under the menus.
            MainGame.spriteBatch.Draw(menuBackground, destenationBgRectangle, null, Color.White * 0.7f);

            // The tower menu takes the strip's place whenever a tower is selected.
            if(this.towerMenu.tower != null)
            {
                this.towerMenu.Draw(gameTime);
            }
            else
            {
                this.gameMenu.Draw(gameTime);
            }

            this.btnGameSpeed.Draw(gameTime);

            // The finish overlay is drawn last, over all HUD elements.
            if(this.levelFinish != null)
            {
                this.levelFinish.Draw(gameTime);
            }

            // Debug mode marks each object's anchor with a short blue line.
            if(Debug.Instance.visible)
            {
                for(int i = allObjects.Count - 1; i >= 0; i--)
                {
                    MainGame.spriteBatch.DrawLine(allObjects[i].Position, allObjects[i].Position - new Vector2(5), Color.Blue, 5);
                }
            }
        }
    }
}
