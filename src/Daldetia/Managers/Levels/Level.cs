/*
 * Holds one level's definition as read through XmlSerializer: map and path data, per-tower
 * availability levels, weather, and per-unit-size wave settings, with their defaults kept in
 * backing fields. Star results for each difficulty are excluded from XML, and Stars combines them
 * into the best of easy, normal and hard. Status() turns those stars into Finished, Current or
 * Disabled. It also uses the stars of the levels listed in PreviousLevels, which it fetches from
 * MainGame.levelManager.
 */
using System;
using Microsoft.Xna.Framework;
using Daldetia.Classes.Enums;
using System.Xml.Serialization;

namespace Daldetia.Managers.Levels
{
	public class Level
	{
		/// <summary>
		/// These defaults stay in effect whenever the level data omits the matching element,
		/// because XmlSerializer constructs the object first and only overwrites the values that
		/// are present.
		/// </summary>
		private WeatherTypes weather = WeatherTypes.dust;
		private int totalWaves = 10;
		private int startSmallWave = 1;
		private int startMediumWave = 5;
		private int startBigWave = 10;
		private int startFlyWave = 7;
		private int maxsmallunits = 15;
		private int maxmediumunits = 7;
		private int maxbigunits = 4;
		private int maxflyunits = 7;
		private int parallelSmall = 5;
		private int parallelMedium = 5;
		private int parallelBig = 5;
		private int parallelFly = 5;
		private int parallelStartCountSmall = 1;
		private int parallelStartCountMedium = 1;
		private int parallelStartCountBig = 1;
		private int parallelStartCountFly = 1;

		/// <summary>
		/// The coefficients default to 70, 100, 110 and 70 for easy, normal, hard and survival;
		/// this class only stores them and never reads them itself.
		/// </summary>
		private int difficultyCoefficientEasy = 70;
		private int difficultyCoefficientNormal = 100;
		private int difficultyCoefficientHard = 110;
		private int difficultyCoefficientSurvival = 70;
		
