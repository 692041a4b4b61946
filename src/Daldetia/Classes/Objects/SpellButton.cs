/*
 * Shows a spell as a clickable button with its price drawn beside it, and toggles the world's
 * selected spell when clicked. Each Update first marks the button active if the world's current
 * spell has this button's type. It then handles a left click while focused, and only then
 * refreshes affordability from the balance before the base Button update runs. Choosing a spell
 * clears any tower waiting to be placed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Classes.Objects.Spells;
using Daldetia.Classes.Objects.Towers;

namespace Daldetia.Classes.Objects
{
    public class SpellButton : Button
    {
        Spells.SpellTypes spellType;
        int _price = 0;
        bool available = false;	

        /// <summary>
        /// Setting the price also recomputes the label origin from the measured string: half the
        /// width plus 10, and half the height minus 60. The label therefore stays aligned when the
        /// number of digits changes.
        /// </summary>
        public int Price {
            get { return _price; }
            set {
                _price = value;
                var size = MainGame.bronicSmallFont.MeasureString (_price.ToString ());
                priceOrigin.X = size.X / 2 + 10;
                priceOrigin.Y = size.Y / 2 - 60;
            }
        }
            
        Vector2 priceOrigin = Vector2.Zero;
        Vector2 pricePosition = new Vector2(25, -10);

        public SpellButton (Texture2D textureDefault, Texture2D textureFocused, Texture2D textureDisabled,
            Vector2 position, Vector2 _scale, SpellTypes _spellType, bool enabled = true, int price = 0) 
            : base(textureDefault, textureFocused, textureDisabled,
                position, null, null, null, null, "", null, true, true, _scale) 
        {
            Price = price;
            click = Click;
            Enabled = enabled;
            spellType = _spellType;
        }

        void Click () {
        }

        public override void Update (GameTime gameTime) {
            // This uses the affordability computed in the previous Update, because available is
            // only refreshed further down.
            isActive = available && MainGame.world.spell != null && MainGame.world.spell.spellType == spellType;

            if(isFocused && available) {

                // A click on a type that is not selected creates a fresh Spell. A click while this
                // type is already selected cancels it instead.
                if(MainGame.world.spell == null || MainGame.world.spell.spellType != spellType) {

                    if(MainGame.inputManager.MouseButtonWasClicked(Managers.Input.MouseButtons.Left)) {
                        MainGame.world.towerForBuilding.tower = null;
                        MainGame.world.spell = new Classes.Objects.Spells.Spell (spellType);
                    }
                
                } else {
                
                    if(MainGame.inputManager.MouseButtonWasClicked(Managers.Input.MouseButtons.Left)) {
                        MainGame.world.spell = null;
                    }

                }
            }

            // Recomputed every frame; a balance exactly equal to the price counts as affordable.
            available = MainGame.world.Balance >= Price;
            
            base.Update (gameTime);
        }

        public override void Draw (GameTime gameTime)
        {
            base.Draw (gameTime);
            if (Enabled) {	
                // The price is red when it cannot be afforded. Otherwise it uses the active color
                // while hovered and the default color when not.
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
        }
    }
}
