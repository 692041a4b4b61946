/*
 * One unit group within a wave: UnitType, Count and StartSleep come from XML, while CurrentSleep
 * (default 3000) and lastUnitStamp exist only at runtime. ToString gives text such as "UnitType x
 * 5".
 */
using Daldetia.Classes.Enums;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace Daldetia.Managers.Levels
{
	public class WaveItem
	{	
		int currentSleep = 3000;

		public EnemyUnitTypes UnitType { get; set; }
		public int Count { get; set; }
		public int StartSleep { get; set; }
		[XmlIgnore]
		public int CurrentSleep { get { return currentSleep;} set { currentSleep = value; } }
		[XmlIgnore]
		public double lastUnitStamp;

		public override string ToString()
		{			
			return UnitType.ToString() + " x " + Count;
		}
	}
}
