/*
 * Draws a dotted aiming line from the tower being aimed toward the mouse, and retargets that tower
 * when the mouse is released. While tower is set, Update records it as the aiming tower, measures
 * the distance to the cursor and stores a unit direction. Draw uses these to place small circles
 * along the line and a larger circle at its end. Once the left button is up and a shape is
 * supplied, the aiming tower's target becomes that shape if it is an EnemyUnit and null otherwise.
 * The aiming tower is then cleared, so each aim is applied once.
 */
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Physics;
using Daldetia.Managers.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace Daldetia.Classes.Objects
{
    public class Direction
    {
        public Tower tower;

        private int circleCount;
        private bool isShow;
        private Vector2 bigCircleOrigin = Vector2.Zero;
        private Vector2 smallCircleOrigin = Vector2.Zero;
        private Vector2 direction = Vector2.Zero;
        private Texture2D circle12Texture;
        private Texture2D circle32Texture;
        /// <summary>
        /// Kept after tower is cleared, so the release check still knows which tower was being
        /// aimed.
        /// </summary>
        private Tower aimingTower;

        public Direction(ContentManager content)
        {
            circle12Texture = content.Load<Texture2D>(@"Textures\Game\General\circle12");
            circle32Texture = content.Load<Texture2D>(@"Textures\Game\General\circle32");
            bigCircleOrigin = new Vector2(circle32Texture.Width, circle32Texture.Height) / 2;
            smallCircleOrigin = new Vector2(circle12Texture.Width, circle12Texture.Height) / 2;
        }

        public void Update(GameTime gameTime, Shape shape)
        {
            Vector2 mouse = MainGame.inputManager.GetPointToScreen();
            if (tower != null)
            {
                aimingTower = tower;

                var distance = Vector2.Distance(tower.Position, mouse);
                // Circles are spaced at twice the small texture's width; e.g. a 12-wide texture
                // and a distance of 130 give 130 / 24 = 5 steps.
                circleCount = (int)distance / (circle12Texture.Width * 2);
                // Within 50 units of the tower the line is not drawn.
                isShow = distance > 50;

                direction = mouse - tower.Position;
                direction.Normalize();
            }

            else
            {
                direction = Vector2.Zero;
            }

            // Runs even when tower is null, so a release after tower is cleared still applies to
            // the last tower aimed.
            if (aimingTower != null && shape != null && MainGame.inputManager.MouseButtonIsUp(MouseButtons.Left))
            {
                if (shape is EnemyUnit)
                {
                    aimingTower.enemyUnit = shape;
                }
                else
                {
                    aimingTower.enemyUnit = null;
                }

                aimingTower = null;
            }
        }

        public void Draw(GameTime gameTime)
        {
            if (tower != null)
            {
                if (isShow)
                {
                    // Step 1 is never drawn. With circleCount 5, small circles go at steps 2 to 4,
                    // step 5 stays empty, and the big circle is drawn at step 6. With fewer than 2
                    // steps nothing is drawn.
                    for (int i = 2; i <= circleCount; i++)
                    {
                        if (i == circleCount)
                        {
                            Vector2 bigPosition = tower.Position + direction * circle12Texture.Width * 2 * (i + 1);
                            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, circle32Texture, bigPosition, null, Color.White, 0, bigCircleOrigin, Vector2.One);
                        }
                        else
                        {
                            WorldZoomHelper.DrawZoom(MainGame.spriteBatch, circle12Texture, tower.Position + direction * circle12Texture.Width * 2 * i,null, Color.White, 0, smallCircleOrigin, Vector2.One);
                        }
                    }
                }
            }
        }
    }
}
