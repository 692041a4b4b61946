/*
 * Checks the level data that MainGame.levelManager loads when GameDriver boots the game. It first
 * checks the shape of every level's path and grid, then how Status, GetNext and GetPrevious depend
 * on the stars of neighbouring levels.
 */
using System.Linq;
using Daldetia.Classes.Enums;
using Daldetia.Managers.Levels;
using Xunit;

namespace Daldetia.Tests
{
    public class LevelDataTests
    {
        [Fact]
        public void LevelsXmlLoadsAtBootAndEveryLevelIsPlayable()
        {
            using (new GameDriver())
            {
                var levels = MainGame.levelManager.levels.Levels;
                Assert.NotNull(MainGame.levelManager.GetByID(1));
                Assert.NotNull(MainGame.levelManager.GetByID(30));
                // No two levels share a map file.
                Assert.Equal(levels.Count, levels.Select(l => l.MapFile).Distinct().Count());

                foreach (var level in levels)
                {
                    var path = level.Path.ToDictionary(p => p.ID);
                    Assert.All(path.Keys, id => Assert.True(id > 0));
                    // Only points with NextPointIds are followed, since the main point has null.
                    // Every next id must name a point of the same level.
                    Assert.All(level.Path.Where(p => p.NextPointIds != null).SelectMany(p => p.NextPointIds), id => Assert.True(path.ContainsKey(id)));
                    // Each level needs a start point of type enemy that leads somewhere, and a
                    // main point where the path ends.
                    Assert.Contains(level.Path, p => p.Tower == TowerTypes.enemy && p.NextPointIds.Length > 0);
                    Assert.Contains(level.Path, p => p.Tower == TowerTypes.main && p.NextPointIds == null);

                    Assert.Equal(level.Grid.Length, level.Grid.Select(c => c.Id).Distinct().Count());
                    // Cell ids are unique and lie between 1 and 182, which is 13 times 14.
                    Assert.All(level.Grid, c => Assert.InRange(c.Id, 1, 13 * 14));
                    Assert.NotEmpty(level.UnitTypes);
                }
            }
        }

        [Fact]
        public void StatusUnlocksOnStarsOfAnyPreviousLevelAndArrowsStayOnLockedLevels()
        {
            using (new GameDriver())
            {
                var manager = MainGame.levelManager;
                var first = manager.GetByID(1);
                var last = manager.GetByID(30);
                // A made-up level whose previous levels are 30 and 1 and whose next level is 30.
                // Stars on any one previous level unlock it.
                var level = new Level { ID = 2, PreviousLevels = new[] { last.ID, first.ID }, NextLevel = last.ID };
                var orphan = new Level { ID = 3 };

                Assert.Equal(LevelStatus.Current, first.Status());
                Assert.Equal(LevelStatus.Disabled, level.Status());
                Assert.Equal(LevelStatus.Disabled, orphan.Status());
                // While the level is locked, both arrows return the level itself. The orphan, with
                // no neighbours, does the same.
                Assert.Same(level, manager.GetNext(level));
                Assert.Same(level, manager.GetPrevious(level));
                Assert.Same(orphan, manager.GetNext(orphan));
                Assert.Same(orphan, manager.GetPrevious(orphan));

                // Stars of any difficulty count: one Normal star finishes level 1 and makes the
                // made-up level current.
                first.NormalStars = 1;
                Assert.Equal(LevelStatus.Finished, first.Status());
                Assert.Equal(LevelStatus.Current, level.Status());

                last.EasyStars = 2;
                // Once level 30 has stars, both arrows lead to it, even though level 1 also has
                // stars and is also a previous level.
                Assert.Same(last, manager.GetNext(level));
                Assert.Same(last, manager.GetPrevious(level));
                level.HardStars = 1;
                Assert.Equal(LevelStatus.Finished, level.Status());
            }
        }
    }
}
