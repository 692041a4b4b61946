/*
 * Builds the in-level button bar: six tower buttons in a row along the bottom of the screen and
 * two spell buttons on the right edge. Each button is constructed once with its default, focused
 * and disabled textures, its position and the shared 1.3 scale, plus tower or spell data read from
 * static members. Update and Draw pass through to every button in list order, so later buttons
 * draw over earlier ones.
 */
using System.Collections.Generic;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Daldetia.Managers.Input;
using Daldetia.Classes.Objects.Towers;
using Daldetia.Classes.Objects.Spells;

namespace Daldetia.Classes.Objects
{
    public class LevelMenu
    {
        private List<Button> buttons;

        public LevelMenu(ContentManager content)
        {
            buttons = new List<Button>();

            Vector2 btnScale = new Vector2(1.3f);

            // Spacing between tower buttons: (int)(190 * 1.3) = 247.
            int dx = (int)(190 * btnScale.X);
            // The six buttons sit at startx + 0 to 5 times dx, so the row's middle is at startx +
            // 2.5 * dx. With integer division, 247 * 5 / 2 = 617, so the middle lands at
            // ScreenOrigin.X + 0.5, centring the row to within rounding.
            int startx = (int)(MainGame.ScreenOrigin.X - dx * 5 / 2);

            buttons.Add(new TowerButton
                            (content.Load<Texture2D>("Textures\\Game\\Menu\\btnWarriorDefault"),
                            content.Load<Texture2D>("Textures\\Game\\Menu\\btnWarriorFocused"),
                            content.Load<Texture2D>("Textures\\Game\\Menu\\btnWarriorDisabled"),
                            new Vector2(startx, MainGame.NativeResolution.Y - 95 * btnScale.Y),
                            typeof(WarriorTower),
                            btnScale,
                            WarriorTower.AvailableLevel > 0,
                            WarriorTower.PRICE,
                            Daldetia.Classes.Objects.Base.Tower.GetDamageStr(WarriorTower.DAMAGE),
                            Daldetia.Classes.Objects.Base.Tower.GetSpeedStr(WarriorTower.ATACK_SLEEP)));

            buttons.Add(new TowerButton
                (content.Load<Texture2D>("Textures\\Game\\Menu\\btnArcherDefault"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnArcherFocused"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnArcherDisabled"),
                new Vector2(startx + dx, MainGame.NativeResolution.Y - 95 * btnScale.Y),
                typeof(ArcherTower),
                btnScale,
                ArcherTower.AvailableLevel > 0,
                ArcherTower.PRICE,
                Daldetia.Classes.Objects.Base.Tower.GetDamageStr(ArcherTower.DAMAGE),
                Daldetia.Classes.Objects.Base.Tower.GetSpeedStr(ArcherTower.ATACK_SLEEP)));


            buttons.Add(new TowerButton
                (content.Load<Texture2D>("Textures\\Game\\Menu\\btnBomberDefault"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnBomberFocused"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnBomberDisabled"),
                new Vector2(startx + dx * 2, MainGame.NativeResolution.Y - 95 * btnScale.Y),
                typeof(BomberTower),
                btnScale,
                BomberTower.AvailableLevel > 0,
                BomberTower.PRICE,
                Daldetia.Classes.Objects.Base.Tower.GetDamageStr(BomberTower.DAMAGE),
                Daldetia.Classes.Objects.Base.Tower.GetSpeedStr(BomberTower.ATACK_SLEEP)));


            buttons.Add(new TowerButton
                (content.Load<Texture2D>("Textures\\Game\\Menu\\btnWizardDefault"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnWizardFocused"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnWizardDisabled"),
                new Vector2(startx + dx * 3, MainGame.NativeResolution.Y - 95 * btnScale.Y),
                typeof(WizardTower),
                btnScale,
                WizardTower.AvailableLevel > 0,
                WizardTower.PRICE,
                Daldetia.Classes.Objects.Base.Tower.GetDamageStr(WizardTower.DAMAGE),
                Daldetia.Classes.Objects.Base.Tower.GetSpeedStr(WizardTower.ATACK_SLEEP)));

            buttons.Add(new TowerButton
                (content.Load<Texture2D>("Textures\\Game\\Menu\\btnIceDefault"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnIceFocused"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnIceDisabled"),
                new Vector2(startx + dx * 4, MainGame.NativeResolution.Y - 95 * btnScale.Y),
                typeof(IceTower),
                btnScale,
                IceTower.AvailableLevel > 0,
                IceTower.PRICE,
                Daldetia.Classes.Objects.Base.Tower.GetDamageStr(IceTower.DAMAGE),
                Daldetia.Classes.Objects.Base.Tower.GetSpeedStr(IceTower.ATACK_SLEEP)));

            buttons.Add(new TowerButton
                (content.Load<Texture2D>("Textures\\Game\\Menu\\btnFireDefault"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnFireFocused"),
                content.Load<Texture2D>("Textures\\Game\\Menu\\btnFireDisabled"),
                new Vector2(startx + dx * 5, MainGame.NativeResolution.Y - 95 * btnScale.Y),
                typeof(FireTower),
                btnScale,
                FireTower.AvailableLevel > 0,
                FireTower.PRICE,
                Daldetia.Classes.Objects.Base.Tower.GetDamageStr(FireTower.DAMAGE),
                Daldetia.Classes.Objects.Base.Tower.GetSpeedStr(FireTower.ATACK_SLEEP)));
            
            // The spell buttons sit 75 units in from the right edge of the full-screen rectangle,
            // one 123.5 above and one 123.5 below the screen's vertical centre. Null is passed for
            // their third texture.
            buttons.Add(new SpellButton
                (content.Load<Texture2D>("Textures\\Game\\Spells\\btnFireSpellDefault"),
                content.Load<Texture2D>("Textures\\Game\\Spells\\btnFireSpellFocused"),
                null,
                new Vector2(MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width - 75, MainGame.ScreenOrigin.Y - 95 * btnScale.Y),
                btnScale,
                SpellTypes.Fire,                 
                true, Spell.PRICE));

            buttons.Add(new SpellButton                                
                (content.Load<Texture2D>("Textures\\Game\\Spells\\btnIceSpellDefault"),
                content.Load<Texture2D>("Textures\\Game\\Spells\\btnIceSpellFocused"),
                null,
                new Vector2(MainGame.fullScreenRectangle.X + MainGame.fullScreenRectangle.Width - 75, MainGame.ScreenOrigin.Y + 95 * btnScale.Y),
                btnScale,
                SpellTypes.Ice,
                 true, Spell.PRICE));
        }

        /// <summary>
        /// Calls Button.Update (or an override) on each button in the order they were added.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            foreach (var button in buttons)
            {
                button.Update(gameTime);
            }
        }

        public void Draw(GameTime gameTime)
        {
            foreach (var button in buttons)
            {
                button.Draw(gameTime);
            }
        }
    }
}
