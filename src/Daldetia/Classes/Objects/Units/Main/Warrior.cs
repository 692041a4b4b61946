/*
 * Warrior unit whose projectile depends on its Level: a Stick at level 1, an Axe at 2 and a
 * DoubleAxe at 3. Each is fired from the unit's position at the target, with the unit's damage and
 * damage type.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Bullets;

namespace Daldetia.Classes.Objects.Units.Main
{
    public class Warrior: MainUnit
    {
        public Warrior()
            : base(MainGame.world.content.Load<Texture2D>(@"Textures\Game\Units\warrior"))
        {
 
        }

        public override void Shot(EnemyUnit enemyUnit)
        {
            // Levels other than 1, 2 or 3 fall through without firing anything, yet base.Shot
            // below still runs.
            switch (Level)
            {
                case 1:
                    MainGame.world.bullets.Fire(new Stick(Position, enemyUnit) { damage = Damage, damageType = this.damageType });
                    break;
                case 2:
                    MainGame.world.bullets.Fire(new Axe(Position, enemyUnit) { damage = Damage, damageType = this.damageType });
                    break;
                case 3:
                    MainGame.world.bullets.Fire(new DoubleAxe(Position, enemyUnit) { damage = Damage, damageType = this.damageType });
                    break;
            }

            base.Shot(enemyUnit);
        }
    }
}