		public int ID { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public Vector2 Position { get; set; }
		public int NextLevel { get; set; }
		/// <summary>
		/// Status() looks these IDs up through MainGame.levelManager, and the level becomes Current
		/// as soon as any one of them has stars.
		/// </summary>
		public int[] PreviousLevels { get; set; }
		public int DifficultyCoefficientEasy
		{
			get { return difficultyCoefficientEasy; }
			set	{ difficultyCoefficientEasy = value; }		
		}
		public int DifficultyCoefficientNormal
		{
			get { return difficultyCoefficientNormal; }
			set	{ difficultyCoefficientNormal = value; }		
		}
		public int DifficultyCoefficientHard
		{
			get { return difficultyCoefficientHard; }
			set	{ difficultyCoefficientHard = value; }		
		}
		public int DifficultyCoefficientSurvival
		{
			get { return difficultyCoefficientSurvival; }
			set	{ difficultyCoefficientSurvival = value; }		
		}
		public string Music { get; set; }
		public int Balance { get; set; }
		public PathPoint[] Path { get; set; }
		public int Available_WarriorTowerLevel { get; set; }
		public int Available_ArcherTowerLevel { get; set; }
		public int Available_BomberTowerLevel { get; set; }
		public int Available_WizardTowerLevel { get; set; }
		public int Available_IceTowerLevel { get; set; }
		public int Available_FireTowerLevel { get; set; }
		public GridCell[] Grid { get; set; }
		public string MapFile { get; set; }
		public WeatherTypes Weather
		{
			get { return weather; }
			set { weather = value; }
		}
		public Decoration[] Decorations { get; set; }
		public EnemyUnitTypes[] UnitTypes { get; set; }
		public int TotalWaves
		{
			get { return totalWaves; }
			set { totalWaves = value; }
		}
		public int StartSmallWave
		{
			get { return startSmallWave; }
			set { startSmallWave = value; }
		}
		public int StartMediumWave
		{
			get { return startMediumWave; }
			set { startMediumWave = value; }
		}
		public int StartBigWave
		{
			get { return startBigWave; }
			set { startBigWave = value; }
		}
		public int StartFlyWave
		{
			get { return startFlyWave; }
			set { startFlyWave = value; }
		}
		public int Maxsmallunits
		{
			get { return maxsmallunits; }
			set { maxsmallunits = value; }
		}
		public int Maxmediumunits
		{
			get { return maxmediumunits; }
			set { maxmediumunits = value; }
		}
		public int Maxbigunits
		{
			get { return maxbigunits; }
			set { maxbigunits = value; }
		}
		public int Maxflyunits
		{
			get { return maxflyunits; }
			set { maxflyunits = value; }
		}
		public int ParallelSmall
		{
			get { return parallelSmall; }
			set { parallelSmall = value; }
		}
		public int ParallelMedium
		{
			get { return parallelMedium; }
			set { parallelMedium = value; }
		}
		public int ParallelBig
		{
			get { return parallelBig; }
			set { parallelBig = value; }
		}
		public int ParallelFly
		{
			get { return parallelFly; }
			set { parallelFly = value; }
		}
		public int ParallelStartCountSmall
		{
			get { return parallelStartCountSmall; }
			set { parallelStartCountSmall = value; }
		}
		public int ParallelStartCountMedium
		{
			get { return parallelStartCountMedium; }
			set { parallelStartCountMedium = value; }
		}
		public int ParallelStartCountBig
		{
			get { return parallelStartCountBig; }
			set { parallelStartCountBig = value; }
		}
		public int ParallelStartCountFly
		{
			get { return parallelStartCountFly; }
			set { parallelStartCountFly = value; }
		}
		/// <summary>
		/// The star counts are marked XmlIgnore, so they are never read from or written to the
		/// level XML. Stars is the highest of hard, easy and normal, for example 3 when easy is 3,
		/// normal is 1 and hard is 0.
		/// </summary>
		[XmlIgnore]
		public int Stars { get { return Math.Max(HardStars, Math.Max(EasyStars, NormalStars)); } }
		[XmlIgnore]
		public int PreviousStars { get; set; }
		[XmlIgnore]
		public int EasyStars { get; set; }
		[XmlIgnore]
		public int NormalStars { get; set; }
		[XmlIgnore]
		public int HardStars { get; set; }
		/// <summary>
		/// SurvivalStars does not feed into Stars, so survival results alone never make this level
		/// Finished or unlock a level that lists it as previous.
		/// </summary>
		[XmlIgnore]
		public int SurvivalStars { get; set; }

		/// <summary>
		/// The checks run in priority order: any stars make the level Finished; otherwise level 1
		/// is Current; otherwise it is Current if at least one previous level has stars. It stays
		/// Disabled if none do or if PreviousLevels is null. Example: PreviousLevels {2, 3}, where
		/// only level 3 has 1 star, gives Current.
		/// </summary>
		public LevelStatus Status()
		{            
			LevelStatus status = LevelStatus.Disabled;
			if (Stars > 0)
			{
				status = LevelStatus.Finished;
			}
			else if (ID == 1)
			{
				status = LevelStatus.Current;
			}
			else if (PreviousLevels != null)
			{
				foreach (var previousLevelID in PreviousLevels)
				{
					// Each previous level is fetched from the shared level manager, and the loop
					// stops at the first one that has stars.
					var prevLevel = MainGame.levelManager.GetByID(previousLevelID);
					if (prevLevel.Stars > 0)
					{
						status = LevelStatus.Current;	
						break;
					}		
				}
			}
			return status;
		}
		public override string ToString()
		{
			return ID.ToString() + " - " + Name;
		}
		/// <summary>
		/// For ID 3, GetTitle gives "3. Name", while ToString gives "3 - Name".
		/// </summary>
		public string GetTitle()
		{
			return string.Format("{0}. {1}", ID, Name);
		}
	}
}
