/*
 * Base object for game entities. It holds position, offset, speed, acceleration, a static flag, a
 * removal flag and an attack radius, with virtual Update and Draw hooks that do nothing here.
 * Position is kept in a field, but once a sprite is attached the getter reads the sprite's
 * position, so the sprite's position is the one in force.
 */
using System;

using Microsoft.Xna.Framework;
using Daldetia.Classes.Enums;
using Daldetia.Classes.Objects.Base;
using Microsoft.Xna.Framework.Input;
using Daldetia.Screens;
using System.Xml.Serialization;

namespace Daldetia.Classes.Physics
{
	/// <summary>
	/// Object with physics
	/// </summary>
	public class Shape
	{
		private Vector2 _position = Vector2.Zero;
        /// <summary>
        /// The sprite is left out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public Sprite Sprite { get; set; }
		
		public bool NeedRemove { get; set; }

		public Vector2 PositionOffset { get; set; }

		public bool isStatic = true;

        public virtual float AttackRadiusIncrement { get; private set; }
        internal float atackRadius;
        public float AtackRadius 
        { 
			get
			{
				// The getter adds the increment to the stored base, while the setter stores only
				// the base: set 100 with an increment of 20 and the getter returns 120.
				return atackRadius + AttackRadiusIncrement;
			}
			set
			{
				atackRadius = value;
			}
		}
		/// <summary>
		/// The speed at which the object is moving
		/// </summary>
		public Vector2 Speed { get; set; }
		
		/// <summary>
		/// Speed acceleration
		/// </summary>
		public float Acceleration { get; set; }

		public Vector2 Position
		{
			get
			{
				if (Sprite != null)
					return Sprite.Position;
				return _position;

			}
			set
			{
				// The field is written even when a sprite exists, so it still holds the last set
				// value if the sprite is later removed.
				_position = value;
				
				if (Sprite != null)
				{
					Sprite.Position = _position;
				}
			}
		}

		public virtual void Update(GameTime gameTime)
		{
		}
		public virtual void Draw(GameTime gameTime)
		{
		}
	}
}
