/*
 * Builds, once at construction, a wave schedule for each enemy spawn point of a level. The
 * constructor copies the level's wave settings and sorts its unit types into small, medium, big,
 * fly and boss groups by the prefix of each lowercased enum name. For each wave it then picks a
 * random set of distinct active points, gives each of them a wave from GetWave, and gives every
 * other point an empty wave. GetWave builds staggered WaveItems for each group, and GetSleep
 * derives each item's randomized spawn interval from the type name. Boss units are appended
 * afterwards to the last wave of randomly chosen points.
 */
using System.Collections.Generic;
using System;
using Daldetia.Classes.Enums;
using Daldetia.Screens;
using Daldetia.Managers.Levels;

namespace Daldetia.Managers
{
	public class WaveGenerator
	{
		/// <summary>
		/// Base intervals for each size group; GetSleep subtracts a random amount from them, while
		/// boss items use BOSS_UNIT_SLEEP unchanged as both start and interval.
		/// </summary>
		private int SMALL_UNIT_SLEEP = 8100;
		private int MEDIUM_UNIT_SLEEP = 16000;
		private int BIG_UNIT_SLEEP = 20100;
		private int FLY_UNIT_SLEEP = 20300;
		private int BOSS_UNIT_SLEEP = 0;

		public int totalWaves = 15;

		private int startSmallWave, startMediumWave, startBigWave, startFlyWave;
		private int maxsmallunits, maxmediumunits, maxbigunits, maxflyunits;
		private int parallelSmall, parallelMedium, parallelBig, parallelFly;
		private Level level;
		List<EnemyUnitTypes> smallUnitTypes = new List<EnemyUnitTypes>();
		List<EnemyUnitTypes> mediumUnitTypes = new List<EnemyUnitTypes>();
		List<EnemyUnitTypes> bigUnitTypes = new List<EnemyUnitTypes>();
		List<EnemyUnitTypes> flyUnitTypes = new List<EnemyUnitTypes>();
		List<EnemyUnitTypes> bossUnitTypes = new List<EnemyUnitTypes>();

