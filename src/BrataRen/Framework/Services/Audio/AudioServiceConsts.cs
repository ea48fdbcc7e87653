/*
 * Audio service constants: the SDK version, internal persistence keys for the music and effects
 * mute flags, and the context name and keys for audio data, groups and delay offsets.
 */
using BrataRen.Framework.Context;

namespace BrataRen.Framework.Services.Audio
{
	public static class AudioServiceConsts
	{
		public const string SDK_VERSION = "0.0.1";

		internal const string PERSISTENCY__MUSIC_MUTED = "music_muted";
		internal const string PERSISTENCY__EFFECTS_MUTED = "effects_muted";
		
		public static class Context
		{
			// NOTE: Context Name
			public const string NAME = "AudioService";

			// NOTE: Context Keys
			public const string KEY__AUDIO_DATA_LIST = "audio_data_list";
			public const string KEY__AUDIO_GROUP_LIST = "audio_group_list";
			public const string KEY__AUDIO_DELAY_OFFSETS = "audio_delay_offset_dictionary";
		}
	}
}
