using Core;

namespace App.Screens2
{
	/// <summary>
	/// A Master controller to control the sound that is playing at any one time
	/// </summary>
	public class SoundManager
	{
		/// <summary>
		/// Holds one sound bank id per slot; -1 marks a slot that is empty or failed to load. The
		/// slot layout is given by the constants at the end of the class.
		/// </summary>
		int[] soundIds = new int[SoundSlotCount];

		/// <summary>
		/// Static, so every SoundManager shares the one music player. PlaySounds needs it to be set
		/// first.
		/// </summary>
		private static MusicPlayer music = null; // Main menu music, opened when needed
		private GameController controller;

		private SoundBank soundBank;
		private bool soundsLoaded;
		private bool musicPlaying;
		private int lastRankSound = -1; // Last value used for a random card sound

		/// <summary>
		/// Calling this again does not replace a player that already exists; it always returns
		/// true.
		/// </summary>
		public static bool StartMusic( App.Screens.GameScreen e )
		{
			// open and add
			if( music != null )
			{
				// already set, exit
				Log.Trace( null );
				return true;
			}
			music = new MusicPlayer( e, MusicPlayer.PlaybackState.Playing, false, false, false, null );
			return true;
		}

		public static MusicPlayer GetMusicTrack() { return music; }

		/// <summary>
		/// Only drops the reference; nothing is unloaded here.
		/// </summary>
		public static void StopMusic() // dispose sounds
		{
			if( music == null )
				return;
			music = null;
		}

		public SoundManager( GameController e )
		{
			controller = e;
			Log.Assert( controller != null, "setting master jukebox, but menu is null" );
			soundsLoaded = false;
			musicPlaying = false;
			for( int i = 0; i < SoundSlotCount; i++ )
				soundIds[i] = -1;
		}

		/// <summary>
		/// Loads every card sound once. Returns false only when the music player is missing.
		/// Loading with sound turned off returns true but leaves the slots empty, so a later call
		/// can still load them.
		/// </summary>
		public bool PlaySounds()
		{
			// note: this function is for constant sounds, do not call it repeatedly.
			if( soundsLoaded )
			{
				Log.Error( "card sounds are already initliaized and cannot be initialized twice" );
				return true;
			}

			// check to make sure sounds are requested.
			if( !controller.GetOptions().Stage.Settings.SoundOn )
				return true;

			if( music == null )
			{
				Log.Error( "Error, initializing card sounds, main music is null" );
				return false;
			}

			soundBank = new SoundBank( controller.GetHost(), music );
			// The slots are cleared and the bank emptied first, so a slot whose file fails to load
			// stays at -1 instead of keeping an old id.
			for( int i = 0; i < SoundSlotCount; i++ )
				soundIds[i] = -1;
			soundBank.ReleaseAll();

			// card add sounds
			soundIds[BetSoundBase] = soundBank.Load( "1:FetchPivot.AddCard0.ogg", 1 );
			soundIds[BetSoundBase + 1] = soundBank.Load( "1:FetchPivot.AddCard1.ogg", 1 );
			soundIds[BetSoundBase + 2] = soundBank.Load( "1:FetchPivot.AddCard2.ogg", 1 );
			soundIds[BetSoundBase + 3] = soundBank.Load( "1:FetchPivot.AddCard3.ogg", 1 );
			soundIds[BetSoundBase + 4] = soundBank.Load( "1:FetchPivot.AddCard4.ogg", 1 );

			// card remove from deck sounds
			soundIds[ChipSoundBase] = soundBank.Load( "1:FetchPivot.RemoveCard0.ogg", 1 );
			soundIds[ChipSoundBase + 1] = soundBank.Load( "1:FetchPivot.RemoveCard1.ogg", 1 );
			soundIds[ChipSoundBase + 2] = soundBank.Load( "1:FetchPivot.RemoveCard2.ogg", 1 );
			soundIds[ChipSoundBase + 3] = soundBank.Load( "1:FetchPivot.RemoveCard3.ogg", 1 );
			soundIds[ChipSoundBase + 4] = soundBank.Load( "1:FetchPivot.RemoveCard4.ogg", 1 );

			// destack sounds
			soundIds[DealSoundBase] = soundBank.Load( "1:FetchPivot.Destack0.ogg", 1 );
			soundIds[DealSoundBase + 1] = soundBank.Load( "1:FetchPivot.Destack1.ogg", 1 );
			soundIds[DealSoundBase + 2] = soundBank.Load( "1:FetchPivot.Destack2.ogg", 1 );
			soundIds[DealSoundBase + 3] = soundBank.Load( "1:FetchPivot.Destack3.ogg", 1 );
			soundIds[DealSoundBase + 4] = soundBank.Load( "1:FetchPivot.Destack4.ogg", 1 );

			// restack sounds
			soundIds[WinSoundBase] = soundBank.Load( "1:FetchPivot.Restack0.ogg", 1 );
			soundIds[WinSoundBase + 1] = soundBank.Load( "1:FetchPivot.Restack1.ogg", 1 );
			soundIds[WinSoundBase + 2] = soundBank.Load( "1:FetchPivot.Restack2.ogg", 1 );
			soundIds[WinSoundBase + 3] = soundBank.Load( "1:FetchPivot.Restack3.ogg", 1 );
			soundIds[WinSoundBase + 4] = soundBank.Load( "1:FetchPivot.Restack4.ogg", 1 );

			// placing cards on racks and resting. Also used for general card shuffle sounds
			for( int i = 0; i < RankSoundCount; i++ )
			{
				// All 13 rank slots load the same file; only the pitch changes between them.
				soundIds[RankSoundBase + i] = soundBank.Load( "1:FetchPivot.SandCard.ogg", 1 );
				if( soundIds[RankSoundBase + i] >= 0 )
				{
					// Each slot gets its own pitch shift: slot 0 is the base minus 0.01, and slot
					// 12 is the base plus 0.182, in steps of 0.016.
					float vol = soundBank.GetPitch( soundIds[RankSoundBase + i] ) - 0.01f + i * 0.016f;
					soundBank.SetPitch( soundIds[RankSoundBase + i], vol ); // gives different waves, so they don't rub sound
				}
				else
					Log.Error( "Setting SandCard sound" );
			}
			// applies to fire work sounds and other sounds non render time senstitive
			soundIds[ControllerSoundIndex] = soundBank.Load( "2:FireworkEnd.mp3", 5 );

			// Marks sounds as loaded as soon as any slot holds a valid id, and stops the loop at
			// that slot.
			soundsLoaded = false;
			for( int i = 0; i < SoundSlotCount; i++ )
			{
				if( soundIds[i] > 0 )
				{
					soundsLoaded = true;
					i = SoundSlotCount; // exit loop
				}
			}
			if( !soundsLoaded )
				Log.Warning( "Could not find any valid card sound files" );

			// The volumes are applied after loading, because UpdateVolumes does nothing until
			// soundsLoaded is true.
			this.UpdateVolumes(); // apply volumes
			return true;
		}

