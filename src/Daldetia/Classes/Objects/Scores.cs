/*
 * Holds the floating score labels. Add ignores zero scores. Update walks the list backwards, so
 * removing an entry does not skip the next one; it drops labels flagged for removal and updates
 * the rest. Draw draws the labels in the order they were added.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace Daldetia.Classes.Objects
{
    public class Scores
    {
        public List<Score> scores = new List<Score>();

        public void Add(Score score)
        {
            if (score.score != 0)
            {
                scores.Add(score);
            }
        }
        public void Update(GameTime gameTime)
        {
            for (int i = scores.Count - 1; i >= 0; i--)
            {
                // A label is removed on the Update after the one that flagged it, so it is drawn
                // once more at zero alpha.
                if (scores[i].needToRemove)
                {
                    scores.RemoveAt(i);
                }
                else
                {
                    scores[i].Update(gameTime);
                }
            }
        }
        public void Draw(GameTime gameTime)
        {
            for (int i = 0; i < scores.Count; i++)
            {
                scores[i].Draw(gameTime);
            }
        }
    }
}
