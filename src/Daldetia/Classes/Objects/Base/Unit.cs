/*
 * Shape that carries a settable damage amount and a damage type, which defaults to
 * DamageTypes.All.
 */
using Daldetia.Enums;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Daldetia.Classes.Objects.Base
{
	public class Unit : Classes.Physics.Shape
	{
		public DamageTypes damageType = DamageTypes.All;
		#region Properties
		public float Damage { get; set; }
		#endregion
	}
}
