/*
 * Bomber unit whose shot fires a Bomb from its position toward the targeted enemy and then defers
 * to MainUnit's shot handling.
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
    public class Bomber: MainUnit
    {
        public Bomber()
            : base(MainGame.world.content.Load<Texture2D>(@"Textures\Game\Units\bomber"))
        {
 
        }

        public override void Shot(EnemyUnit enemyUnit)
        {
            // Damage and damageType are read when the bomb is fired and set on the bomb before
            // base.Shot runs.
            MainGame.world.bullets.Fire(new Bomb(Position, enemyUnit) { damage = Damage, damageType = this.damageType });
            base.Shot(enemyUnit);
        }
    }
}
