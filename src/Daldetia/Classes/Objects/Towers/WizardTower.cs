using System;
using Daldetia.Classes.Objects.Base;
using Daldetia.Classes.Objects.Bullets;
using Daldetia.Classes.Objects.Units.Main;
using Daldetia.Enums;
using Microsoft.Xna.Framework;

namespace Daldetia.Classes.Objects.Towers
{
    /// <summary>
    /// Башня с волшебником
    /// </summary>
    public class WizardTower : Tower
    {
        #region Свойства и поля

        /// <summary>
        /// Цена создания башни
        /// </summary>
        public const int PRICE = 230;

        /// <summary>
        /// Радиус атаки
        /// </summary>
        public const int ATACK_RADIUS = 200;

        /// <summary>
        /// Время между атаками башни
        /// </summary>
        public const float ATACK_SLEEP = 450;

        /// <summary>
        /// Основной урон на первом уровне.
        /// </summary>
        public const float DAMAGE = 7.0f;

        /// <summary>
        /// Максимальный уровень для башни.
        /// </summary>
        public const int MAX_LEVEL = 3;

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

        #endregion
        #region Конструктор

        public WizardTower(Microsoft.Xna.Framework.Vector2 position) :
            base(position, MainGame.world.content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"Textures\Game\Towers\towerWizard"))
        {
            unitType = typeof(Wizard);
            AtackRadius = ATACK_RADIUS;
            Price = PRICE;
            AttackSleep = ATACK_SLEEP;
            Damage = DAMAGE;
            MaxLevel = AvailableLevel;
            Name = unitType.Name;

            damageType = DamageTypes.Magic;
        }

        #endregion
        #region Методы

        /// <summary>
        /// Апгрейд башни
        /// </summary>
        /// <returns>true если получилось провести апгрейд ; false если денег не хватает</returns>
        public override bool LevelUp()
        {
            bool result = false;
            if (result = (base.LevelUp() && Level >= 1))
            {
                Damage = GetLevelUpDamage(Level);
                AttackSleep = GetLevelUpSpeed(Level);
            }
            return result;
        }

        /// <summary>
        /// Построить башню
        /// </summary>
        public override void Build()
        {
            base.Build();
            AddUnit(4);
        }

        /// <summary>
        /// Добавляем нового юнита
        /// </summary>
        public override void Tick()
        {
            AddUnit(1);
        }

        /// <summary>
        /// Получить урон для уровня
        /// Формула может поменяться
        /// </summary>
        /// <param name="level">текущий уровень</param>
        public override float GetLevelUpDamage(int level)
        {
            float damage = DAMAGE * level;
            return damage + damage * MainGame.gameStatusStorage.gameStatus.DamagePercent_WizardTower / 100f;
        }

        /// <summary>
        /// Получить скорость для уровня
        /// Формула может поменяться
        /// </summary>
        /// <param name="level">текущий уровень</param>
        public override float GetLevelUpSpeed(int level)
        {
            return ATACK_SLEEP - ATACK_SLEEP * MainGame.gameStatusStorage.gameStatus.SpeedPercent_WizardTower / 100f;
        }

        #endregion
    }
}
