using System;
using Microsoft.Xna.Framework.Media;
using System.IO;

using App.Toolkit;
using Resources;

namespace Core
{
    /// <summary>
    /// Music, but song
    /// </summary>
    public class MusicPlayer
    {
        /// <summary>
        /// Nothing in this class reads this constant.
        /// </summary>
        public const int RepeatDefault = 1;

        /// <summary>
        /// Game
        /// </summary>
        private DeviceProfile _game;

        /// <summary>
        /// Есть ли в наличии звук
        /// </summary>
        private bool _playable = true;

        /// <summary>
        /// The type
        /// </summary>
        private PlaybackState _type;

        /// <summary>
        /// The multiply flag
        /// </summary>
        private bool _multiply;

        /// <summary>
        /// The type2
        /// </summary>
        private PlaybackState _type2;

        private Song _song;

        /// <summary>
        /// Проиграна ли сейчас песня
        /// </summary>
        private bool _played;

        /// <summary>
        /// Создать проигрыватель музыки
        /// </summary>
        /// <param name="gameController"></param>
        /// <param name="type"></param>
        /// <param name="multiply"></param>
        /// <param name="loop"></param>
        /// <param name="failInRelease"></param>
        /// <param name="path"></param>
        public MusicPlayer(DeviceProfile gameController, PlaybackState type, bool multiply, bool loop, bool failInRelease, string path)
        {
            // The loop and failInRelease arguments are not stored.
            _game = gameController;
            _type = type;
            _multiply = multiply;
            Load(path);
        }

        /// <summary>
        /// Загрузить музыку
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool Load(string path = null)
        {
            return true;
        }

        /// <summary>
        /// Activates the current mode
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Activate(string path = null)
        {
            // Activating twice in the same non-stopped mode does nothing; otherwise the mode is
            // remembered and then reset to Stopped.
            if (_type2 == _type && _type2 != PlaybackState.Stopped)
                return true;
            _type2 = _type;
            ResetMode();
            return Load(path);
        }

        /// <summary>
        /// Загружает песню из ресурса
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Load3(string path)
        {
            // Content names carry no extension, so one is stripped before loading from the
            // resource.
            if (StringUtil.IsValid(PathUtil.GetExtension(path, false)))
                return LoadSong(PathUtil.RemoveExtension(path, false), true);
            return LoadSong(path, true);
        }

        /// <summary>
        /// Загружает песню из файла
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool LoadFromFile(string path) => LoadSong(path, false);

        /// <summary>
        /// Загружает песню
        /// </summary>
        /// <param name="path"></param>
        /// <param name="isResource"></param>
        /// <returns></returns>
        private bool LoadSong(string path, bool isResource)
        {
            if (!StringUtil.IsValid(path))
            {
                Log.Error(StringTable.ErrorMusicPathNull());
                return false;
            }
            // A song that is still loaded is dropped with a warning rather than treated as an
            // error; the played flag is reset so Stop will not act on it.
            if (_song != null)
            {
                Log.Warning(null);
                _song = null;
            }
            _played = false;
            try
            {
                if (isResource)
                {
                    if (path.StartsWith(StringTable.InitDirAbbrev()))
                        path = path.Substring(8);
                    _song = _game.GetContentManager().Load<Song>(path);
                }
                else
                {
                    if (!StorageFile.FileExists(path, false))
                    {
                        Log.Error(StringTable.ErrorSoundFileNotFound() + path);
                        return false;
                    }
                    using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        // The song is built from the path as a relative URI with the file name as
                        // its name; the stream opened above is not passed to it.
                        _song = Song.FromUri(PathUtil.FromPathToName(path), new Uri(path, UriKind.Relative));
                    }
                }
                if (_song == null)
                {
                    Log.Error(StringTable.ErrorMusicLoadFail() + path);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Exception(ex, null);
                return false;
            }
        }

        /// <summary>
        /// This sets the volume on the MediaPlayer shared by the whole process, not only on this
        /// song.
        /// </summary>
        public void SetVolume(float volume) => MediaPlayer.Volume = volume;

