/*
 * Runs the end-of-level display. The constructor picks the victory or defeat banner and music from
 * the star count and builds three star slots. Update and Draw then animate them every frame, and a
 * left click leaves for another screen. A win updates and draws a background Star together with
 * the star slots, and earned stars shrink and spin into place. A loss updates and draws the Cinder
 * weather instead and shows no stars. In both cases the banner pulses through a looping jump-scale
 * effect between scale 2 and 2.02.
 */
using Daldetia.Classes.Effects;
using Daldetia.Classes.VisualEffects;
using Daldetia.Classes.Weathers;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace Daldetia.Classes.Objects.General
{
    public class LevelFinish
    {
        public Weather weather;

        private int stars;
        private Sprite bgSprite;
        private JumpScaleEffect jumpEffect;
        private Star bgStar;

        private Vector2 scaleDefault = new Vector2(2);

        private List<Sprite> starSprites;

        public LevelFinish(int _stars)
        {
            stars = _stars;

            // Any positive count is a victory; zero or a negative count shows defeat.
            if (stars > 0)
            {
                bgSprite = new Sprite(MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\General\victory"), MainGame.ScreenOrigin) { Scale = scaleDefault };
                MainGame.audioManager.PlayMusic("victory", false);
            }
            else
            {
                bgSprite = new Sprite(MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\General\defeat"), MainGame.ScreenOrigin) { Scale = scaleDefault };
                MainGame.audioManager.PlayMusic("defeat", false);
            }

            weather = new Cinder();
            bgStar = new Star(MainGame.ScreenOrigin, new Vector2(8));
            jumpEffect = new JumpScaleEffect(bgSprite.Scale, bgSprite.Scale + new Vector2(0.02f));

            starSprites = new List<Sprite>();
            // Three slots are built in every case. The middle one sits at origin + (20, -60), and
            // the outer two sit lower, at origin + (-60, 40) and origin + (100, 40).
            for (int i = 0; i < 3; i++)
            {
                Vector2 position = MainGame.ScreenOrigin - new Vector2(-20, 60);
                if (i == 0)
                {
                    position -= new Vector2(80, -100);
                }
                if (i == 2)
                {
                    position -= new Vector2(-80, -100);
                }
                if (i < stars)
                {
                    // Earned stars start at scales 8, 10 and 12 by slot, so with the same shrink
                    // rate they settle one after another. Empty slots start at the default scale
                    // 2.
                    starSprites.Add(new Sprite(MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\General\victorystar"), position) { Scale = scaleDefault * 4 + new Vector2(i * 2) });
                }
                else
                {
                    starSprites.Add(new Sprite(MainGame.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\General\victorystarempty"), position) { Scale = scaleDefault });
                }
            }
        }

        public void Update(GameTime gameTime)
        {
            if (jumpEffect.Finished())
            {
                jumpEffect.Run(0.05f, true);
            }
            bgSprite.Scale = jumpEffect.Update(gameTime);

            if (MainGame.inputManager.MouseButtonWasClicked(Managers.Input.MouseButtons.Left))
            {
               // A first win on the level with ID 30, when no stars were recorded before, goes to
               // the final screen; every other click returns to the map.
               if (MainGame.world.level.ID == 30 && MainGame.world.level.PreviousStars == 0 && stars > 0)
               {
                  MainGame.screenManager.ActivateScreenByName(typeof(Screens.FinalScreen).Name);
               }
               else
               {
                  MainGame.screenManager.ActivateScreenByName(typeof(Screens.MapScreen).Name);
               }
            }

            if (stars > 0)
            {
                bgStar.Update(gameTime);
            }
            else
            {
                weather.Update(gameTime);
            }

            foreach (var item in starSprites)
            {
                if (item.Scale.X > scaleDefault.X)
                {
                    // Shrinks by 0.02 per millisecond while spinning at 10 radians per second; a
                    // star starting at 8 reaches 2 after about 300 ms, and one at 12 after about
                    // 500 ms.
                    item.Scale = new Vector2(item.Scale.X - (0.02f * (float)gameTime.ElapsedGameTime.TotalMilliseconds));

                    float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                    item.Rotation += elapsed * 10;

                    // Wraps the angle to within one full turn.
                    item.Rotation = item.Rotation % MathHelper.TwoPi;
                }
                else
                {
                    // Snaps back to exactly the default scale, which also removes any undershoot
                    // from the last step, and stops the spin.
                    item.Scale = scaleDefault;
                    item.Rotation = 0;
                }
            }
        }
        public void Draw(GameTime gameTime)
        {
            MainGame.fadeBg.Draw(gameTime, Color.White * 0.3f);

            if (stars > 0)
            {
                bgStar.Draw(gameTime);
            }
            else
            {
                weather.Draw(gameTime);
            }

            MainGame.spriteBatch.Draw(bgSprite);

            // Slots are drawn only on a win, so a defeat shows neither earned nor empty stars.
            if (stars > 0)
            {
                for (int i = 0; i < starSprites.Count; i++)
                {
                    MainGame.spriteBatch.Draw(starSprites[i]);
                }
            }
        }
    }
}
