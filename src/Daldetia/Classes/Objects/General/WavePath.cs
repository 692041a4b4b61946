/*
 * Animates a trail of fading arrows along the enemy path graph, starting from one path point.
 * Start places all arrows on that point. After that, each Update moves the head arrow toward the
 * current target point, switches to the next point when it arrives, and every arrowInterval
 * milliseconds copies each arrow's position and angle to the one behind it. Draw skips arrows that
 * are still on the start point, so the trail appears to grow from there. isFinished becomes true
 * when the head reaches a point with no usable next point.
 */
using System;
using System.Collections.Generic;
using Daldetia.Managers.Levels;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace Daldetia.Classes.Objects.General
{
    /// <summary>
    /// Per-arrow state. Speed is used only by the head arrow; the other arrows take copied
    /// positions.
    /// </summary>
    public class WavePathItem
    {
        public Vector2 Position;
        public float angle;
        public Vector2 Speed = Vector2.Zero;
        public float alpha = 1.0f;
    }

    public class WavePath
    {
        public int pathPointID;
        /// <summary>
        /// Starts as true and is cleared by Start, so the head does not look for a next point
        /// before a start point is set.
        /// </summary>
        public bool isFinished = true;
        Texture2D arrow;
        Vector2 arrowOrigin = Vector2.Zero;

        private List<WavePathItem> arrows = new List<WavePathItem>();
        private int arrowsCount = 10;
        private float acceleration = 5.0f;
        private Vector2 startPoint = Vector2.Zero;

        /// <summary>
        /// Both are in milliseconds: every 100 ms the trail shifts by one arrow.
        /// </summary>
        private double arrowInterval = 100;
        private double arrowTimeLeft = 100;

        public WavePath()
        {
            arrow = MainGame.content.Load<Texture2D>("Textures\\Game\\General\\arrow");
            arrowOrigin = new Vector2(arrow.Width, arrow.Height) / 2;

            // The loop is inclusive, so it creates arrowsCount + 1 = 11 arrows. Alpha falls
            // linearly and is scaled by 0.8: i=0 gives 0.8, i=5 gives 0.4, and i=10 gives 0, so
            // the last arrow is fully transparent.
            for (int i = 0; i <= arrowsCount; i++)
            {
                WavePathItem item = new WavePathItem();
                item.alpha = 1.0f - (float)i / arrowsCount;
                item.alpha = item.alpha * 0.8f;
                arrows.Add(item);
            }
        }

        /// <summary>
        /// startPointId must be a key in the path dictionary, or the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public void Start(int startPointId)
        {
            Dictionary<int, PathPoint> pathPoints = MainGame.world.pathManager.Path;

            startPoint = pathPoints[startPointId].Position;
            isFinished = false;

            if (arrows.Count > 0)
            {
                for (int i = 0; i < arrows.Count; i++)
                {
                    arrows[i].Position = pathPoints[startPointId].Position;
                }
            }

            pathPointID = startPointId;
        }

        /// <summary>
        /// A pathPointID of 0 or less stops all movement and trail shifting.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if ((pathPointID > 0) && (arrows.Count > 0))
            {
                Dictionary<int, PathPoint> pathPoints = MainGame.world.pathManager.Path;
                if (pathPoints.Count > 0)
                {
                    PathPoint point = pathPoints[pathPointID];

                    float distance = Vector2.Distance(point.Position, arrows[0].Position);
                    // Within 5 units counts as arriving. A head that is moving 5 units per frame
                    // can come within this range of the target.
                    if ((distance < 5.0f) && (isFinished == false))
                    {
                        int nextId = point.GetNextID();                        
                        if (pathPoints.ContainsKey(nextId) && (nextId != pathPointID))
                        {
                            // The head steers toward the first entry of NextPointIds. Other
                            // branches are handled by WavePathManager, which starts separate
                            // WavePaths for them.
                            PathPoint nextPoint = pathPoints[point.NextPointIds[0]];

                            Vector2 direction = Vector2.Normalize(nextPoint.Position - arrows[0].Position);
                            Vector2 newDir = Vector2.Normalize(direction);
                            arrows[0].angle = (float)Math.Atan2(newDir.Y, newDir.X);
                            pathPointID = nextPoint.ID;
                            arrows[0].Speed = direction;
                        }
                        else
                        {
                            isFinished = true;
                        }
                    }

                    // Speed is a unit direction, so the head moves 5 units (acceleration) every
                    // frame, independent of elapsed time. It keeps its last Speed after isFinished
                    // is set.
                    arrows[0].Position = arrows[0].Position + arrows[0].Speed * acceleration;
                }

                if (arrowTimeLeft <= 0)
                {
                    // The copy runs from the tail forward so each arrow takes its predecessor's
                    // position from before this shift; going the other way would copy the head's
                    // position into every arrow.
                    for (int i = arrows.Count - 1; i >= 1; i--)
                    {
                        arrows[i].Position = arrows[i - 1].Position;
                        arrows[i].angle = arrows[i - 1].angle;
                    }
                    arrowTimeLeft = arrowInterval;
                }

                arrowTimeLeft -= gameTime.ElapsedGameTime.TotalMilliseconds;
            }
        }

        public void Draw(GameTime gameTime)
        {
            for (int i = 0; i < arrows.Count; i++)
            {
                // Arrows still on the start point have not been reached by the shift yet and are
                // hidden.
                if (arrows[i].Position != startPoint)
                {
                    WorldZoomHelper.DrawZoom(MainGame.spriteBatch, arrow, arrows[i].Position, null, Color.White * arrows[i].alpha, arrows[i].angle, arrowOrigin, Vector2.One, SpriteEffects.None, 0);
                }
            }
        }
    }
}