        /// <summary>
        /// Плевать на то, игралась музыка или нет
        /// </summary>
        public void Unload()
        {
            if (_song == null)
            {
                Log.Info(null);
                return;
            }
            if (_played)
                Stop();
            _song = null;
        }
        
        /// <summary>
        /// Проигрывает загруженную песню
        /// </summary>
        /// <returns></returns>
        public bool Play(bool repeat = false)
        {
            if (!IsAllowed())
                return false;
            if (_song == null)
            {
                Log.NullReference(null);
                return false;
            }
            // Playing again while marked as played stops the current song first and logs an error,
            // then plays from the start.
            if (_played)
            {
                Log.Error(StringTable.ErrorMusicAlreadyPlaying());
                Stop();
            }
            try
            {
                MediaPlayer.Play(_song);
                // Repeating is set after Play and reset to false if Play throws, so a failed call
                // does not leave repeat on.
                MediaPlayer.IsRepeating = repeat;
                _played = true;
                return true;
            }
            catch (Exception e)
            {
                MediaPlayer.IsRepeating = false;
                Log.Exception(e, null);
                return false;
            }
        }
        
        /// <summary>
        /// Прекращает проигрывать загруженную запись
        /// </summary>
        public void Stop()
        {
            // Stop is skipped when playback is forbidden, so a song still marked as played stays
            // so until playback is allowed again.
            if (!_played)
                return;
            if (!IsAllowed())
                return;
            if (_song == null)
            {
                Log.NullReference(null);
                _played = false;
                return;
            }
            try
            {
                MediaPlayer.Stop();
                _played = false;
            }
            catch (Exception e)
            {
                Log.Exception(e, null);
            }
        }

        /// <summary>
        /// Проигрывается ли загруженная запись
        /// </summary>
        public bool IsPlaying()
        {
            // This reports the played flag, not the MediaPlayer state, so a song that ended on its
            // own still counts as playing.
            if (!_played)
                return false;
            if (!IsAllowed())
                return false;
            if (_song == null)
            {
                Log.NullReference(null);
                _played = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether the mode is not stopped
        /// </summary>
        /// <returns></returns>
        public bool IsActive() => _type != PlaybackState.Stopped;

        /// <summary>
        /// Gets the playback mode.
        /// </summary>
        /// <returns></returns>
        public PlaybackState GetMode() => _type;

        /// <summary>
        /// Sets the multiply.
        /// </summary>
        /// <param name="multiply">if set to <c>true</c> [multiply].</param>
        public void SetEnabled(bool multiply) => _multiply = multiply;

        /// <summary>
        /// Gets the multiply.
        /// </summary>
        /// <returns></returns>
        public bool IsEnabled() => _multiply;

        /// <summary>
        /// Sets the speed (not supported).
        /// </summary>
        /// <param name="volume">The volume.</param>
        /// <returns></returns>
        public bool SetSpeed(float volume)
        {
            Log.NotImplemented(null);
            return false;
        }
        
        /// <summary>
        /// Allows playing again.
        /// </summary>
        /// <returns></returns>
        public void Enable() => _playable = true;

        /// <summary>
        /// Stops playing music and forbids it.
        /// </summary>
        public void Disable()
        {
            // Stop runs before playback is forbidden, because Stop does nothing once IsAllowed is
            // false.
            if (IsPlaying())
                Stop();
            _playable = false;
        }

        /// <summary>
        /// If music can be played
        /// </summary>
        /// <returns>true if can be played, false if cannot</returns>
        public bool IsAllowed() => _playable;

        /// <summary>
        /// Resets the mode to stopped
        /// </summary>
        public void ResetMode() => _type = PlaybackState.Stopped;

        /// <summary>
        /// Playback state
        /// </summary>
        public enum PlaybackState : int
        {
            /// <summary>
            /// Stopped
            /// </summary>
            Stopped = 0,

            /// <summary>
            /// Playing
            /// </summary>
            Playing = 1
        }
    }
}
