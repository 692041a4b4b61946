/*
 * Saves player progress and settings as XML through the XNA storage API. GameStatus is the
 * serialized record. Load and Save on GameStatusStorage only open the device selector, and their
 * callbacks do the work. LoadFromDevice reads the file into gameStatus and pushes tower levels
 * into the tower classes' static AvailableLevel fields. SaveToDevice copies those fields and the
 * starred levels back into the record and rewrites the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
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
    public class GameStatus
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor and runs it before applying
        /// stored values, so a save without the volume elements loads with both volumes at 1.
        /// </summary>
        public GameStatus()
        {
            this.SoundVolume = 1f;
            this.MusicVolume = 1f;
        }

        public float SoundVolume { get; set; }
        public float MusicVolume { get; set; }
        /// <summary>
        /// Null until Save fills it; only levels with Stars above 0 are stored.
        /// </summary>
        public List<LevelStatus> LevelStatuses { get; set; }

        /// <summary>
        /// Each Available_ value mirrors the static AvailableLevel of the matching tower class;
        /// Save copies it out and LoadFromDevice applies it back.
        /// </summary>
        public int Available_WarriorTowerLevel { get; set; }
        public int Available_ArcherTowerLevel { get; set; }
        public int Available_BomberTowerLevel { get; set; }
        public int Available_WizardTowerLevel { get; set; }
        public int Available_IceTowerLevel { get; set; }
        public int Available_FireTowerLevel { get; set; }
        public int DamagePercent_WarriorTower { get; set; }
        public int SpeedPercent_WarriorTower { get; set; }
        public int DamagePercent_ArcherTower { get; set; }
        public int SpeedPercent_ArcherTower { get; set; }
        public int DamagePercent_BomberTower { get; set; }
        public int SpeedPercent_BomberTower { get; set; }
        public int DamagePercent_WizardTower { get; set; }
        public int SpeedPercent_WizardTower { get; set; }
    }

    public class GameStatusStorage
    {
        /// <summary>
        /// A successful load replaces this object with a new one, so a reference to the old object
        /// does not see the loaded data.
        /// </summary>
        public GameStatus gameStatus;

        private StorageDevice device;
        /// <summary>
        /// Load and Save use the same container and file names, so a saved file is found again only
        /// while these stay unchanged.
        /// </summary>
        private string containerName = "daldetia";
        private string filename = "daldetia.sav";

        public GameStatusStorage()
        {
            gameStatus = new GameStatus();
        }

        /// <summary>
        /// Returns at once; the read happens in LoadFromDevice when the selector completes.
        /// </summary>
        public void Load()
        {
            device = null;
            StorageDevice.BeginShowSelector(new AsyncCallback(LoadFromDevice), null);
        }

        void LoadFromDevice(IAsyncResult result)
        {
            // A null device, as when the selector is dismissed, ends the load and leaves
            // gameStatus as it was.
            device = StorageDevice.EndShowSelector(result);
            if (device == null)
            {
                return;
            }
            IAsyncResult aSyncResult = device.BeginOpenContainer(containerName, null, null);

            result.AsyncWaitHandle.WaitOne();

            StorageContainer container = device.EndOpenContainer(aSyncResult);
            result.AsyncWaitHandle.Close();

            // With no save file, nothing changes and gameStatus keeps its current values.
            if (container.FileExists(filename))
            {
                Stream stream = container.OpenFile(filename, FileMode.Open);

                XmlSerializer serializer = new XmlSerializer(typeof(GameStatus));
                gameStatus = (GameStatus)serializer.Deserialize(stream);

                // Only tower levels are pushed out here; volumes and LevelStatuses stay on
                // gameStatus.
                if (gameStatus != null)
                {
                    ArcherTower.AvailableLevel = gameStatus.Available_ArcherTowerLevel;
                    BomberTower.AvailableLevel = gameStatus.Available_BomberTowerLevel;
                    WarriorTower.AvailableLevel = gameStatus.Available_WarriorTowerLevel;
                    WizardTower.AvailableLevel = gameStatus.Available_WizardTowerLevel;
                    IceTower.AvailableLevel = gameStatus.Available_IceTowerLevel;
                    FireTower.AvailableLevel = gameStatus.Available_FireTowerLevel;
                }

                stream.Close();
                container.Dispose();
            }
        }

        public void Save()
        {
            device = null;
            StorageDevice.BeginShowSelector(new AsyncCallback(SaveToDevice), null);
        }
        void SaveToDevice(IAsyncResult result)
        {
            // Any exception inside this callback is swallowed, so a failed save gives the caller
            // no signal.
            try
            {
                device = StorageDevice.EndShowSelector(result);
                if (device != null && device.IsConnected)
                {
                    // LevelStatuses is rebuilt from the live level list on each save; levels with
                    // zero Stars are left out.
                    gameStatus.LevelStatuses = new List<LevelStatus>();
                    if (MainGame.levelManager != null)
                    {
                        foreach (Level level in MainGame.levelManager.levels.Levels)
                        {
                            if (level.Stars > 0)
                            {
                                gameStatus.LevelStatuses.Add(new LevelStatus()
                                {
                                    ID = level.ID,
                                    EasyStars = level.EasyStars,
                                    NormalStars = level.NormalStars,
                                    HardStars = level.HardStars,
                                    SurvivalStars = level.SurvivalStars
                                });
                            }
                        }
                    }

                    gameStatus.Available_ArcherTowerLevel = ArcherTower.AvailableLevel;
                    gameStatus.Available_BomberTowerLevel = BomberTower.AvailableLevel;
                    gameStatus.Available_WarriorTowerLevel = WarriorTower.AvailableLevel;
                    gameStatus.Available_WizardTowerLevel = WizardTower.AvailableLevel;
                    gameStatus.Available_IceTowerLevel = IceTower.AvailableLevel;
                    gameStatus.Available_FireTowerLevel = FireTower.AvailableLevel;

                    IAsyncResult aSyncResult = device.BeginOpenContainer(containerName, null, null);
                    result.AsyncWaitHandle.WaitOne();

                    using (StorageContainer container = device.EndOpenContainer(aSyncResult))
                    {
                        // Any old file is deleted first, so the XML goes into a newly created
                        // file.
                        if (container.FileExists(filename))
                            container.DeleteFile(filename);

                        using (Stream stream = container.CreateFile(filename))
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(GameStatus));
                            serializer.Serialize(stream, gameStatus);

                            stream.Close();
                            container.Dispose();
                            result.AsyncWaitHandle.Close();
                        }
                    }
                }
            }
            catch { }

        }
    }
}
