/*
 * Runs enemy waves. Each path point holds wave definitions, and starting a wave copies the
 * definition at the current index from every point into an active list. Update starts a wave when
 * N is released or Next() was called, and otherwise counts down a pause while no waves are active.
 * It then steps each active wave's items, spawning units at intervals after a start delay while
 * the on-area count is below the limit. Spawned units get lives scaled by wave number and the
 * level's difficulty coefficient, and Initialize must run first because it creates the path
 * manager that Update and Draw use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Daldetia.Classes.Enums;
using Daldetia.Classes.Objects.Base;
using Daldetia.Screens;
using Daldetia.Classes.Objects.General;
using Daldetia.Managers.Levels;
using Daldetia.Classes.Objects.Units.Enemies;

namespace Daldetia.Managers.Waves
{
	public class WaveManager
	{
		/// <summary>
		/// Pause in milliseconds before a wave starts on its own; wavePause is reset to it after
		/// each automatic start.
		/// </summary>
		private const int wavePauseConst = 10000;

		/// <summary>
		/// Raised by one for each spawn in Update. It holds spawning back at limitOnArea, cuts the
		/// pause when it is zero and allows the finish once it is zero or less.
		/// </summary>
		public int unitsOnArea = 0;
		public int limitOnArea = 70;

		/// <summary>
		/// Пути врагов
		/// </summary>
		public List<PathPoint> enemyPoints = new List<PathPoint>();
		/// <summary>
		/// Путь двигавшейся информации
		/// </summary>
		WavePathManager wavePathManager;
		
		/// <summary>
		/// Маршруты врагов
		/// </summary>
		List<Wave> waves = new List<Wave>();

		private Level level;

		double wavePause = wavePauseConst;
		/// <summary>
		/// Set by Next() and consumed on the following Update.
		/// </summary>
		bool next = false;
		/// <summary>
		/// TotalWaves is read from a generator built over enemyPoints and the level, then the path
		/// manager is built over the same list.
		/// </summary>
		public void Initialize(Level _level)
		{
			level = _level;
			WaveGenerator waveGenerator = new WaveGenerator(enemyPoints, level);
			TotalWaves = waveGenerator.totalWaves;
			IsWavesFinish = false;
			wavePathManager = new WavePathManager(enemyPoints);
		}

		public int CurrentWave
		{
			get;
			set;
		}

		public int TotalWaves
		{
			get;
			set;
		}

		public bool IsWavesFinish
		{
			get;
			set;
		}

		public void Next()
		{
			next = true;
		}
		void StartNextWave(GameTime gameTime)
		{
			
			// Points with too few definitions are skipped: a point with 3 waves takes part only
			// while CurrentWave is 0, 1 or 2.
			for (int i = 0; i < enemyPoints.Count; i++)
			{
				if (enemyPoints[i].Waves != null && enemyPoints[i].Waves.Count > CurrentWave)
				{
					Wave wave = enemyPoints[i].Waves[CurrentWave];
					Wave newWave = new Wave();
					newWave.point = enemyPoints[i];
					// Items are copied so that the counters Update lowers leave the stored
					// definitions unchanged; lastUnitStamp is not copied.
					List<WaveItem> items = new List<WaveItem>();
					for (int itemIndex = 0; itemIndex < wave.WaveItems.Length; itemIndex++)
					{
						items.Add(new WaveItem()
						{
							Count = wave.WaveItems[itemIndex].Count,
							UnitType = wave.WaveItems[itemIndex].UnitType,
							StartSleep = wave.WaveItems[itemIndex].StartSleep,
							CurrentSleep = wave.WaveItems[itemIndex].CurrentSleep,
						});
					}
					newWave.WaveItems = items.ToArray();
					newWave.waveStartStamp = gameTime.TotalGameTime.TotalMilliseconds;
					waves.Add(newWave);
				}
			}
			// waves also holds waves still running from an earlier start. Waves finish only when
			// that list is empty and no units remain; with units still out, nothing changes and
			// the pause will try again.
			if (waves.Count == 0)
			{
				if (unitsOnArea <= 0)
				{
					IsWavesFinish = true;
					return;
				}
			}
			else
				if (CurrentWave < TotalWaves)
				{
					MainGame.audioManager.PlaySound("startwave");
					CurrentWave++;
					if (CurrentWave == TotalWaves)
						MainGame.world.nextWave.Show("FINAL WAVE");
					else
						MainGame.world.nextWave.Show("WAVE " + CurrentWave.ToString("00"));
				}
		}

		
		public void Update(GameTime gameTime)
		{
			// A manual start may happen while waves are still running, which adds the next wave on
			// top of them.
			if (MainGame.inputManager.KeyWasReleased(Microsoft.Xna.Framework.Input.Keys.N) || next)
			{
				next = false;
				wavePathManager.ShowPath(CurrentWave);
				StartNextWave(gameTime);
			}
			if (waves.Count == 0 && !IsWavesFinish)
			{
				// Once the area is empty, a longer pause is cut to 3000 ms, so 10000 drops to
				// 3000.
				if (unitsOnArea == 0 && wavePause > 3000)
					wavePause = 3000;
				wavePathManager.ShowPath(CurrentWave);
				// The start check runs before the decrement, so after an automatic start the reset
				// 10000 is already lowered by this frame's time.
				if (wavePause <= 0)
				{
					wavePause = wavePauseConst;
					StartNextWave(gameTime);
				}
				
				// Time is scaled by game speed: a 16.7 ms frame at speed 2 takes off 33.4 ms.
				wavePause -= gameTime.ElapsedGameTime.TotalMilliseconds * GameScreen.gameSpeed;
			}

			// Waves are walked backwards so RemoveAt(i) does not skip the next wave.
			for (int i = waves.Count - 1; i >= 0; i--)
			{
				// At the unit limit the whole item loop is skipped, so start delays and spawn
				// timers stop counting until units drop below it.
				if (waves[i].WaveItems.Length > 0 && unitsOnArea < limitOnArea)
				for (int j = waves[i].WaveItems.Length-1; j >= 0; j--)
				{
					// An exhausted item is dropped by rebuilding the array; walking j backwards
					// keeps the remaining lower indices valid.
					if (waves[i].WaveItems[j].Count <= 0)
					{
						List<WaveItem> waveItems = new List<WaveItem>(waves[i].WaveItems);
						waveItems.Remove(waves[i].WaveItems[j]);
						waves[i].WaveItems = waveItems.ToArray();
					}
					else 
					{
						// StartSleep delays the first spawn. After that, lastUnitStamp counts down
						// between spawns and is reset to CurrentSleep on each spawn, so a
						// CurrentSleep of 500 at speed 1 spawns about every 500 ms.
						if (waves[i].WaveItems[j].StartSleep <= 0)
						{
							
							if (waves[i].WaveItems[j].lastUnitStamp <= 0)
							{
								GoUnit(waves[i].WaveItems[j].UnitType, waves[i].point);
								unitsOnArea++;
								waves[i].WaveItems[j].Count--;
								waves[i].WaveItems[j].lastUnitStamp = waves[i].WaveItems[j].CurrentSleep;
							}
							else
								waves[i].WaveItems[j].lastUnitStamp -= gameTime.ElapsedGameTime.TotalMilliseconds * GameScreen.gameSpeed;
						}
						else
							waves[i].WaveItems[j].StartSleep -= (int)gameTime.ElapsedGameTime.TotalMilliseconds * GameScreen.gameSpeed;
					}
				}
				// An item is removed on the frame after its count reaches zero, so the wave leaves
				// the list one frame after its last spawn.
				if (waves[i].WaveItems.Length == 0)
				{
					waves.RemoveAt(i);
				}
			}
			wavePathManager.Update(gameTime);
		}

		public void Draw(GameTime gameTime)
		{
			wavePathManager.Draw(gameTime);
		}

		/// <summary>
		/// Maps each enemy type to a new unit built with the content manager; any value not listed
		/// gets a SmallDaemon.
		/// </summary>
		public static EnemyUnit GetUnit(ContentManager content, EnemyUnitTypes unitType)
		{
			EnemyUnit result = null;
			switch (unitType)
			{
				case EnemyUnitTypes.SmallSkeleton:
					result = new SmallSkeleton(content);
					break;
				case EnemyUnitTypes.SmallDaemon:
					result = new SmallDaemon(content);
					break;
				case EnemyUnitTypes.SmallSlide:
					result = new SmallSlide(content);
					break;
				case EnemyUnitTypes.SmallSlideHelmet:
					result = new SmallSlideHelmet(content);
					break;
				case EnemyUnitTypes.SmallRat:
					result = new SmallRat(content);
					break;
				case EnemyUnitTypes.SmallRatWarrior:
					result = new SmallRatWarrior(content);
					break;
				case EnemyUnitTypes.SmallRatTNT:
					result = new SmallRatTNT(content);
					break;
				case EnemyUnitTypes.SmallFilin:
					result = new SmallFilin(content);
					break;
				case EnemyUnitTypes.SmallLittleDaemon:
					result = new SmallLittleDaemon(content);
					break;
				case EnemyUnitTypes.SmallSavage:
					result = new SmallSavage(content);
					break;
				case EnemyUnitTypes.SmallSnorra:
					result = new SmallSnorra(content);
					break;




				case EnemyUnitTypes.FlyGhost:
					result = new FlyGhost(content);
					break;
				case EnemyUnitTypes.FlyFireSkull:
					result = new FlyFireSkull(content);
					break;
				case EnemyUnitTypes.FlyCrown:
					result = new FlyCrown(content);
					break;
				case EnemyUnitTypes.FlyMidge:
					result = new FlyMidge(content);
					break;
				case EnemyUnitTypes.FlyMidge2:
					result = new FlyMidge2(content);
					break;
				case EnemyUnitTypes.FlyVoron:
					result = new FlyVoron(content);
					break;

				case EnemyUnitTypes.MediumSkeleton:
					result = new MediumSkeleton(content);
					break;
				case EnemyUnitTypes.MediumDaemon:
					result = new MediumDaemon(content);
					break;
				case EnemyUnitTypes.MediumSlide:
					result = new MediumSlide(content);
					break;
				case EnemyUnitTypes.MediumRat:
					result = new MediumRat(content);
					break;
				case EnemyUnitTypes.MediumFire:
					result = new MediumFire(content);
					break;
				case EnemyUnitTypes.MediumFilin:
					result = new MediumFilin(content);
					break;
				case EnemyUnitTypes.MediumSavage:
					result = new MediumSavage(content);
					break;
				case EnemyUnitTypes.MediumSnorra:
					result = new MediumSnorra(content);
					break;
				case EnemyUnitTypes.MediumIcedaemon:
					result = new MediumIcedaemon(content);
					break;

				case EnemyUnitTypes.BigSkeleton:
					result = new BigSkeleton(content);
					break;
				case EnemyUnitTypes.BigDaemon:
					result = new BigDaemon(content);
					break;
				case EnemyUnitTypes.BigDaemonWizard:
					result = new BigDaemonWizard(content);
					break;
				case EnemyUnitTypes.BigSlide:
					result = new BigSlide(content);
					break;
				case EnemyUnitTypes.BigRat:
					result = new BigRat(content);
					break;
				case EnemyUnitTypes.BigSavage:
					result = new BigSavage(content);
					break;
				case EnemyUnitTypes.BigIceDaemon:
					result = new BigIceDaemon(content);
					break;

				case EnemyUnitTypes.BossSkeleton:
					result = new BossSkeleton(content);
					break;
				case EnemyUnitTypes.BossKong:
					result = new BossKong(content);
					break;
				case EnemyUnitTypes.BossDaemon:
					result = new BossDaemon(content);
					break;
				case EnemyUnitTypes.BossSnowman:
					result = new BossSnowman(content);
					break;
				default:
					result = new SmallDaemon(content);
					break;
			}
			return result;
		}
		public void GoUnit(EnemyUnitTypes unitType, PathPoint point)
		{
			EnemyUnit unit = GetUnit(MainGame.world.content, unitType);

			if (GameScreen.gameDifficulty == GameDifficulty.Survival)
			{
				// Integer division runs before the float multiply. At wave 5, (5-1)/2 is 2, giving
				// a coefficient of 0.2, so lives are multiplied by 1.2.
				float addingcoeff = (this.CurrentWave - 1) / 2 * 0.1f;
				unit.Lives += unit.Lives * addingcoeff;
			}
			else
			{
				// Lives rise only every ten waves: waves 1 to 10 give 0, wave 11 gives 0.2 (×1.2)
				// and wave 21 gives 0.4.
				float addingcoeff = (this.CurrentWave-1) / 10 * 0.2f;
				unit.Lives += unit.Lives * addingcoeff;
			}

			unit.Position = point.Position;
			// Random.Next excludes the upper bound, so each axis offset falls in -20 to 19.
			unit.PositionOffset = new Microsoft.Xna.Framework.Vector2(MainGame.rnd.Next(-20, 20), MainGame.rnd.Next(-20, 20));
			// The coefficient acts as a percentage of lives: 120 lives with a coefficient of 150
			// become 180. A difficulty outside these four cases leaves lives as they are.
			switch (GameScreen.gameDifficulty)
			{
				case GameDifficulty.Survival:
					unit.Lives = unit.Lives / 100f * level.DifficultyCoefficientSurvival;
					break;
				case GameDifficulty.Easy:
					unit.Lives = unit.Lives / 100f * level.DifficultyCoefficientEasy;
					break;
				case GameDifficulty.Hard:
					unit.Lives = unit.Lives / 100f * level.DifficultyCoefficientHard;
					break;
				case GameDifficulty.Normal:
					unit.Lives = unit.Lives / 100f * level.DifficultyCoefficientNormal;
					break;
			}
			unit.Go(point.ID, 0);
		}


	}
}
