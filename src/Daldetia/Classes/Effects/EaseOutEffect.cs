/*
 * Adds nothing to BaseEffect, so Update returns the start value unchanged.
 */
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Effects
{
    public class EaseOutEffect : BaseEffect
    {
        public EaseOutEffect(Vector2 _min, Vector2 _max) : base(_min, _max)
        {
        }

    }
}
