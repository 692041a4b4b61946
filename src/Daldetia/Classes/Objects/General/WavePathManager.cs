/*
 * Shows the routes of the enemies in a wave as moving arrow trails, one WavePath per active
 * branch. ShowPath starts a trail at each spawn point that has enemies in the given wave. Update
 * advances the trails, removes finished ones, and starts a new trail on each extra branch a trail
 * reaches. Draw renders whatever trails are still alive. The shared ids list ensures each start
 * point gets at most one trail per ShowPath call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Daldetia.Managers.Levels;

namespace Daldetia.Classes.Objects.General
{
    public class WavePathManager
    {
        private List<WavePath> wavePaths;
        private List<PathPoint> enemyPoints;
        public WavePathManager(List<PathPoint> _enemyPoints)
        {
            enemyPoints = _enemyPoints;
            wavePaths = new List<WavePath>();
        }

        /// <summary>
        /// Kept in step with whether any trail is still running, so ShowPath can tell when a new
        /// request should be processed.
        /// </summary>
        private bool isShowed;
        private List<int> ids = new List<int>();
        private int currentWave = -1;
        /// <summary>
        /// The last wave for which trails were created; asking for the same wave again after its
        /// trails finish creates no new trails.
        /// </summary>
        private int shownWave = -1;
        public void ShowPath(int _currentWave)
        {
            if (isShowed == false || currentWave != _currentWave)
            {
                currentWave = _currentWave;
                ids = new List<int>();

                // The bound is taken from the first spawn point's wave list.
                if (currentWave < enemyPoints[0].Waves.Count)
                {
                    if (shownWave != currentWave)
                    {
                        for (int i = 0; i < enemyPoints.Count; i++)
                        {
                            // A spawn point qualifies only if it has a wave at this index with at
                            // least one item, and its ID has not already been started in this
                            // call.
                            if (enemyPoints[i].Waves != null &&
                                enemyPoints[i].Waves.Count > currentWave &&
                                enemyPoints[i].Waves[currentWave].WaveItems != null &&
                                enemyPoints[i].Waves[currentWave].WaveItems.Length > 0 &&
                                (ids.Contains(enemyPoints[i].ID) == false))
                            {
                                ids.Add(enemyPoints[i].ID);
                                WavePath wavePath = new WavePath();
                                wavePath.Start(enemyPoints[i].ID);
                                wavePaths.Add(wavePath);
                            }
                        }
                        shownWave = currentWave;
                    }
                }

                isShowed = true;
            }
        }

        public void Update(GameTime gameTime)
        {
            // Walks backwards so RemoveAt does not skip the next element. Trails added during the
            // loop sit past index i, so they first update on the next frame.
            for (int i = wavePaths.Count - 1; i >= 0; i--)
            {
                if (wavePaths[i].isFinished)
                {
                    wavePaths.RemoveAt(i);
                    continue;
                }

                wavePaths[i].Update(gameTime);

                int pathPointId = wavePaths[i].pathPointID;
                Dictionary<int, PathPoint> pathPoints = MainGame.world.pathManager.Path;

                // формирование новых путей
                if (pathPoints[pathPointId].NextPointIds != null)
                {
                    // Index 0 is the branch the trail itself follows (see WavePath.Update), so
                    // only entries from index 1 on get new trails. ids prevents starting a second
                    // trail on the same point.
                    for (int j = 1; j < pathPoints[pathPointId].NextPointIds.Length; j++)
                    {
                        int nextPointId = pathPoints[pathPointId].NextPointIds[j];
                        if (!ids.Contains(nextPointId))
                        {
                            ids.Add(nextPointId);
                            WavePath wavePath = new WavePath();
                            wavePath.Start(nextPointId);
                            wavePaths.Add(wavePath);
                        }
                    }
                }
            }

            // Once every trail has finished, isShowed becomes false, and ShowPath will process its
            // next call.
            isShowed = (wavePaths.Count > 0);
        }

        public void Draw(GameTime gameTime)
        {
            for (int i = 0; i < wavePaths.Count; i++)
            {
                wavePaths[i].Draw(gameTime);
            }
        }
    }
}
