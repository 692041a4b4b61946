/*
 * A hint panel sprite, placed 170 units above the given point, shows a damage string and a speed
 * string, each with an icon to its left. Making it visible restarts a scale jump and resets the
 * fade. Update advances that scale and fades everything in, and Draw renders only while visible.
 * SetText lays out the text and icons from the current Position, so they do not follow later moves
 * of the panel.
 */
using Daldetia.Classes.Effects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Daldetia.Classes.Objects
{
    public class TowerHint : Sprite {

        Vector2 damageOrigin, damagePosition, speedOrigin, speedPosition;
        bool isvisible = false;
        Sprite iconDamage, iconSpeed;

        public bool isVisible {
            get {
                return isvisible;
            }
            // Only a change from hidden to visible restarts the jump and resets the fade. Hiding
            // it, or setting the same value, just stores the flag.
            set {
                if (isvisible != value) {
                    if(value) {
                        jumpEffect.Run (1.5f, true);
                        alpha = 0;
                    }
                }
                isvisible = value;
            }
        }

        public string damage = "", speed = "";
        JumpScaleEffect jumpEffect;
        float alpha = 0;

        public TowerHint (Vector2 position, string _damage, string _speed) : base (MainGame.content.Load<Texture2D>("Textures\\Game\\Menu\\tower_hint")) {
            Position = position - new Vector2 (0, 170);
            Alpfa = 0.7f;

            Scale = new Vector2 (1.5f);

            iconDamage = new Sprite (MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoBomb"));
            iconSpeed = new Sprite (MainGame.content.Load<Texture2D>("Textures\\Game\\TowerMenu\\icoSpeed"));

            // The jump scales between the base scale of 1.5 and 1.6.
            jumpEffect = new JumpScaleEffect (Scale, Scale + new Vector2(0.1f));

            SetText (_damage, _speed);
        }

        /// <summary>
        /// Each string is centred on its position using half its measured size. Its icon sits to
        /// the left with a 20-unit gap. For example, 40-wide text with an icon origin X of 16 puts
        /// the icon at the text position minus 20+16+20, which is 56.
        /// </summary>
        public void SetText (string _damage, string _speed) {
            damage = _damage;
            speed = _speed;

            var size = MainGame.bronicSmallFont.MeasureString (damage);
            damageOrigin = size / 2;
            damagePosition = Position + new Vector2(iconDamage.Origin.X, -40);
            iconDamage.Position = damagePosition - new Vector2 (damageOrigin.X + iconDamage.Origin.X + 20, 0);

            size = MainGame.bronicSmallFont.MeasureString (speed);
            speedOrigin = size / 2;
            speedPosition = Position + new Vector2 (iconSpeed.Origin.X, 15);
            iconSpeed.Position = speedPosition - new Vector2 (speedOrigin.X + iconSpeed.Origin.X + 20, 0);
        }

        public void Update (GameTime gameTime) {
            Scale = jumpEffect.Update (gameTime);
            // The fade rises by 15 per second, so it goes from 0 to 1 in about 0.067 seconds.
            if (alpha < 1) alpha += (float)gameTime.ElapsedGameTime.TotalSeconds * 15;
            // The panel tops out at 0.7 opacity while the icons reach full opacity.
            Alpfa = 0.7f * alpha;
            iconSpeed.Alpfa = alpha;
            iconDamage.Alpfa = alpha;
        }

        public void Draw (GameTime gameTime) {
            if (isVisible) {
                MainGame.spriteBatch.Draw (this);
                MainGame.spriteBatch.Draw (iconDamage);
                MainGame.spriteBatch.Draw (iconSpeed);

                // Both text colours are scaled by the fade so the text appears together with the
                // icons.
                MainGame.spriteBatch.DrawTextLine (
                    MainGame.bronicSmallFont,
                    damage,
                    MainGame.ShadowColor * alpha,
                    MainGame.DefaultTextColor * alpha,
                    Scale,
                    0,
                    damagePosition,
                    damageOrigin,
                    SpriteBatchExtension.TextStyle.Bordered
                );

                MainGame.spriteBatch.DrawTextLine (
                    MainGame.bronicSmallFont,
                    speed,
                    MainGame.ShadowColor * alpha,
                    MainGame.DefaultTextColor * alpha,
                    Scale,
                    0,
                    speedPosition,
                    speedOrigin,
                    SpriteBatchExtension.TextStyle.Bordered
                );
            }
        }
    }
}
