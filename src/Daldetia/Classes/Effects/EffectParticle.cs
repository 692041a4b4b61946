/*
 * Bundles a Sprite with public motion, sway, fade, rotation-step and tint values; the constructor
 * only passes the texture on, at position Vector2.Zero with null for the base's third argument.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Classes.Effects
{
    public class EffectParticle : Sprite
    {
        public float swayAngle = 0f;
        public float acceleration = 1f;
        public Vector2 speed = Vector2.One;
        public float swayAngleIncrement = 1f;
        public float alpha = 1f;
        public float alphaIncrement = 0.01f;
        public float rotationIncrement = 0.01f;
        public Color color = Color.White;

        public EffectParticle(Texture2D _texture) : base(_texture, Vector2.Zero, null)
        {

        }
    }
}