		/// <summary>
		/// Takes the menu sound settings from the user options when they exist, and otherwise from
		/// the resolution settings.
		/// </summary>
		public void PlayMenuSound()
		{
			if( controller.GetUserOptions( true ) != null )
			{
				if( controller.GetUserOptions( false ).Sounds.MenuSoundsOn )
				{
					controller.GetTable( false ).PlaySound( music, controller.GetUserOptions( false ).Sounds.MenuSoundsVol, true );
				}
				else if( controller.GetTable( false ).IsPlaying() )
					controller.GetTable( false ).Stop();
			}
			else if( controller.GetSettings( true ) != null )
			{
				// When no menu volume has been saved yet, menu sounds are switched on at a volume
				// of 0.1, and that value is written back to the settings.
				if( !controller.GetResolutionSettings().MenuSoundsVolume.HasValue )
				{
					controller.GetResolutionSettings().MenuSoundsOn = true;
					controller.GetResolutionSettings().MenuSoundsVolume = 0.100f;
				}
				if( controller.GetResolutionSettings().MenuSoundsOn )
				{
					controller.GetTable( false ).PlaySound( music, controller.GetResolutionSettings().MenuSoundsVolume.Value, true );
				}
				else if( controller.GetTable( false ).IsPlaying() )
					controller.GetTable( false ).Stop();
			}
			else
			{
				Log.Report( (Log.LogEntry)null );
			}
		}

		public bool HasSoundSlots()
		{
			return soundsLoaded;
		}

