/*
 * Saved progress for one level: its ID and a star count for each of the four difficulties. The
 * type is serializable, with public get/set properties. It shares its name with the LevelStatus
 * enum in Daldetia.Managers.Levels.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using Daldetia.Classes.Objects.Towers;
using Daldetia.Managers.Levels;

namespace Daldetia.Storage
{
    [Serializable]
    public class LevelStatus
    {
        public int ID { get; set; }
        public int EasyStars { get; set; }
        public int NormalStars { get; set; }
        public int HardStars { get; set; }
        public int SurvivalStars { get; set; }
    }
}
