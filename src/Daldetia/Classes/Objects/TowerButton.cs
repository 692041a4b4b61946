/*
 * Shows a buildable tower type as a button with its price and a stats hint, and sets or clears the
 * tower the world is preparing to place. Update marks the button active when the pending tower is
 * of this type, and shows the hint while the button is hovered. A left click is acted on only when
 * the tower is affordable. Affordability is refreshed after that, before the hint and the base
 * Button update. Picking a tower clears any selected spell, the reverse of what SpellButton does.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Classes.Objects.Towers;

namespace Daldetia.Classes.Objects
{
    public class TowerButton : Button
    {
        int _price = 0;
        public Type towerType;
        bool available = false;
        TowerHint towerHint;

        /// <summary>
        /// Setting the price re-centers the label on its measured width and offsets it 65 units
        /// along Y. The label therefore stays aligned when the number of digits changes.
        /// </summary>
        public int Price {
            get { return _price; }
            set {
                _price = value;
                var size = MainGame.bronicSmallFont.MeasureString (_price.ToString ());
                priceOrigin.X = size.X / 2;
                priceOrigin.Y = size.Y / 2 - 65;
            }
        }

        Vector2 priceOrigin = Vector2.Zero;
        Vector2 pricePosition = new Vector2(0, 0);

        public TowerButton (Texture2D textureDefault, Texture2D textureFocused, Texture2D textureDisabled,
            Vector2 position, Type _towerType, Vector2 _scale, bool enabled = true, int price = 0,
            string damage = "", string speed = "") 
            : base(textureDefault, textureFocused, textureDisabled,
                position, null, null, null, null, "", null, true, true, _scale) 
        {
            // The hint is anchored at the button's construction position and carries the damage
            // and speed text passed to the constructor.
            towerHint = new TowerHint (position, damage, speed);
            towerType = _towerType;
            Price = price;
            click = Click;
            Enabled = enabled;
        }

        void Click () {
        }

        public override void Update (GameTime gameTime)
        {
            isActive = available && MainGame.world.towerForBuilding.tower != null && 
                MainGame.world.towerForBuilding.tower.GetType () == towerType;

            // The assignment shows the hint exactly while the button is focused, even when the
            // tower is unaffordable. Only the click handling also requires availability.
            if ((towerHint.isVisible = isFocused) && available) {

                if(MainGame.world.towerForBuilding.tower == null || MainGame.world.towerForBuilding.tower.GetType () != towerType) {

                    if(MainGame.inputManager.MouseButtonWasClicked(Managers.Input.MouseButtons.Left)) {
                        MainGame.world.spell = null;
                        // towerType must derive from Tower and have a constructor taking a single
                        // Vector2, as ArcherTower and BomberTower do. The pending tower is created
                        // at Vector2.Zero.
                        MainGame.world.towerForBuilding.tower = (Classes.Objects.Base.Tower)Activator.CreateInstance(towerType, Vector2.Zero);
                    }

                } else {

                    if(MainGame.inputManager.MouseButtonWasClicked(Managers.Input.MouseButtons.Left)) {
                        MainGame.world.towerForBuilding.tower = null;
                    }

                }

            }

            // This is refreshed after the click handling, so a click acts on the previous frame's
            // affordability.
            available = MainGame.world.Balance >= Price;

            towerHint.Update (gameTime);

            base.Update (gameTime);
        }

        public override void Draw (GameTime gameTime)
        {
            base.Draw (gameTime);
            if (Enabled) {	

                MainGame.spriteBatch.DrawTextLine(
                    MainGame.bronicSmallFont,
                    Price.ToString (),
                    MainGame.TextBorderColor,
                    available ? isFocused ? MainGame.ActiveTextColor :  MainGame.DefaultTextColor : Color.Red,
                    Scale,
                    0,
                    Position + pricePosition,
                    priceOrigin,
                    SpriteBatchExtension.TextStyle.Bordered
                );

            }

            // The hint is drawn after the button and price so it appears on top of them.
            towerHint.Draw (gameTime);
        }
    }
}
