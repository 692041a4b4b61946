/*
 * Loads the level map from an XML file into levels and answers questions about it: lookup by ID,
 * the next and previous level in the chain, whether a level is playable, and star totals. GetNext
 * and GetPrevious return the level passed in when no usable neighbour exists, and GetStatus relies
 * on that to stop its recursion.
 */
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Xna = Microsoft.Xna.Framework;
using Daldetia.Classes.Effects;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Managers.Levels
{
	public class LevelsManager
	{
		public MapLevels levels { get; set; }

		public enum Status {
			Current, Finished_1, Finished_2, Finished_3, Disabled
		}

		JumpScaleEffect markerEffect;

		/// <summary>
		/// Returns Disabled only when a previous level exists and its own status, found
		/// recursively, is Current; otherwise returns Current. The ID check ends the recursion,
		/// because GetPrevious hands back the same level when there is none.
		/// </summary>
		public Status GetStatus(Level level)
		{
			Status status = Status.Current;

			var prevLevel = GetPrevious(level);
			if (prevLevel != null && level.ID > prevLevel.ID)
			{				
				var prevStatus = GetStatus(prevLevel);
				if (prevStatus == Status.Current)
				{
					status = Status.Disabled;
				}
			}
			return status;
		}

		public LevelsManager(ContentManager content, Sprite _parent = null)
        {
			LoadLevels();
			
			markerEffect = new JumpScaleEffect(new Vector2(-5), new Vector2(5));
        }

		public MapLevels GetAllLevels()
		{
			return levels;
		}

		public Level GetByID(int id)
		{
			return levels.Levels.Where(x=>x.ID == id).FirstOrDefault();
		}

		public Level GetNext(Level level)
		{
			var lvl = levels.Levels.Where(x => x.ID == level.NextLevel).FirstOrDefault();

			if (lvl == null || lvl.Status() == LevelStatus.Disabled)
			{
				lvl = level;
			}
			return lvl;
		}

		public Level GetPrevious(Level level)
		{
			var lvl = level;
			if (level.PreviousLevels != null && level.PreviousLevels.Length > 0)
			{
				// Only the first entry of PreviousLevels is consulted.
				lvl = levels.Levels.Where(x => x.ID == level.PreviousLevels[0]).FirstOrDefault();

				if (lvl == null || lvl.Status() == LevelStatus.Disabled)
				{
					lvl = level;
				}
			}
			return lvl;
		}


		/// <summary>
		/// Reads the shared MainGame.levelManager rather than this instance; each level adds its
		/// three star counts to the earned total and a fixed 9 to the total, so two levels give a
		/// total of 18.
		/// </summary>
		public void GetTotalStars(out int _earnedStars, out int _totalStars)
		{
			_earnedStars = 0;
			_totalStars = 0;
			
			foreach (var lvl in MainGame.levelManager.levels.Levels)
			{
				_earnedStars += lvl.EasyStars + lvl.NormalStars + lvl.HardStars;
				_totalStars += 9;
			}			
		}


		private void LoadLevels()
		{
			if (levels == null)
			{
				try
				{
					var path = Path.Combine(MainGame.content.RootDirectory, "Other/Levels.xml");
					using (Stream readStream = TitleContainer.OpenStream(path))
					{
						XmlSerializer ser = new XmlSerializer(typeof(MapLevels));
						// A missing file or malformed XML is swallowed by the catch below and
						// leaves levels null, which every lookup here dereferences.
						levels = (ser.Deserialize(readStream)) as MapLevels;
					}
				}
				catch { 
				}
			}
		}
	}
}
