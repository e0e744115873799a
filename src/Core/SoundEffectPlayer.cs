using System;
using System.IO;
using Microsoft.Xna.Framework.Audio;
using App.Toolkit;
using Resources;

namespace Core
{
    /// <summary>
    /// Sound effect
    /// </summary>
    public class SoundEffectPlayer
    {
        /// <summary>
        /// Internal game instance
        /// </summary>
        private DeviceProfile _game;

        /// <summary>
        /// The sound
        /// </summary>
        private MusicPlayer _sound;

        /// <summary>
        /// The sound effect
        /// </summary>
        private SoundEffect _effect;

        /// <summary>
        /// Количество объектов для создания
        /// </summary>
        private int _count;

        /// <summary>
        /// The sources
        /// </summary>
        private SoundEffectInstance[] _sources;

        /// <summary>
        /// For internal use only
        /// </summary>
        /// <param name="gameController"></param>
        internal SoundEffectPlayer(DeviceProfile gameController, MusicPlayer soundsController, bool internalNeedLoad)
        {
            // The internal load flag is accepted but never read; loading happens only through
            // Load2.
            _game = gameController;
            Log.Assert(_game != null, StringTable.ErrorInternalMethodNullReference());
            _sound = soundsController;
            Log.Assert(_sound != null, StringTable.ErrorSoundModuleNull());
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SoundEffectPlayer"/> class.
        /// </summary>
        ~SoundEffectPlayer() => Release();

        /// <summary>
        /// Load music from file. An unspecified count of instances. Play music by id -1
        /// </summary>
        /// <param name="path">resource/path_to_resource. null means no sound</param>
        /// <param name="isResource">true MEANs GET FROM INITGAME RESOURCE, FALSE MEANS GET FROM COMPUTER</param>
        /// <returns></returns>
        public bool Load2(string path, bool isResource, int count = 1)
        {
            // A count of zero or less would leave no instance to play, so it is refused before
            // anything is released.
            if (count <= 0)
            {
                Log.InvalidArgument(null);
                return false;
            }
            if (!StringUtil.IsValid(path))
            {
                Log.Error(StringTable.ErrorSoundPathNull());
                return false;
            }
            // Loading again replaces the old effect: the existing instances are disposed first, so
            // ids handed out before no longer play the old sound.
            if (_effect != null || _sources != null)
            {
                Log.Warning(null);
                Release();
            }
            // The count is stored before loading succeeds; on a failed load it stays set while the
            // effect is null.
            _count = count;
            try
            {
                if (isResource)
                {
                    // The content manager resolves names relative to its own root, so the leading
                    // folder prefix is cut off; the cut is a fixed 8 characters, not the prefix's
                    // measured length.
                    if (path.StartsWith(StringTable.InitDirAbbrev()))
                        path = path.Substring(8);
                    _effect = _game.GetContentManager().Load<SoundEffect>(path);
                }
                else
                {
                    // Only a file on disk is opened here; a missing file is reported and returns
                    // false without throwing.
                    if (!StorageFile.FileExists(path, false))
                    {
                        Log.Error(StringTable.ErrorSoundFileNotFound() + path);
                        return false;
                    }
                    using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                        _effect = SoundEffect.FromStream(fileStream);
                }
                // A null effect with no exception still counts as a failed load.
                if (_effect == null)
                {
                    Log.Error(StringTable.ErrorSoundLoadFail() + path);
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
                return false;
            }
        }

        /// <summary>
        /// Load sound with one instance unless it is already loaded
        /// </summary>
        /// <param name="path">resource/path_to_resource. null means no sound</param>
        /// <param name="isResource">true MEANs GET FROM INITGAME RESOURCE, FALSE MEANS GET FROM COMPUTER</param>
        public bool EnsureLoaded(string path, bool isResource) => IsLoaded() || Load2(path, isResource, 1);

        /// <summary>
        /// How much instances
        /// </summary>
        /// <returns></returns>
        public int GetInstanceCount() => _count;

        /// <summary>
        /// Set position of sound in space (not supported)
        /// </summary>
        public void Set3DPosition(float x, float y, float z)
        {
            if (!_sound.IsEnabled())
                return;
            Log.NotImplemented(null);
        }

        /// <summary>
        /// Set volume of sound for only ONE instance of music
        /// </summary>
        /// <param name="volume">0-1</param>
        public void SetVolume(float volume, int id = 0)
        {
            if (_effect == null)
            {
                Log.NullReference(null);
                return;
            }
            // Instances are created lazily on the first call that needs one, so loading alone
            // allocates no instance.
            if (!CreateSources(id))
                return;
            try
            {
                _sources[id].Volume = volume;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
            }
        }

        /// <summary>
        /// Set volume of sound for ALL instances of music
        /// </summary>
        /// <param name="volume">0-1</param>
        public void SetVolume(float volume)
        {
            if (_effect == null)
            {
                Log.NullReference(null);
                return;
            }
            // With allId set the id is ignored, and all instances are created together.
            if (!CreateSources(-1, true))
                return;
            try
            {
                foreach (var item in _sources)
                    item.Volume = volume;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
            }
        }

        /// <summary>
        /// Get volume of sound for only ONE instance of music
        /// </summary>
        /// <param name="id">instance of sound</param>
        /// <returns>0-1</returns>
        public float GetVolume(int id = 0)
        {
            if (_effect == null)
            {
                Log.NullReference(null);
                return 1;
            }
            // Before any instance exists the default volume 1 is returned instead of creating
            // instances just to read a value.
            if (_sources == null)
                return 1;
            if (!CreateSources(id))
                return 1;
            return _sources[id].Volume;
        }

        /// <summary>
        /// Play sound once
        /// </summary>
        /// <returns>ONCE SUCCESSFUL</returns>
        public bool Play2(int id = 0)
        {
            if (!_sound.IsAllowed())
                return false;
            if (_effect == null)
            {
                Log.NullReference(null);
                return false;
            }
            try
            {
                if (!CreateSources(id))
                    return false;
                // Playing an instance that is already playing is left to the library; separate ids
                // are what allow overlapping copies of the sound.
                _sources[id].Play();
                return true;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
                return false;
            }
        }

        /// <summary>
        /// Play sound (not supported)
        /// </summary>
        /// <returns>false if sound is not allowed</returns>
        public bool Play3()
        {
            if (!_sound.IsAllowed())
                return false;
            Log.NotImplemented(null);
            return true;
        }

        /// <summary>
        /// Run sound endless
        /// </summary>
        /// <returns>ONCE SUCCESSFUL</returns>
        public bool PlayLooped(int id = 0)
        {
            if (!_sound.IsAllowed())
                return false;
            if (_effect == null)
            {
                Log.NullReference(null);
                return false;
            }
            try
            {
                if (!CreateSources(id))
                    return false;
                // The loop flag is set before Play and is never cleared here, so a later Play2 on
                // the same id keeps looping.
                _sources[id].IsLooped = true;
                _sources[id].Play();
                return true;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
                return false;
            }
        }

        /// <summary>
        /// Create sources for all sounds
        /// </summary>
        /// <returns></returns>
        private bool CreateSources(int id, bool allId = false)
        {
            // Valid ids run from 0 to count - 1; with count 3, id 3 is rejected.
            if (!allId && (id < 0 || id >= _count))
            {
                Log.Error(string.Format(StringTable.ErrorSoundCreateSources(), id, _count));
                return false;
            }
            if (_sources != null)
            {
                // The cached array is reused only when its length still matches the count;
                // otherwise it is dropped and rebuilt, and the old instances are not disposed
                // here.
                if (_sources.Length == _count && (allId || _sources[id] != null))
                    return true;
                Log.Unexpected(null);
                _sources = null;
            }
            try
            {
                // If creating any instance throws, the whole array is dropped so no partly filled
                // array stays cached.
                _sources = new SoundEffectInstance[_count];
                for (int i = 0; i < _count; i++)
                    _sources[i] = _effect.CreateInstance();
                return true;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
                _sources = null;
                return false;
            }
        }

        /// <summary>
        /// Stop sound (not supported)
        /// </summary>
        public void Stop()
        {
            if (!_sound.IsAllowed())
                return;
            if (_effect == null)
            {
                Log.NullReference(null);
                return;
            }
            Log.NotImplemented(null);
        }

        /// <summary>
        /// Resume sounds (not supported)
        /// </summary>
        public bool Resume()
        {
            Log.NotImplemented(null);
            return false;
        }

        /// <summary>
        /// Set pitch
        /// </summary>
        /// <param name="pitch">MAX 2, MIN 0, STANDARD 1</param>
        public void SetPitch(float pitch, int id = 0)
        {
            if (_effect == null)
            {
                Log.NullReference(null);
                return;
            }
            if (!CreateSources(id))
                return;
            try
            {
                // The public pitch range 0..2 maps to the library's -1..1: a pitch of 1.5 is
                // stored as 0.5, and GetPitch adds 1 back.
                _sources[id].Pitch = pitch - 1;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
            }
        }

        /// <summary>
        /// Set pitch
        /// </summary>
        /// <param name="pitch">MAX 2, MIN 0, STANDARD 1</param>
        public void SetPitch(float pitch)
        {
            if (_effect == null)
            {
                Log.NullReference(null);
                return;
            }
            if (!CreateSources(-1, true))
                return;
            try
            {
                foreach (var item in _sources)
                    item.Pitch = pitch - 1;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
            }
        }

        /// <summary>
        /// Get pitch
        /// </summary>
        /// <param name="id">instance of sound</param>
        /// <returns>MAX 2, MIN 0, STANDARD 1</returns>
        public float GetPitch(int id = 0)
        {
            if (_effect == null)
            {
                Log.NullReference(null);
                return 1;
            }
            if (_sources == null)
                return 1;
            if (!CreateSources(id))
                return 1;
            return _sources[id].Pitch + 1;
        }

        /// <summary>
        /// Is sound loaded
        /// </summary>
        /// <returns>ONCE SUCCESSFUL</returns>
        public bool IsLoaded() => _effect != null;

        /// <summary>
        /// Если вы хотите удалить эффект
        /// </summary>
        public void Release()
        {
            // Each instance is disposed and nulled separately; a failing Dispose is swallowed so
            // the rest are still released. The finalizer also runs this.
            if (_sources != null)
            {
                for (int i = 0; i < _sources.Length; i++)
                {
                    if (_sources[i] != null)
                    {
                        try
                        {
                            _sources[i].Dispose();
                            _sources[i] = null;
                        }
                        catch { }
                    }
                }
                _sources = null;
            }
            // The effect itself is not disposed, since a content-manager asset may be shared with
            // other loads.
            _effect = null;
        }
    }
}
