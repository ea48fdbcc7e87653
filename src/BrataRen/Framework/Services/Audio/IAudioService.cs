using UnityEngine;

namespace BrataRen.Framework.Services.Audio
{
	public interface IAudioService : IService
	{
		/// <summary>
		/// Plays the music with given parameters. 
		/// 
		/// Notes:
		/// 	Clip should be a part of looping music group and stored under Resources folder.
		/// </summary>
		/// <param name="i_clipKey">Clip key without group</param>
		/// <param name="i_volume">Volume 0.0 - 1.0</param>
		/// <param name="i_pitch">Pitch 0.0 - 3.0</param>
		bool PlayMusic(string i_clipKey, float i_volume = 1, float i_pitch = 1);

		/// <summary>
		/// Each control returns bool to report whether the call took effect.
		/// </summary>
		bool StopMusic();
		bool PauseMusic();
		bool UnPauseMusic();

		bool MuteMusic(bool i_isMuted);

		bool IsMusicMuted();
		bool IsMusicPlaying();

		bool PlayLoopingEffect(string i_clipKey, float i_volume = 1, float i_pitch = 1);
		/// <summary>
		/// Stops a looping effect by the same clip key that started it.
		/// </summary>
		bool StopLoopingEffect(string i_clipKey);

		bool PlayEffect(string i_clipKey, float i_volume = 1, float i_pitch = 1);
		bool PlayRandomEffectFromGroup(string i_groupKey, float i_volume = 1, float i_pitch = 1);
		/// <summary>
		/// i_clipIndex picks a clip inside the group, whereas PlayRandomEffectFromGroup picks one
		/// itself.
		/// </summary>
		bool PlayEffectFromGroup(string i_groupKey, int i_clipIndex, float i_volume = 1, float i_pitch = 1);

		bool MuteEffects(bool i_isMuted);
		bool IsEffectsMuted();
	}
}