		public WaveGenerator(List<PathPoint> enemyPoints, Level _level)
		{
			level = _level;
			// Survival difficulty ignores the level's own wave count and builds 50 waves.
			totalWaves = (GameScreen.gameDifficulty == GameDifficulty.Survival) ? 50 : level.TotalWaves;
			startSmallWave = level.StartSmallWave;
			startMediumWave = level.StartMediumWave;
			startBigWave = level.StartBigWave;
			startFlyWave = level.StartFlyWave;
			maxsmallunits = level.Maxsmallunits;
			maxmediumunits = level.Maxmediumunits;
			maxbigunits = level.Maxbigunits;
			maxflyunits = level.Maxflyunits;
			parallelSmall = level.ParallelSmall;
			parallelMedium = level.ParallelMedium;
			parallelBig = level.ParallelBig;
			parallelFly = level.ParallelFly;
			// A type goes into a group only when its lowercased name starts with that group's
			// prefix, so a type matching none of the five prefixes is never spawned.
			foreach (EnemyUnitTypes unitType in level.UnitTypes)
			{
				if (unitType.ToString().ToLower().IndexOf("small") == 0)
					smallUnitTypes.Add(unitType);

				if (unitType.ToString().ToLower().IndexOf("medium") == 0)
					mediumUnitTypes.Add(unitType);

				if (unitType.ToString().ToLower().IndexOf("big") == 0)
					bigUnitTypes.Add(unitType);

				if (unitType.ToString().ToLower().IndexOf("boss") == 0)
					bossUnitTypes.Add(unitType);

				if (unitType.ToString().ToLower().IndexOf("fly") == 0)
					flyUnitTypes.Add(unitType);
			}

			// Existing waves are replaced, so every point ends up with exactly totalWaves entries,
			// where index w holds wave w+1.
			for (int p = 0; p < enemyPoints.Count; p++)
			{
				enemyPoints[p].Waves = new List<Wave>();
			}
			for (int w = 0; w < totalWaves; w++)
			{
				// The active point count grows by one every three waves and stays between 1 and
				// the point count. Waves 1 to 5 use one point, wave 6 uses two and wave 9 uses
				// three.
				int activePointCount = Math.Min(enemyPoints.Count, Math.Max(1, (w + 1) / 3));



				List<PathPoint> activePoints = new List<PathPoint>();
				// Draws random points until it has enough distinct ones; this ends because
				// activePointCount never exceeds enemyPoints.Count.
				while (activePoints.Count < activePointCount)
				{
					PathPoint randomPoint = enemyPoints[MainGame.rnd.Next(0, enemyPoints.Count)];
					if (!activePoints.Contains(randomPoint))
						activePoints.Add(randomPoint);
				}

				for (int p = 0; p < enemyPoints.Count; p++)
				{
					PathPoint point = enemyPoints[p];
					if (activePoints.Contains(point))
					{
						// Passing the active count lets GetWave split each group's parallel items
						// across the points spawning this wave.
						point.Waves.Add(GetWave(w + 1, activePoints.Count));
					}
					else
						point.Waves.Add(new Wave() { WaveItems = new WaveItem[] { } });
				}
			}
			if (bossUnitTypes.Count > 0)
			{
				foreach (EnemyUnitTypes unitType in bossUnitTypes)
				{
					// Any point can be chosen, including one whose last wave is empty, and several
					// boss types can land on the same point.
					PathPoint point = enemyPoints[MainGame.rnd.Next(0, enemyPoints.Count)];
					// WaveItems is an array, so it is copied to a list, extended and written back.
					List<WaveItem> waveItems = new List<WaveItem>(point.Waves[point.Waves.Count - 1].WaveItems);
					waveItems.Add(new WaveItem() { Count = 1, CurrentSleep = BOSS_UNIT_SLEEP, UnitType = unitType, StartSleep = BOSS_UNIT_SLEEP });
					point.Waves[point.Waves.Count - 1].WaveItems = waveItems.ToArray();
				}
			}
		}

