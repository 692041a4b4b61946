using System;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Bullets;
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Screens;
using Daldetia.Classes.Objects.Decorations;
using Daldetia.Enums;
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Objects.Towers
{
    /// <summary>
    /// Башня - огненая
    /// </summary>
    public class FireTower : Tower
    {
        #region Конструктор

        public FireTower(Vector2 position)
            : base(position, MainGame.world.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Towers\towerFire"))
        {
            unitType = typeof(Archer);
            AtackRadius = ATACK_RADIUS;
            Price = PRICE;
            AttackSleep = ATACK_SLEEP;
            Damage = DAMAGE;
            MaxLevel = AvailableLevel;
            RandomAtack = true;
            Name = "Fire Tower";

            // Задание положения для спрайта
            frameSize = new Vector2(198, 234);
            frameOrigin = frameSize / 2 + new Vector2(0, 46);

            damageType = DamageTypes.Fire;
        }

        #endregion
        #region Свойства и поля

        /// <summary>
        /// Цена создания башни
        /// </summary>
        public const int PRICE = 160;

        /// <summary>
        /// Радиус атаки
        /// </summary>
        public const int ATACK_RADIUS = 300;

        /// <summary>
        /// Время между атаками башни
        /// </summary>
        public const float ATACK_SLEEP = 500;

        /// <summary>
        /// Основной урон на первом уровне.
        /// </summary>
        public const float DAMAGE = 1.0f;

        /// <summary>
        /// Максимальный уровень для башни.
        /// </summary>
        public const int MAX_LEVEL = 1;

        /// <summary>
        /// Доступный уровень для башни
        /// </summary>
        static int availableLevel = 0;

        /// <summary>
        /// Доступный уровень для башни
        /// </summary>
        public static int AvailableLevel
        {
            get
            {
                return availableLevel;
            }
            set
            {
                availableLevel = Math.Max(0, Math.Min(MAX_LEVEL, Math.Max(value, availableLevel)));
            }
        }

        /// <summary>
        /// Дым для анимации
        /// </summary>
        Smoke smoke;

        /// <summary>
        /// Огонь для анимации
        /// </summary>
        Classes.VisualEffects.Fire fireEffect;

        /// <summary>
        /// Текущая задержка
        /// </summary>
        double currentsleep = 0.0;

        #endregion
        #region Методы

        /// <summary>
        /// Информация об атакуемом юните
        /// </summary>
        /// <param name="enemyUnit">Информация об атакуемом юните</param>
        /// <param name="gameTime">Интервал времени</param>
        public override void Attack(Classes.Objects.Base.EnemyUnit enemyUnit, GameTime gameTime)
        {
            if (currentsleep <= 0 && enemyUnit.atackPeriodTime <= 0)
            {
                MainGame.world.bullets.Fire(
                    new Fire(Position - new Vector2(0, 130), enemyUnit) { damage = this.Damage, damageType = this.damageType });
                currentsleep = AttackSleep;
            }
            else
            {
                currentsleep -= gameTime.ElapsedGameTime.TotalMilliseconds * GameScreen.gameSpeed;
            }
        }

        /// <summary>
        /// Апгрейд башни
        /// </summary>
        /// <returns>true если получилось провести апгрейд ; false если денег не хватает</returns>
        public override bool LevelUp()
        {
            return base.LevelUp();
        }

        /// <summary>
        /// Построить башню
        /// </summary>
        public override void Build()
        {
            // Построить башню
            base.Build();

            // Задание спрайтов для анимации
            fireEffect = new Classes.VisualEffects.Fire()
            {
                Color = Color.White * 0.7f,
            };

            smoke = new Smoke(Position - new Vector2(0, Sprite.Size.Y - 10 + 60));
        }

        /// <summary>
        /// Обновление основной анимации башни
        /// </summary>
        public override void Tick() { }

        /// <summary>
        /// Получить урон для уровня
        /// Формула может поменяться
        /// </summary>
        /// <param name="level">текущий уровень</param>
        public override float GetLevelUpDamage(int level)
        {
            return DAMAGE * level;
        }

        /// <summary>
        /// Получить скорость для уровня
        /// Формула может поменяться
        /// </summary>
        /// <param name="level">текущий уровень</param>
        public override float GetLevelUpSpeed(int level)
        {
            return ATACK_SLEEP;
        }

        /// <summary>
        /// Обновление башни и анимации
        /// </summary>
        /// <param name="gameTime">Интервал времени</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (fireEffect != null)
            {
                fireEffect.Rectangle = new Rectangle((int)(Position.X - 40), (int)(Position.Y - 130 - 80), 80, 110);
                fireEffect.Update(gameTime);
            }

            if (smoke != null)
            {
                smoke.Update(gameTime);
            }
        }

        /// <summary>
        /// Отрисовка анимации
        /// </summary>
        /// <param name="gameTime">Интервал времени</param>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            if (smoke != null)
            {
                smoke.Draw(gameTime);
            }

            if (fireEffect != null)
            {
                fireEffect.Draw(gameTime);
            }
        }

        #endregion
    }
}
