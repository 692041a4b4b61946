/*
 * Songs and sounds are kept in dictionaries keyed by name and played through MonoGame's
 * MediaPlayer and SoundEffect. A name must be added with AddMusic or AddSound before it is played,
 * otherwise the dictionary lookup throws KeyNotFoundException. The volume setters also write the
 * new value into MainGame.gameStatusStorage.gameStatus.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Daldetia.Managers.Audio
{
	/// <summary>
	/// Songs from Content\Music and sounds from Content\Sounds, by name.
	/// </summary>
	public class AudioManager
	{
		ContentManager content;
		Dictionary<string, Song> music = new Dictionary<string, Song>();
		Dictionary<string, SoundEffect> sounds = new Dictionary<string, SoundEffect>();

		public AudioManager(ContentManager content)
		{
			this.content = content;
		}

		public void AddMusic(string name)
		{
			// Adding the same name again reloads the song and overwrites its entry.
			music[name] = content.Load<Song>("Music\\" + name);
		}

		public void AddSound(string name)
		{
			sounds[name] = content.Load<SoundEffect>("Sounds\\" + name);
		}

		public void PlayMusic(string name, bool repeat = true)
		{
			// Asking for the song that is already playing returns early, so the song does not
			// restart from the beginning.
			if (MediaPlayer.State == MediaState.Playing && MediaPlayer.Queue.ActiveSong == music[name])
				return;

			MediaPlayer.IsRepeating = repeat;
			MediaPlayer.Play(music[name]);
		}

		public void StopMusic()
		{
			MediaPlayer.Stop();
		}

		public void PlaySound(string name)
		{
			sounds[name].Play();
		}

		public float GetMusicVolume()
		{
			return MediaPlayer.Volume;
		}

		public void SetMusicVolume(float volume)
		{
			MediaPlayer.Volume = volume;
			MainGame.gameStatusStorage.gameStatus.MusicVolume = volume;
		}

		public float GetSoundVolume()
		{
			return SoundEffect.MasterVolume;
		}

		public void SetSoundVolume(float volume)
		{
			SoundEffect.MasterVolume = volume;
			MainGame.gameStatusStorage.gameStatus.SoundVolume = volume;
		}
	}
}