		public Wave GetWave(int waveID, int pointsCount)
		{
			Wave wave = new Wave();

			List<WaveItem> items = new List<WaveItem>();

			// Example: waveID 5, ParallelStartCountSmall 1, startSmallWave 3, parallelSmall 4 and
			// two points give Min(3, 4) / 2 = 1 item. The outer Max keeps at least one item when
			// the division yields 0, and the start-wave checks below gate the group.
			int smallCount = Math.Max(1, Math.Min(Math.Max(1, waveID + level.ParallelStartCountSmall - startSmallWave), parallelSmall) / pointsCount);
			int mediumCount = Math.Max(1, Math.Min(Math.Max(1, waveID + level.ParallelStartCountMedium - startMediumWave), parallelMedium) / pointsCount);
			int flyCount = Math.Max(1, Math.Min(Math.Max(1, waveID + level.ParallelStartCountFly - startFlyWave), parallelFly) / pointsCount);
			int bigCount = Math.Max(1, Math.Min(Math.Max(1, waveID + level.ParallelStartCountBig - startBigWave), parallelBig) / pointsCount);
			if (waveID >= startSmallWave && smallUnitTypes.Count > 0)
			{
				// The first small item always uses the group's first type. Each later item, when
				// there is more than one type, picks a random type that differs from the one just
				// before it; the medium, fly and big groups allow repeats.
				int lastSmallIndex = -1;
				for (int p = 0; p < smallCount; p++)
				{
					int index = 0;
					EnemyUnitTypes unitType = smallUnitTypes[index];
					if (p > 0 && smallUnitTypes.Count > 1)
					{
						do
						{
							index = MainGame.rnd.Next(0, smallUnitTypes.Count);
						} while (lastSmallIndex == index);

						unitType = smallUnitTypes[index];
					}
					lastSmallIndex = index;
					WaveItem item = new WaveItem()
					{
						Count = maxsmallunits,
						CurrentSleep = GetSleep(unitType),
						UnitType = unitType
					};
					// This spreads the items evenly over one interval: CurrentSleep 8000 with
					// smallCount 4 gives offsets 0, 2000, 4000 and 6000.
					item.StartSleep = (int)((float)item.CurrentSleep / smallCount * p);
					items.Add(item);
				}
			}
			if (waveID >= startMediumWave && mediumUnitTypes.Count > 0)
			{
				for (int p = 0; p < mediumCount; p++)
				{
					EnemyUnitTypes unitType = mediumUnitTypes[0];
					if (p > 0 && mediumUnitTypes.Count > 1)
					{
						unitType = mediumUnitTypes[MainGame.rnd.Next(0, mediumUnitTypes.Count)];
					}
					WaveItem item = new WaveItem()
					{
						Count = maxmediumunits,
						CurrentSleep = GetSleep(unitType),
						UnitType = unitType
					};
					item.StartSleep = (int)((float)item.CurrentSleep / mediumCount * p);
					items.Add(item);
				}
			}
			if (waveID >= startFlyWave && flyUnitTypes.Count > 0)
			{
				for (int p = 0; p < flyCount; p++)
				{
					EnemyUnitTypes unitType = flyUnitTypes[0];
					if (p > 0 && flyUnitTypes.Count > 1)
					{
						unitType = flyUnitTypes[MainGame.rnd.Next(0, flyUnitTypes.Count)];
					}
					WaveItem item = new WaveItem()
					{
						Count = maxflyunits,
						CurrentSleep = GetSleep(unitType),
						UnitType = unitType
					};
					item.StartSleep = (int)((float)item.CurrentSleep / flyCount * p);
					items.Add(item);
				}
			}
			if (waveID >= startBigWave && bigUnitTypes.Count > 0)
			{
				for (int p = 0; p < bigCount; p++)
				{
					EnemyUnitTypes unitType = bigUnitTypes[0];
					if (p > 0 && bigUnitTypes.Count > 1)
					{
						unitType = bigUnitTypes[MainGame.rnd.Next(0, bigUnitTypes.Count)];
					}
					WaveItem item = new WaveItem()
					{
						Count = maxbigunits,
						CurrentSleep = GetSleep(unitType),
						UnitType = unitType
					};
					item.StartSleep = (int)((float)item.CurrentSleep / bigCount * p);
					items.Add(item);
				}
			}

			wave.WaveItems = items.ToArray();

			return wave;
		}

		/// <summary>
		/// Returns the group's base interval minus a random reduction, so a small type gets 6481 to
		/// 8100. Boss and unmatched types get 0. A name containing "slide" after its first
		/// character doubles the result, and "snorra" multiplies it by 1.5 and truncates; both can
		/// apply.
		/// </summary>
		int GetSleep(EnemyUnitTypes type)
		{
			int result = 0;
			if (type.ToString().ToLower().IndexOf("small") == 0)
				result = SMALL_UNIT_SLEEP - MainGame.rnd.Next(0, 1620);
			if (type.ToString().ToLower().IndexOf("medium") == 0)
				result = MEDIUM_UNIT_SLEEP - MainGame.rnd.Next(0, 3200);
			if (type.ToString().ToLower().IndexOf("big") == 0)
				result = BIG_UNIT_SLEEP - MainGame.rnd.Next(0, 4020);
			if (type.ToString().ToLower().IndexOf("fly") == 0)
				result = FLY_UNIT_SLEEP - MainGame.rnd.Next(0, 4060);

			if (type.ToString().ToLower().IndexOf("slide") > 0)
				result *= 2;

			if (type.ToString().ToLower().IndexOf("snorra") > 0)
				result = (int)(result * 1.5f);

			return result;
		}


	}
}
