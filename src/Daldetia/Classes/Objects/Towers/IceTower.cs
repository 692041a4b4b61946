using System;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Bullets;
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Screens;
using Daldetia.Enums;
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Objects.Towers
{
    /// <summary>
    /// Башня - ледянная
    /// </summary>
    public class IceTower : Tower
    {
        #region Конструктор

        public IceTower(Vector2 position)
            : base(position, MainGame.world.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Towers\towerIce"))
        {
            unitType = typeof(Archer);
            AtackRadius = ATACK_RADIUS;
            Price = PRICE;
            AttackSleep = ATACK_SLEEP;
            Damage = DAMAGE;
            MaxLevel = AvailableLevel;
            RandomAtack = true;
            Name = "Ice Tower";
            priceStep = 2;

            damageType = DamageTypes.Ice;

            // Задание положения для спрайта
            frameSize = new Vector2(198, 234);
            frameOrigin = frameSize / 2 + new Vector2(0, 46);
        }

        #endregion
        #region Свойства и поля

        /// <summary>
        /// Цена создания башни
        /// </summary>
        public const int PRICE = 2 * 60;

        /// <summary>
        /// Радиус атаки
        /// </summary>
        public const int ATACK_RADIUS = 300;

        /// <summary>
        /// Время между атаками башни
        /// </summary>
        public const float ATACK_SLEEP = 1000;

        /// <summary>
        /// Основной урон на первом уровне.
        /// </summary>
        public const float DAMAGE = 0;

        /// <summary>
        /// Максимальный уровень для башни.
        /// </summary>
        public const int MAX_LEVEL = 2;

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
            if (currentsleep <= 0 && enemyUnit.atackPeriodTime <= 0d)
            {
                MainGame.world.bullets.Fire(
                    new Ice(Position - new Vector2(0, 130), enemyUnit) { damage = this.Damage, damageType = this.damageType });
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
            bool result = base.LevelUp();

            // Увеличение урона и скорости
            Damage = GetLevelUpDamage(Level);
            AttackSleep = GetLevelUpSpeed(Level);

            return result;
        }

        /// <summary>
        /// Построить башню
        /// </summary>
        public override void Build() { base.Build(); }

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
            return DAMAGE;
        }

        /// <summary>
        /// Получить скорость для уровня
        /// Формула может поменяться
        /// </summary>
        /// <param name="level">текущий уровень</param>
        public override float GetLevelUpSpeed(int level)
        {
            return ATACK_SLEEP / level;
        }

        /// <summary>
        /// Обновление башни и анимации
        /// </summary>
        /// <param name="gameTime">Интервал времени</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Отрисовка анимации
        /// </summary>
        /// <param name="gameTime">Интервал времени</param>
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }

        #endregion
    }
}