		/// <summary>
		/// Does nothing unless a game is running, sound is on and the bank is loaded. Call it again
		/// after the player changes a volume.
		/// </summary>
		public void UpdateVolumes()
		{
			if( controller.GetCurrentGame( true ) == null ||
				   !controller.GetCurrentGame( false ).IsInitialized )
				return;

			if( !controller.GetOptions().Stage.Settings.SoundOn )
				return;

			if( !soundsLoaded ) // card sounds initialized?
				return;

			if( soundBank == null )
				return;

			// Each group plays at the card volume scaled by its own factor. For example, a card
			// volume of 0.8 gives add sounds 0.4 and rank sounds 0.24.
			float volDist = 1f;
			// card remove from deck sounds
			for( int i = 0; i < ChipSoundCount; i++ )
				soundBank.SetVolume(
							soundIds[ChipSoundBase + i],
							controller.GetUserOptions( false ).Sounds.CardSoundsVol * 0.9f *
							    volDist );
			// card add sounds
			for( int i = 0; i < BetSoundCount; i++ )
				soundBank.SetVolume(
							soundIds[BetSoundBase + i],
							controller.GetUserOptions( false ).Sounds.CardSoundsVol * 0.5f *
							    volDist );

			// destack sounds
			for( int i = 0; i < DealSoundCount; i++ )
				soundBank.SetVolume(
							soundIds[DealSoundBase + i],
							controller.GetUserOptions( false ).Sounds.CardSoundsVol * 0.8f *
							    volDist );

			// restack sounds
			for( int i = 0; i < WinSoundCount; i++ )
				soundBank.SetVolume(
							soundIds[WinSoundBase + i],
							controller.GetUserOptions( false ).Sounds.CardSoundsVol * 0.9f *
							    volDist );

			// placing cards on racks and resting
			for( int i = 0; i < RankSoundCount; i++ )
				soundBank.SetVolume(
							soundIds[RankSoundBase + i],
							controller.GetUserOptions( false ).Sounds.CardSoundsVol * 0.3f *
							    volDist );

			// applies to fire work sounds and other sounds non render time senstitive
			soundBank.SetVolume(
						soundIds[ControllerSoundIndex],
						controller.GetUserOptions( false ).Sounds.ControllerSoundsVol * 0.2f *
						    volDist );
		}

		/// <summary>
		/// Play a card sound once
		/// </summary>
		/// <param name="e"></param>
		public void PlaySoundSlot( int e )
		{
			// A value of RankSoundBase cycles through the 13 rank slots in turn; the first call
			// uses slot 20. Any other value indexes a slot directly.
			if( !soundsLoaded )
				return;

			if( !controller.GetOptions().Stage.Settings.SoundOn )
				return;

			if( soundBank == null )
				return;

			if( controller.GetScreenManager( false ).GetPlayScreen().IsAutoSaving )
				return;

			if( controller.GetDragHandler().IsBusy() )
				return;

			// Negative values are ignored without logging; values at or above SoundSlotCount are
			// logged and ignored.
			if( e < 0 )
				return;

			if( e == RankSoundBase )
			{
				Log.Error(
					"A sound of 300 was fed in. Can only handle random of 13 to 20 and direct values of 0 to 19" );
				// cycle through the available sounds
				lastRankSound++;
				if( lastRankSound >= RankSoundCount )
					lastRankSound = 0;
				// use the value we decided on
				e = RankSoundBase + lastRankSound;
			}

			if( e < 0 || e >= SoundSlotCount )
			{
				Log.Error( "Sound code was fed in bad, e=" + e.ToString() + "." );
				return;
			}
			if( soundIds[e] >= 0 )
				soundBank.Play( soundIds[e], false );
		}

		public void PlayCardSound( int e ) { PlaySoundSlot( e ); }

		public void StopSounds( bool e ) { StopGameMusic( e ); }

		public void PlayRankSound( CardsCore.Cards.Rank e )
		{
			if( !controller.GetOptions().Stage.Settings.SoundOn )
				return;

			if( !soundsLoaded )
				return;

			if( controller.GetScreenManager( false ).GetPlayScreen().IsAutoSaving )
				return;

			if( controller.GetDragHandler().IsBusy() )
				return;

			int val;
			// Rank 1 maps to slot 20 and rank 13 to slot 32. Ranks 14 and above all use slot 20.
			if( (int)e >= 14 )
				val = RankSoundBase; // the random value
			else
				val = RankSoundBase + ( (int)e - 1 ); // the exact value

			if( val < 0 || val >= SoundSlotCount )
			{
				Log.Error( "Sound code was fed in bad, e=" + val.ToString() + "." );
				return;
			}

			if( soundIds[val] >= 0 )
				soundBank.Play( soundIds[val], false );
		}

		public void OnSoundToggled( bool e )
		{
		}

