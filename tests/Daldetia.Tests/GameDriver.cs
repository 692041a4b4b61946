using System;
using System.IO;
using Daldetia;
using Daldetia.Managers.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Daldetia.Tests
{
    /// <summary>
    /// The player's mouse and keyboard, set by the test and read by the game's own frame.
    /// </summary>
    sealed class ScriptedInput : InputManager
    {
        public MouseState mouse;
        public KeyboardState keyboard;

        public ScriptedInput() : base(MainGame.scale)
        {
        }

        public override void Update(GameTime gameTime)
        {
            Update(mouse, keyboard);
        }
    }

    /// <summary>
    /// The real game booted as the Android activity's OnCreate does (new MainGame, then its frames), under Xvfb,
    /// with its save folder in a folder of the test's own.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        public readonly MainGame game;
        public readonly ScriptedInput input;
        public readonly string saveFolder;

        public GameDriver(string saveFolder = null, bool skipLogo = true)
        {
            this.saveFolder = saveFolder ?? Directory.CreateTempSubdirectory("daldetia").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", this.saveFolder);
            game = new MainGame();
            game.RunOneFrame();
            MainGame.inputManager = input = new ScriptedInput();
            if (skipLogo)
            {
                Press(Keys.Escape);
                Until(() => Screen is Daldetia.Screens.MainMenuScreen);
            }
        }

        public string SaveFile
        {
            get { return Path.Combine(saveFolder, "daldetia", "daldetia.sav"); }
        }

        public Daldetia.Managers.Screen.Screen Screen
        {
            get { return MainGame.screenManager.GetCurrentScreen(); }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                game.Tick();
        }

        public void Until(Func<bool> done, int maxFrames = 900)
        {
            for (int i = 0; i < maxFrames && !done(); i++)
                game.Tick();
            Assert.True(done());
        }

        /// <summary>
        /// Puts the pointer on a point of the 2048x1536 screen.
        /// </summary>
        public void Point(Vector2 point, bool down = false)
        {
            Vector2 raw = (point + MainGame.mouseOffset) * MainGame.scale;
            input.mouse = new MouseState((int)Math.Round(raw.X), (int)Math.Round(raw.Y), input.mouse.ScrollWheelValue,
                down ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
        }

        public void Click(Vector2 point, int framesAfter = 40)
        {
            Point(point);
            Frames(2);
            Point(point, true);
            Frames(2);
            Point(point);
            Frames(framesAfter);
        }

        public void Click(Sprite sprite, int framesAfter = 40)
        {
            Click(new Vector2(sprite.Rectangle.Center.X, sprite.Rectangle.Center.Y), framesAfter);
        }

        public void Drag(Vector2 from, Vector2 to)
        {
            Point(from);
            Frames(1);
            Point(from, true);
            Frames(2);
            Point(to, true);
            Frames(2);
            Point(to);
            Frames(2);
        }

        public void Wheel(int notches)
        {
            input.mouse = new MouseState(input.mouse.X, input.mouse.Y, input.mouse.ScrollWheelValue + notches * 120,
                input.mouse.LeftButton, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
            Frames(1);
        }

        public void Press(Keys key)
        {
            input.keyboard = new KeyboardState(key);
            Frames(1);
            input.keyboard = new KeyboardState();
            Frames(1);
        }

        public void Dispose()
        {
            game.Exit();
            game.Tick();
            game.Dispose();
        }

        /// <summary>
        /// Clicks, then runs frames only until the click has done its work (popup frames are slow under Xvfb).
        /// </summary>
        public void ClickUntil(Sprite sprite, Func<bool> done)
        {
            Click(sprite, 0);
            Until(done, 60);
        }

        public void OpenMap()
        {
            Click(new Vector2(1024, 800), 0);
            Until(() => Screen is Daldetia.Screens.MapScreen);
        }

        /// <summary>
        /// The map's level markers, in the order of the levels (the list is private to MapScreen).
        /// </summary>
        public System.Collections.Generic.List<Daldetia.Screens.Map.MapLevel> Markers
        {
            get
            {
                var levels = typeof(Daldetia.Screens.MapScreen).GetField("levels", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                return (System.Collections.Generic.List<Daldetia.Screens.Map.MapLevel>)levels.GetValue(Screen);
            }
        }

        /// <summary>
        /// Opens the map (from the main menu's Play), shows the briefing of level <paramref name="id"/> as its map
        /// marker does and clicks one of its difficulty buttons (3 Easy, 4 Normal, 5 Hard), then waits for the level.
        /// </summary>
        public void StartLevel(int id, int difficultyButton = 4)
        {
            if (!(Screen is Daldetia.Screens.MapScreen))
                OpenMap();
            var briefing = (Daldetia.Popups.LevelDescription)MainGame.popupWindowsManager.Get(typeof(Daldetia.Popups.LevelDescription));
            briefing.level = MainGame.levelManager.GetByID(id);
            MainGame.popupWindowsManager.Show(typeof(Daldetia.Popups.LevelDescription));
            Click(briefing.buttons[difficultyButton], 2);
            Until(() => Screen is Daldetia.Screens.GameScreen && MainGame.world.level.ID == id);
        }

        /// <summary>
        /// Clicks tower button <paramref name="towerButton"/> of the bottom bar (0 Warrior ... 5 Fire), then the
        /// centre of grid cell <paramref name="cellId"/>; returns the tower standing there, if any.
        /// </summary>
        public Daldetia.Classes.Objects.Base.Tower BuildTower(int towerButton, int cellId)
        {
            Click(new Vector2(407 + 247 * towerButton, 1412), 15);
            Vector2 cell = MainGame.world.grid.GetPositionByCellId(cellId);
            Click(OnScreen(cell), 15);
            foreach (var building in MainGame.world.buildingsList)
            {
                if (building is Daldetia.Classes.Objects.Base.Tower && building.Position == cell)
                    return (Daldetia.Classes.Objects.Base.Tower)building;
            }
            return null;
        }

        /// <summary>
        /// The screen point of a world point at the map's current zoom.
        /// </summary>
        public static Vector2 OnScreen(Vector2 world)
        {
            return world * MainGame.world.mapScale + MainGame.world.mapOffset;
        }

        /// <summary>
        /// An enemy made as a wave makes it, set walking from path point <paramref name="pointId"/>, <paramref name="offset"/> along its way.
        /// </summary>
        public static Daldetia.Classes.Objects.Base.EnemyUnit Enemy(Daldetia.Classes.Enums.EnemyUnitTypes type, int pointId, float offset = 0)
        {
            var unit = Daldetia.Managers.Waves.WaveManager.GetUnit(MainGame.world.content, type);
            unit.Position = MainGame.world.pathManager.Path[pointId].Position;
            unit.Go(pointId, offset);
            return unit;
        }

        /// <summary>
        /// An enemy made as a wave makes it, standing off the path at a world point.
        /// </summary>
        public static Daldetia.Classes.Objects.Base.EnemyUnit EnemyAt(Daldetia.Classes.Enums.EnemyUnitTypes type, Vector2 position)
        {
            var unit = Daldetia.Managers.Waves.WaveManager.GetUnit(MainGame.world.content, type);
            unit.Position = position;
            MainGame.world.AddEntry(unit);
            return unit;
        }

        /// <summary>
        /// A field that the game keeps private (or internal) and shows only on the screen.
        /// </summary>
        public static T Private<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
        }
    }
}
