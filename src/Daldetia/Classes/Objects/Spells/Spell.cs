/*
 * Follows the mouse with a pulsing target circle and, on a left click, charges the balance and
 * launches a burst of spell projectiles around the clicked point. The constructor picks the circle
 * texture by spell type and sets up the pulse effect. Update moves the circle, keeps the pulse
 * running and handles the click. Shoot creates one projectile that falls from above the screen's
 * top edge onto a random spot inside the circle. Clearing world.spell on the click ends this spell
 * after a single cast.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Daldetia.Classes.Objects.Bullets;
using Daldetia.Classes.Effects;
using Daldetia.Classes.Objects.Towers;

namespace Daldetia.Classes.Objects.Spells
{
    public class Spell
    {
        /// <summary>
        /// Update deducts this on every cast; the Price shown on the spell's button only decides
        /// whether the spell can be selected.
        /// </summary>
        public const int PRICE = 50;

        Sprite circle;

        public Vector2 position = Vector2.Zero;
        public SpellTypes spellType;

        JumpScaleEffect jumpEffect;

        public Spell (SpellTypes _spellType) {

            spellType = _spellType;

            switch (spellType) {

            case SpellTypes.Fire:
                circle = new Sprite (MainGame.content.Load<Texture2D>("Textures\\Game\\Spells\\fireSpellCircle"));
                break;
            case SpellTypes.Ice:
                circle = new Sprite (MainGame.content.Load<Texture2D>("Textures\\Game\\Spells\\iceSpellCircle"));
                break;
            }

            // Removes a third of the vertical scale to flatten the circle, then halves both axes;
            // for example, a scale of (1, 1) becomes (0.5, 0.333).
            circle.Scale = new Vector2 (circle.Scale.X, circle.Scale.Y - circle.Scale.Y / 3) / 2;

            // The circle pulses between the flattened scale and a scale 0.1 larger on each axis.
            jumpEffect = new JumpScaleEffect (circle.Scale, circle.Scale + new Vector2 (0.1f));

            circle.Alpfa = 0.8f;
        }

        void Shoot (Vector2 pos) {

            // The start height lies between 200 and 10 units above the top edge of the full-screen
            // rectangle, with the upper bound of Random.Next excluded.
            float y = MainGame.rnd.Next (MainGame.fullScreenRectangle.Y - 200, MainGame.fullScreenRectangle.Y -10);
            // Random offset within half of the circle's origin on each axis. For example, an
            // origin of (80, 40) gives X from -40 to 39.5 and Y from -20 to 19.5.
            Vector2 offset = new Vector2 (
                MainGame.rnd.Next ((int) - circle.Origin.X, (int) circle.Origin.X), 
                MainGame.rnd.Next ((int) - circle.Origin.Y, (int) circle.Origin.Y)
            ) / 2;

            switch (spellType) {
            case SpellTypes.Fire:

                    // Start and target share the same X and the same offset, so each projectile
                    // drops straight down onto its point.
                    MainGame.world.bullets.Fire (new FireSpell (new Vector2 (pos.X, y) - offset, pos - offset) {
                        radius =  circle.Origin.X / 2
                    });

                break;

            case SpellTypes.Ice:

                    MainGame.world.bullets.Fire (new IceSpell (new Vector2 (pos.X, y) - offset, pos - offset) {
                        radius =  circle.Origin.X / 2
                    });

                break;
            }
        }

        public void Update (GameTime gameTime) {
            circle.Position = MainGame.inputManager.GetPointToScreen ();

            // Restarting the effect whenever it finishes keeps the circle pulsing for as long as
            // the spell stays selected.
            if (jumpEffect.Finished ()) { jumpEffect.Run (0.1f, true); }
            circle.Scale = jumpEffect.Update (gameTime);

            if (MainGame.inputManager.MouseButtonWasClicked (Managers.Input.MouseButtons.Left)) {
                // The balance is not checked here; SpellButton only creates a spell while the
                // balance covers its price.
                MainGame.world.Balance -= PRICE;
                MainGame.world.spell = null;

                var count = 0;

                switch (spellType) {
                case SpellTypes.Ice: count = 5; break;
                case SpellTypes.Fire: count = 5; break;
                case SpellTypes.Arrow: count = 50; break;
                }

                for (var i = 0; i < count; i++)
                    Shoot (circle.Position);
            }
        }

        public void Draw (GameTime gameTime) {
            MainGame.spriteBatch.DrawZoom (circle);
        }
    }
}
