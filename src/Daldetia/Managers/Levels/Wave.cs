/*
 * Every member is XmlIgnore, so a wave carries only runtime state: its items, owning point and
 * timestamps.
 */
using System.Xml.Serialization;
using Daldetia.Classes.Enums;

namespace Daldetia.Managers.Levels
{
	public class Wave
	{		
		[XmlIgnore]
		public WaveItem[] WaveItems { get; set; }
		[XmlIgnore]
		public double lastUnitStamp;
		[XmlIgnore]
		public PathPoint point;
		[XmlIgnore]
		public double waveStartStamp;
	}
}
