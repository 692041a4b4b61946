/*
 * Displays the panel for a selected tower: its type icon, current damage, an upgrade button with
 * its cost and a sell button with the refund. Assigning tower caches the damage text and picks the
 * icons. Update does nothing without a tower; otherwise it recomputes the upgrade and sell labels,
 * the upgrade button state and the next-level hint every frame. Draw renders all of this only
 * while a tower is set. Clicking the two buttons calls LevelUp or Sell on whichever tower is
 * current. Rectangle gives the panel's screen area, or Rectangle.Empty when no tower is selected.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Towers;

namespace Daldetia.Classes.Objects
{
    public class TowerMenu {

        Tower _tower;
        /// <summary>
        /// The value is stored before it is passed to SetTower, so texts and icons follow every
        /// change. Assigning null keeps the previous texts and icons.
        /// </summary>
        public Tower tower {
            get { return _tower; }
            set {
                SetTower (_tower = value);
            }
        }

        /// <summary>
        /// Computed on the first access while a tower is set, then cached: the background bounds
        /// grown by 50 on every side. For example, a 300 by 100 background gives a 400 by 200 area.
        /// Without a tower it returns Rectangle.Empty regardless of the cache.
        /// </summary>
        public Rectangle Rectangle {

            get {

                Rectangle rect = Rectangle.Empty;

                if (tower != null) {

                    if (rectangle == Rectangle.Empty) {
                        rectangle = new Rectangle (
                            background.Rectangle.X - 50, 
                            background.Rectangle.Y - 50, 
                            background.Rectangle.Width + 100, 
                            background.Rectangle.Height + 100
                        );
                    }

                    rect = rectangle;
                }

                return rect;
            }
        }

        Rectangle rectangle = Rectangle.Empty;

        string damageStr = string.Empty, upStr = string.Empty;
        Vector2 offset = new Vector2(0, 0);

        Button btnUp, btnSell;
        Sprite background, icoTower, icoDamage;
        Texture2D icoBomb, icoAxe, icoArrow, icoMagic, icoIceRay, icoFireRay, 
                  icoWarrior, icoArcher, icoBomber, icoWizard, icoIce, icoFire;

        Vector2 sellPosition, sellOrigin, upPosition, upOrigin, damagePosition, damageOrigin;

        TowerHint towerHint;

        /// <summary>
        /// Scratch value reused by Update to measure both the sell label and the upgrade label.
        /// </summary>
        Vector2 size;
        bool upAvailable = true;

        /// <summary>
        /// Scale shared by the panel, the icons and the buttons; the layout offsets below are
        /// multiplied by it.
        /// </summary>
        Vector2 btnScale = new Vector2(1.5f);

        public TowerMenu(ContentManager content) {

            // Anchored at the horizontal screen origin, 75 units (50 times the 1.5 scale) above
            // the bottom of the full-screen rectangle.
            background = new Sprite (
                content.Load<Texture2D>("Textures\\Game\\TowerMenu\\background"),
                new Vector2 (
                    MainGame.ScreenOrigin.X,
                    MainGame.fullScreenRectangle.Y + MainGame.fullScreenRectangle.Height - 50 * btnScale.Y
                ), null, null, null
            ) { Scale = btnScale };

            icoBomb = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoBomb");
            icoArrow = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoArrow");
            icoAxe = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoAxe");
            icoMagic = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoMagic");
            icoIceRay = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoIce");
            icoFireRay = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoFire");

            // Starts with the axe texture; SetTower replaces it according to the tower's type.
            icoDamage = new Sprite (
                icoAxe, 
                new Vector2 (background.Position.X - 45 * btnScale.X, background.Position.Y + 20 * btnScale.Y)) {
                    Scale = btnScale
            };

            icoWarrior = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\warrior");
            icoArcher = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\archer");
            icoBomber = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\bomber");
            icoWizard = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\wizard");

            icoIce = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\ice");
            icoFire = content.Load<Texture2D>("Textures\\Game\\TowerMenu\\fire");

            icoTower = new Sprite (
                icoWarrior, 
                new Vector2 (background.Position.X + 20 * btnScale.X, background.Position.Y - 116 * btnScale.Y)) {
                    Scale = btnScale
            };

            btnUp = new Button (
                content.Load<Texture2D>("Textures\\Game\\TowerMenu\\btnUpDefault"),
                content.Load<Texture2D>("Textures\\Game\\TowerMenu\\btnUpFocused"),
                content.Load<Texture2D>("Textures\\Game\\TowerMenu\\btnUpDisabled"),
                Vector2.Zero, null, null, null, null, "", 
                null, true, true, btnScale) {
                click = UpClick
            };

            // The sell button has no disabled texture, and this class never changes its Enabled
            // state.
            btnSell = new Button (
                content.Load<Texture2D>("Textures\\Game\\TowerMenu\\btnSellDefault"),
                content.Load<Texture2D>("Textures\\Game\\TowerMenu\\btnSellFocused"),
                null,  Vector2.Zero, null, null, null, null, "", 
                null, true, true, btnScale) {
                click = SellClick
            };

            // The buttons sit 213 units (142 × 1.5) left and right of the panel's center and 30
            // units (20 × 1.5) above it.
            btnUp.Position = background.Position + new Vector2 (-142 * btnScale.X, -20 * btnScale.Y);
            btnSell.Position = background.Position + new Vector2 (142 * btnScale.X, -20 * btnScale.Y);

            // Placeholder text, replaced every Update with the next level's stats.
            towerHint = new TowerHint (btnUp.Position, "---", "---");
        }

        /// <summary>
        /// Both handlers act on the tower that is current when the click happens, and do nothing
        /// when there is none.
        /// </summary>
        void UpClick () {
            if (tower != null)
                tower.LevelUp ();
        }
        void SellClick () {
            if (tower != null)
                tower.Sell ();
        }

        /// <summary>
        /// Measures the damage text to center it, then places it 75 units right of the damage icon
        /// plus half the text width. The first matching type picks both icons. A tower of any other
        /// type keeps the icons of the previous tower.
        /// </summary>
        void SetTower (Tower newtower) {
            if (newtower != null) {
                damageStr = Tower.GetDamageStr (newtower.Damage);

                var size = MainGame.bronicMediumFont.MeasureString (damageStr);
                damageOrigin.X = size.X / 2;
                damageOrigin.Y = size.Y / 2;
                damagePosition = icoDamage.Position + new Vector2 (damageOrigin.X + 50 * btnScale.X, 0);
                
                if (newtower is WarriorTower) {
                    icoDamage.Texture = icoAxe;
                    icoTower.Texture = icoWarrior;
                    return;
                } else if (newtower is ArcherTower) {
                    icoDamage.Texture = icoArrow;
                    icoTower.Texture = icoArcher;
                    return;
                } else if (newtower is BomberTower) {
                    icoDamage.Texture = icoBomb;
                    icoTower.Texture = icoBomber;
                    return;
                } else if (newtower is WizardTower) {
                    icoDamage.Texture = icoMagic;
                    icoTower.Texture = icoWizard;
                    return;
                } else if (newtower is IceTower) {
                    icoDamage.Texture = icoIceRay;
                    icoTower.Texture = icoIce;
                    return;
                } else if (newtower is FireTower) {
                    icoDamage.Texture = icoFireRay;
                    icoTower.Texture = icoFire;
                    return;
                }
            }
        }

        public void Update (GameTime gameTime) {
            if (tower != null) {
                btnUp.Update (gameTime);
                btnSell.Update (gameTime);

                // The upgrade cost is the tower's Price. At max level the upgrade counts as
                // available, so the "max" label is not drawn red.
                upAvailable = MainGame.world.Balance >= tower.Price || tower.Level == tower.MaxLevel;

                size = MainGame.bronicSmallFont.MeasureString (tower.SellPrice.ToString());
                sellOrigin.X = size.X / 2;
                // The sell label is centered on the sell button and shifted 37.5 units (25 × 1.5)
                // along Y.
                sellOrigin.Y = size.Y / 2 - 25 * btnScale.Y;
                sellPosition = btnSell.Position;

                // This is set after btnUp.Update, so the change applies from the next frame's
                // button update.
                btnUp.Enabled = tower.Level < tower.MaxLevel;

                upStr = tower.Level == tower.MaxLevel ? "max" : tower.Price.ToString();

                size = MainGame.bronicSmallFont.MeasureString (upStr);

                upOrigin.X = size.X / 2;
                upOrigin.Y = size.Y / 2 - 25 * btnScale.Y;
                upPosition = btnUp.Position;

                // Shows the damage and speed the tower would have at the next level.
                towerHint.SetText (
                    Tower.GetDamageStr (tower.GetLevelUpDamage(tower.Level + 1)), 
                    Tower.GetSpeedStr (tower.GetLevelUpSpeed(tower.Level + 1))
                );

                // The hint is visible only while the upgrade button is hovered and another level
                // remains.
                towerHint.isVisible = btnUp.isFocused && (tower.MaxLevel > tower.Level);
                towerHint.Update (gameTime);

            }
        }

        /// <summary>
        /// Nothing is drawn without a tower. The hint is drawn last so it lies over the buttons and
        /// labels.
        /// </summary>
        public void Draw(GameTime gameTime) {

            if (tower != null) {
                MainGame.spriteBatch.Draw (background);
                MainGame.spriteBatch.Draw (icoDamage);
                MainGame.spriteBatch.Draw (icoTower);

                btnUp.Draw (gameTime);
                btnSell.Draw (gameTime);

                MainGame.spriteBatch.DrawTextLine(
                    MainGame.bronicMediumFont,
                    damageStr,
                    MainGame.TextBorderColor,
                    MainGame.DefaultTextColor,
                    background.Scale,
                    0,
                    damagePosition,
                    damageOrigin,
                    SpriteBatchExtension.TextStyle.Bordered
                );

                // Red when the upgrade cannot be afforded; otherwise highlighted while the button
                // is hovered.
                MainGame.spriteBatch.DrawTextLine(
                    MainGame.bronicSmallFont,
                    upStr,
                    MainGame.TextBorderColor,
                    upAvailable ? btnUp.isFocused ? MainGame.ActiveTextColor : MainGame.DefaultTextColor : Color.Red,
                    btnUp.Scale,
                    0,
                    upPosition,
                    upOrigin,
                    SpriteBatchExtension.TextStyle.Bordered
                );

                // The sell label never turns red; it only changes color on hover.
                MainGame.spriteBatch.DrawTextLine(
                    MainGame.bronicSmallFont,
                    tower.SellPrice.ToString(),
                    MainGame.TextBorderColor,
                    btnSell.isFocused ? MainGame.ActiveTextColor : MainGame.DefaultTextColor,
                    btnSell.Scale,
                    0,
                    sellPosition,
                    sellOrigin,
                    SpriteBatchExtension.TextStyle.Bordered
                );

                towerHint.Draw(gameTime);
            }
        }
    }
}
