/*
 * Holds a two-dimensional value that moves between a min and a max bound. Run sets the start point
 * and the speed, and derived effects advance the value in Update, which returns it each frame.
 */
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Effects
{
    public class BaseEffect
    {
        internal Vector2 min;
        internal Vector2 max;
        internal bool run;
        internal Vector2 effectResult;
        internal float speed;

        internal bool direction = true;

        public BaseEffect(Vector2 _min, Vector2 _max)
        {
            min = _min;
            max = _max;
        }

        public bool Finished()
        {
            return !run;
        }

        public void Run(float _speed = 0.8f, bool _direction = true)
        {
            speed = _speed;
            direction = _direction;

            // Growing effects start at min and shrinking ones start at max. Speed is in units per
            // second of game time.
            if (direction)
                effectResult = min;
            else
                effectResult = max;

            run = true;
        }

        public virtual Vector2 Update(GameTime gameTime)
        {
            return effectResult;
        }
    }
}
