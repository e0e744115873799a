using System.Collections.Generic;
using App.Toolkit;
using Resources;

namespace Core
{
    /// <summary>
    /// Audio manager
    /// </summary>
    public class SoundBank
    {
        /// <summary>
        /// The game
        /// </summary>
        private DeviceProfile _game;

        /// <summary>
        /// The sound
        /// </summary>
        private MusicPlayer _sound;

        /// <summary>
        /// The audio effects
        /// </summary>
        private List<SoundBank.SoundSlot> _audioEffects;

        /// <summary>
        /// Initializes a new instance of the <see cref="SoundBank" /> class.
        /// </summary>
        /// <param name="gameController">The game controller.</param>
        public SoundBank(DeviceProfile gameController, MusicPlayer soundsController)
        {
            Log.Assert(gameController != null, StringTable.ErrorInternalMethodNullReference());
            Log.Assert(soundsController != null, StringTable.ErrorMusicModuleNull());
            _game = gameController;
            _sound = soundsController;

            // An effect's id is its index in this list; ids stay valid until the list is cleared.
            _audioEffects = new List<SoundSlot>();
        }

        /// <summary>
        /// Очищает все звуковые эффекты
        /// </summary>
        public void ReleaseAll()
        {
            // Every player is released before the list is cleared, so all ids handed out before
            // become invalid.
            for (int i = 0; i < _audioEffects.Count; i++)
                _audioEffects[i].player?.Release();
            _audioEffects.Clear();
            try
            {
                // A forced collection frees released audio objects now instead of at an unknown
                // later time.
                System.GC.Collect();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Загружает аудио эффект из папки
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public int LoadFromFile(string path, int count = 1) => this.AddEffect(path, false, count);

        /// <summary>
        /// Загружает аудио эффект из ресурса
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        public int Load(string path, int count = 1)
        {
            // The extension is dropped because content names have none.
            if (StringUtil.IsValid(PathUtil.GetExtension(path, false)))
                return this.AddEffect(PathUtil.RemoveExtension(path, false), true, count);
            return this.AddEffect(path, true, count);
        }

        /// <summary>
        /// Загружает эффект. Если resource == true, то загружает из папки ресурса
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="isResource">if set to <c>true</c> [is resource].</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>
        private int AddEffect(string path, bool isResource, int count)
        {
            SoundSlot slot = new SoundSlot(count);
            slot.player = new SoundEffectPlayer(_game, _sound, false);
            // A failed load returns -1 and the slot is not added, so failures never take up an id.
            if (!slot.player.Load2(path, isResource, count))
                return -1;
            this._audioEffects.Add(slot);
            // The new effect's id is its index; with two effects already loaded it gets id 2.
            return this._audioEffects.Count - 1;
        }

        /// <summary>
        /// Count of sound effects
        /// </summary>
        /// <returns></returns>
        public int GetCount() => this._audioEffects.Count;

        /// <summary>
        /// Воспроизводит звуковой ресурс
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public bool Play(int id, bool loop = false)
        {
            if (id < 0 || id >= this._audioEffects.Count)
            {
                Log.Error(StringTable.ErrorSoundWithId() + id.ToString() + StringTable.Text27() + this._audioEffects.Count.ToString() + StringTable.Text32());
                return false;
            }
            // PlayNext() with no argument plays looped, so loop=false must pass false explicitly.
            if (!loop)
                return this._audioEffects[id].PlayNext(false);
            return this._audioEffects[id].PlayNext();
        }
        
        /// <summary>
        /// Sets the pitch.
        /// </summary>
        /// <param name="id">The audio effect local identifier.</param>
        /// <param name="pitch">The pitch.</param>
        public void SetPitch(int id, float pitch)
        {
            if (id < 0 || id >= this._audioEffects.Count)
            {
                Log.Error(StringTable.ErrorSoundWithId() + id.ToString() + StringTable.Text27() + this._audioEffects.Count.ToString() + StringTable.Text32());
                return;
            }
            this._audioEffects[id].SetPitch(pitch);
        }
        
        /// <summary>
        /// Получает значение тона
        /// </summary>
        /// <param name="id">The audio effect local identifier.</param>
        /// <returns></returns>
        public float GetPitch(int id)
        {
            if (id < 0 || id >= this._audioEffects.Count)
            {
                Log.Error(StringTable.ErrorSoundWithId() + id.ToString() + StringTable.Text27() + this._audioEffects.Count.ToString() + StringTable.Text32());
                return 1;
            }
            return this._audioEffects[id].GetPitch();
        }

        /// <summary>
        /// Устанавливает громкость
        /// </summary>
        /// <param name="id">The audio effect local identifier.</param>
        /// <param name="volume">The volume.</param>
        public void SetVolume(int id, float volume)
        {
            if (id < 0 || id >= this._audioEffects.Count)
            {
                Log.Error(StringTable.ErrorSoundWithId() + id.ToString() + StringTable.Text27() + this._audioEffects.Count.ToString() + StringTable.Text32());
                return;
            }
            this._audioEffects[id].SetVolume(volume);
        }

        /// <summary>
        /// Очищает все звуковые эффекты
        /// </summary>
        public void Clear() => ReleaseAll();

        /// <summary>
        /// Audio effect container
        /// </summary>
        private class SoundSlot
        {
            /// <summary>
            /// The local sound effect
            /// </summary>
            public SoundEffectPlayer player;

            /// <summary>
            /// Next instance to play
            /// </summary>
            public int cursor;

            /// <summary>
            /// true - only the first instance is used, false - instances are played in turn
            /// </summary>
            public bool isOneShot;

            /// <summary>
            /// Constructor without using
            /// </summary>
            public SoundSlot()
            {
                cursor = 0;
                isOneShot = false;
            }

            /// <summary>
            /// Construct containter for audio
            /// </summary>
            /// <param name="count"></param>
            public SoundSlot(int count)
            {
                cursor = 0;
                // With a single instance every play goes to instance 0 and the cursor is not used.
                isOneShot = count == 1;
            }

            /// <summary>
            /// Plays the next instance
            /// </summary>
            /// <param name="loop">if set to <c>true</c> [loop].</param>
            /// <returns></returns>
            public bool PlayNext(bool loop = false)
            {
                if (player == null)
                {
                    Log.NullReference(null);
                    return false;
                }
                // A one-shot slot restarts the same instance instead of adding an overlapping
                // copy.
                if (isOneShot)
                    return player.Play2(0);
                // A cursor out of range is logged and restarted at 0 rather than failing the play.
                if (cursor < 0 || cursor >= player.GetInstanceCount())
                {
                    Log.Error(StringTable.ErrorSoundCursorOutOfRange() + cursor.ToString());
                    cursor = 0;
                }
                if (loop)
                {
                    if (!player.PlayLooped(cursor))
                        return false;
                }
                else if (!player.Play2(cursor))
                    return false;
                // The cursor advances only after a successful play: with 3 instances it goes 0, 1,
                // 2, 0.
                cursor++;
                if (cursor >= player.GetInstanceCount())
                    cursor = 0;
                return true;
            }

            /// <summary>
            /// Plays the next instance looped
            /// </summary>
            /// <returns></returns>
            public bool PlayNext() => PlayNext(true);

            /// <summary>
            /// Sets the volume
            /// </summary>
            /// <param name="volume">The volume.</param>
            public void SetVolume(float volume)
            {
                if (isOneShot)
                {
                    player?.SetVolume(volume, 0);
                    return;
                }
                // With several instances volume and pitch are applied to all of them, so they
                // sound alike whichever plays next.
                player?.SetVolume(volume);
            }

            /// <summary>
            /// Sets the pitch
            /// </summary>
            /// <param name="pitch">The pitch.</param>
            public void SetPitch(float pitch)
            {
                if (isOneShot)
                {
                    player?.SetPitch(pitch, 0);
                    return;
                }
                player?.SetPitch(pitch);
            }

            /// <summary>
            /// Gets the pitch
            /// </summary>
            /// <returns></returns>
            public float GetPitch()
            {
                if (player == null)
                {
                    Log.NullReference(null);
                    // A missing player gives 0 here, while a missing effect inside the player
                    // gives the default 1.
                    return 0;
                }
                // Only instance 0 is read; setting pitch on the slot keeps all instances equal, so
                // it stands for all of them.
                return player.GetPitch(0);
            }
        }
    }
}