		/// <summary>
		/// Play the sound in the given slot, looping
		/// </summary>
		/// <param name="e"></param>
		public void StopSoundSlot( int e )
		{
			if( !controller.GetOptions().Stage.Settings.SoundOn )
				return;

			if( !soundsLoaded )
				return;

			if( soundBank == null )
				return;

			if( controller.GetScreenManager( false ).GetPlayScreen().IsAutoSaving )
				return;

			if( controller.GetDragHandler().IsBusy() )
				return;

			if( e < 0 || e >= SoundSlotCount )
			{
				Log.Error( "Sound code was fed in bad, e=" + e.ToString() + "." );
				return;
			}
			// The only difference from PlaySoundSlot is the second argument passed to Play.
			if( soundIds[e] >= 0 )
				soundBank.Play( soundIds[e], true );
		}

		public void StartGameMusic()
		{
			// is the system playing game sounds
			if( !controller.GetOptions().Stage.Settings.SoundOn )
				return;

			if( !controller.GetUserOptions( false ).Sounds.GameMusicOn )
				return;

			if( music == null )
				return;

			if( musicPlaying )
				return;

			if( controller.GetDragHandler().IsBusy() )
				return;

			// If the file does not load, musicPlaying stays false, so a later call will try again.
			if( !music.Load3( "Music.IntoTheBlue CyF Background loop.ogg" ) ) return;
			this.UpdateMusic( true );
			// A failed play unloads the track and leaves musicPlaying false.
			if( !music.Play( false ) )
			{
				// play failed, turn off for now
				music.Unload();
			}
			else
				musicPlaying = true;
		}

		public bool IsMusicOn()
		{
			return musicPlaying;
		}

		public void UpdateMusic( bool e = false )
		{
			// Reads as (!e && !musicPlaying) || music == null. Passing true sets the volume before
			// playback has started.
			if( !e && !musicPlaying || music == null )
				return;

			if( !controller.GetUserOptions( false ).Sounds.GameMusicOn &&
			    musicPlaying )
			{
				this.StopGameMusic( false );
				return;
			}

			// The option is stored as a whole percentage, so a value of 75 sets the volume to
			// 0.75.
			music.SetVolume( controller.GetUserOptions( false ).Sounds.GameMusicVol100 / 100f );
		}

		public void StopGameMusic( bool e )
		{
			if( !controller.GetOptions().Stage.Settings.SoundOn )
				return;

			if( !musicPlaying )
				return;

			// The flag is cleared before the null check, so the music counts as stopped even when
			// there is no player to unload.
			musicPlaying = false;

			if( music == null )
				return;

			music.Unload();
		}

		public bool HasPendingSound()
		{
			return false;
		}

		/// <summary>
		/// Free the audio objects and prepare for shutdown
		/// </summary>
		/// <param name="e"></param>
		public void ReleaseSession( bool e )
		{
			if( music == null )
				return;

			this.StopGameMusic( true );

			if( soundBank != null )
			{
				soundBank.ReleaseAll();
				soundBank = null;
			}

			if( e )
			{
				controller.GetTable( false ).Stop();
			}

			// Clearing this lets PlaySounds load everything again.
			soundsLoaded = false;
		}


		#region enum

		/// <summary>
		/// Slot layout: 0 to 4 add, 5 to 9 remove, 10 to 14 destack, 15 to 19 restack, 20 to 32
		/// rank, and 33 firework. That makes 34 slots in all.
		/// </summary>
		public static readonly int BetSoundBase = 0; // starting location for card add sounds

		public static readonly int BetSoundCount = 5; // number of card add sounds
		public static readonly int ChipSoundCount = 5; // number of card remove sounds

		public static readonly int DealSoundCount = 5; // number of destacks
		public static readonly int WinSoundCount = 5; // number of restacks

		public static readonly int ChipSoundBase = 5; // starting location for card remove sounds

		public static readonly int DealSoundBase = 10; // starting location for destack sounds
		public static readonly int WinSoundBase = 15; // starting location for restack sounds

		public static readonly int RankSoundBase = 20; // starting location for card placing sounds
		public static readonly int RankSoundCount = 13;

		public static readonly int ControllerSoundIndex = 33; // location of the firework sound

		/// <summary>
		/// Must stay equal to ControllerSoundIndex + 1; the array is sized from this value.
		/// </summary>
		public static readonly int SoundSlotCount = 34; // all values are added together
		#endregion
	}
}
