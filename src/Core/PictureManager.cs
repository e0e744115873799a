/*
 * Keeps a list of texture entries and a list of picture sets, where each set is an ordered list of
 * stages carrying area, rotation, alpha and texture-coordinate settings plus per-frame runtime
 * state, and animates and draws the current stage of every set. LoadFile and SaveFile move this
 * data to and from JSON through the private File* mirror records, with ToStage turning each stage
 * record into a Stage and initialising its runtime. LoadFile only fills the lists; LoadTextures
 * must run afterwards to create loaders, and then UpdateAnimations and DrawAll are called each
 * frame, the first advancing timers and stage changes and the second rendering from the results. A
 * stage after stage 0 may set lock flags to borrow stage 0's settings and runtime state in both of
 * those passes. Methods that remove stages, sets or textures unload every loader first and reload
 * if textures had been loaded.
 */
using GameHost = Core.DeviceProfile;
using AssetLoader = Core.CardPile;
using System;
using System.Collections.Generic;
using App.Sessions;
using App.Toolkit;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using Resources;
using FlagEncoder = Core.BoolConverter;
using FlagDecoder = Core.BoolConverter;

namespace Core
{
    #region - PictureManager Class - 

    public class PictureManager
    {
        #region - Nested Classes -

        #region - Texture Data Classes - 

        /// <summary>
        /// One texture, referred to by stages through its position in the textures list. loader
        /// stays null until LoadTextures creates it for a texture that a visible stage uses, and
        /// UnloadTextures sets it back to null.
        /// </summary>
        public class TextureEntry // Texture Data
        {
            /// <summary>
            /// May be null or fail StringUtil.a; AddTexture and LoadTextures then fall back to
            /// basePath and finally to the bare file name.
            /// </summary>
            public string Directory; // Path to Directory of Texture
            public string FileName; // Filename of Texture
            public AssetLoader loader; // Texture Data (Set in Code)
        }

        // File Data Types

        private class FileData
        {
            /// <summary>
            /// JSON mirror of the whole save. DrawArea holds four floats in the order X, Y, W, H,
            /// as written by SaveFile; LoadFile reads all four indexes directly, so a missing or
            /// shorter array throws and the load is abandoned in its catch block.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Draw Area")]
            public float[] DrawArea;
            /// <summary>
            /// Texture records are read in array order; the position, not the Number field, becomes
            /// the index that stage TexNum values refer to.
            /// </summary>
            public FileDataTexture[] Textures;
            public FilePictureSet[] Sets;
            /// <summary>
            /// Each Layers entry is loaded as a set of its own with a single stage. SaveFile leaves
            /// this field unset and writes every set under Sets instead.
            /// </summary>
            public FilePictureSetStage[] Layers;
        }

        /// <summary>
        /// One texture record; Path maps to TextureEntry.Directory and may be null.
        /// </summary>
        private class FileDataTexture
        {
            public int Number;
            public string Path;
            public string Filename;
        }

        /// <summary>
        /// A named set record; its Stages are converted in array order by ToStage.
        /// </summary>
        private class FilePictureSet
        {
            public string Name;
            public FilePictureSetStage[] Stages;
        }

        /// <summary>
        /// One stage as stored in JSON. Several arrays have fixed layouts shared by SaveFile and
        /// ToStage: Locks is area, rotation, alpha, texcoords; TransSpeeds is speed, scale;
        /// RotFlags is enabled, type; RotValues is start, end, speed, scale; AlphaTimes is fade in,
        /// hold, fade out, end; TCTC is TU1, TV1, TU2, TV2. Flags are sbyte values produced by
        /// FlagEncoder.A.
        /// </summary>
        private class FilePictureSetStage
        {
            /// <summary>
            /// Written as the stage's position by SaveFile; ToStage does not read it, so stage
            /// order comes from array order.
            /// </summary>
            public int Number;
            /// <summary>
            /// Index into the texture list, or -1 for no texture; ToStage replaces any value below
            /// -1 or at or past the texture count with -1.
            /// </summary>
            public int TexNum;
            /// <summary>
            /// May be null, in which case ToStage sets all four lock flags to false; when present
            /// it needs four entries.
            /// </summary>
            public sbyte[] Locks;
            [Newtonsoft.Json.JsonProperty("Main Area")]
            public float[] MainArea;
            /// <summary>
            /// Cast directly to TransitionType on load, so a number outside the enum is kept as is.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Trans Type")]
            public sbyte TransType;
            [Newtonsoft.Json.JsonProperty("Trans Speeds")]
            public float[] TransSpeeds;
            [Newtonsoft.Json.JsonProperty("Trans End Area")]
            public float[] TransEndArea;
            [Newtonsoft.Json.JsonProperty("Trans Random Area")]
            public float[] TransRandomArea;
            public sbyte[] RotFlags;
            public float[] RotValues;
            /// <summary>
            /// Encoded visibility flag; it becomes AlphaConfig.visible, which both LoadTextures and
            /// DrawSet check.
            /// </summary>
            public sbyte Show;
            [Newtonsoft.Json.JsonProperty("Alpha Level")]
            public float AlphaLevel;
            [Newtonsoft.Json.JsonProperty("Alpha Blend Type")]
            public sbyte AlphaBlendType;
            /// <summary>
            /// May be null, in which case ToStage uses 0 for all four times; when present it needs
            /// four entries.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("Alpha Times")]
            public float[] AlphaTimes;
            [Newtonsoft.Json.JsonProperty("Alpha Throb On")]
            public sbyte AlphaThrobOn;
            [Newtonsoft.Json.JsonProperty("Alpha Throb Min Level")]
            public float AlphaThrobMinLevel;
            [Newtonsoft.Json.JsonProperty("Alpha Throb Speed")]
            public float AlphaThrobSpeed;
            [Newtonsoft.Json.JsonProperty("Alpha Throb Mult")]
            public float AlphaThrobMult;
            /// <summary>
            /// Encoded useDefault flag; TCTC is still read and stored as tileArea whatever its
            /// value.
            /// </summary>
            [Newtonsoft.Json.JsonProperty("TC Default")]
            public sbyte TCDefault;
            [Newtonsoft.Json.JsonProperty("TC TC")]
            public float[] TCTC;
            [Newtonsoft.Json.JsonProperty("TC Tile")]
            public float[] TCTile;
            [Newtonsoft.Json.JsonProperty("TC Move")]
            public sbyte TCMove;
            [Newtonsoft.Json.JsonProperty("TC Speed")]
            public float[] TCSpeed;
            /// <summary>
            /// Read only for entries under Layers, where it names the set that LoadFile creates for
            /// the stage.
            /// </summary>
            public string Name;
        }

        #endregion

        #region - Stage Data Classes - 

        /// <summary>
        /// Stored in the file as the sbyte TransType. In UpdateAnimations, Repeat advances progress
        /// and wraps it at 1, Once and Sine both move progress back and forth between 0 and 1,
        /// Random leaves progress alone, and None skips the area update. UpdateTransitionArea then
        /// uses progress directly for Repeat and Once, a sine-based factor for Sine, and the throb
        /// level plus a random offset for Random.
        /// </summary>
        public enum TransitionType : int // Transition Types
        {
            None = 0,
            Repeat = 1,
            Once = 2,
            Sine = 3,
            Random = 4,
        }

        public class MoveState // Per Frame Data of Transition
        {
            public float progress; // Transition Progress
            public sbyte direction; // 1 = Forwards, -1 = Backwards
            public Engine.Dimension currentArea; // Screen Area on Current Frame
            /// <summary>
            /// Top-left position chosen by UpdateRandomOffset for Random transitions;
            /// UpdateTransitionArea writes it over the X and Y of currentArea.
            /// </summary>
            public Vector2 randomOffset;
        }

        public class RotateState // Per Frame Data of Rotation
        {
            public float angle; // Current Angle
            /// <summary>
            /// Moves between 0 and 1 and flips direction at each end; it is not clamped, so it can
            /// end an update slightly beyond either end.
            /// </summary>
            public float phase; // Progress, Only Used in Smooth Rotation
            public sbyte direction; // 1 = Forwards, -1 = Backwards
        }

        /// <summary>
        /// Timing for a stage's fade cycle. Every array has two slots indexed by
        /// SetState.cycleIndex: slot 0 holds the configured times and slot 1 a capped version, both
        /// filled by ComputeAlphaTimes. throbLevel is rewritten each update while throbbing is on
        /// and is read by DrawSet and by Random transitions.
        /// </summary>
        public class AlphaState // Per Frame Data of Alpha
        {
            public float throbLevel; // Current Alpha Throb Value
            public float throbTime; // Alpha Throb Time
            /// <summary>
            /// UpdateAnimations changes stage once this much time has passed since the set's
            /// lastChangeTime.
            /// </summary>
            public float[] totalTimes = new float[2]; // Total Time of Each Stage
            public float[] fadeInTimes = new float[2];
            public float[] holdTimes = new float[2];
            public float[] fadeOutTimes = new float[2];
            public float[] endTimes = new float[2];
        }

        public class TexCoordState // Per Frame Data of TexCoords
        {
            public Engine.TexCoords texCoords; // TexCoords
        }

        /// <summary>
        /// Runtime state owned by one stage. When a later stage locks a group to stage 0,
        /// UpdateAnimations and DrawSet read and write stage 0's matching state object instead of
        /// this one, so the locked group continues from stage 0's values rather than restarting.
        /// </summary>
        public class StageRuntime // Combined Per Frame Data
        {
            public MoveState moveState = new MoveState(); // Per Frame Data of Transition
            public RotateState rotateState = new RotateState(); // Per Frame Data of Rotation
            public AlphaState alphaState = new AlphaState(); // Per Frame Data of Alpha
            public TexCoordState texCoordState = new TexCoordState(); // Per Frame Data of TexCoords
        }

        /// <summary>
        /// DrawSet maps an area by X*2-1, Y*2-1, W*2, H*2, so the default (0,0,1,1) from
        /// AddDefaultStage becomes (-1,-1,2,2).
        /// </summary>
        public class TransitionConfig // Transition Data
        {
            public Engine.Dimension mainArea; // Main Screen Position
            public TransitionType transType; // Transition Type
            public float speed; // Speed
            /// <summary>
            /// Progress changes by speed * speedScale * delta per update, e.g. 0.5 * 2 * 0.1 = 0.1.
            /// </summary>
            public float speedScale; // Speed Factor
            public Engine.Dimension endArea; // Transition End Screen Position
            /// <summary>
            /// UpdateRandomOffset subtracts the main area's size from this area's far edge when
            /// forming its bounds, so W and H here cover the whole range the picture may occupy.
            /// </summary>
            public Engine.Dimension randomArea; // Random Screen Position, Only if Transition Type is Random
        }

        /// <summary>
        /// Only used when enabled is true. rotType selects the mode in UpdateAnimations: 0 or below
        /// holds startAngle, 1 adds speed and jumps back to startAngle at endAngle, 2 adds speed
        /// and wraps at 360, 3 swings back and forth between the two angles, and higher values ease
        /// between them on a sine curve. DrawSet multiplies the angle by 0.017453292 before
        /// CreateRotationZ, which takes radians, so angles are in degrees.
        /// </summary>
        public class RotationConfig // Rotation Data
        {
            public bool enabled = false; // Rotation On
            public sbyte rotType = 0; // Rotation Mode
            public float startAngle; // Rotation Start Value
            public float endAngle = 0; // Rotation End Value
            public float rotSpeed; // Rotation Speed
            public float rotSpeedScale; // Rotation Speed Factor
        }

        /// <summary>
        /// Times are compared with differences of host.NX in UpdateAnimations and DrawSet. Fades
        /// only apply in sets with more than one stage; throbLevel is the helper result scaled to
        /// alphaLevel - throbMinLevel and offset by throbMinLevel.
        /// </summary>
        public class AlphaConfig // Alpha Data
        {
            public bool visible = false; // Show
            public float fadeInTime; // Fade In Time
            public float holdTime = 0;
            public float fadeOutTime; // Fade Out Time
            public float endTime = 0;
            public float alphaLevel; // Alpha Level
            /// <summary>
            /// 0 leaves the renderer's blend mode untouched; DrawSet maps 1 to 19 to a
            /// SpriteRenderer mode, logs for 20, uses the default branch above 20, and calls
            /// host.No.L() after drawing whenever the value is above 0.
            /// </summary>
            public sbyte blendType; // Alpha Blend Type
            public bool throbOn; // Alpha Throb On
            public float throbMinLevel = 0; // Alpha Throb Min Level
            public float throbSpeed; // Alpha Throb Speed
            public float throbMult; // Alpha Throb Multiplier
        }

        /// <summary>
        /// With useDefault, runtime coordinates start at (0, 0, tile.X, tile.Y) and wrap within 0
        /// to 1 as they move; otherwise they start from tileArea and return to tileArea once they
        /// pass its far edge. move and moveSpeed drive the shift in UpdateAnimations.
        /// </summary>
        public class TexCoordConfig // TexCoords Data
        {
            public Engine.TexCoords defaultArea; // Default TexCoords: 0,0,1,1
            public bool useDefault = false; // Use Default TexCoords
            public Engine.TexCoords tileArea; // TexCoords
            public bool move = false; // Move Texture Pixels
            /// <summary>
            /// Repeat count per axis: default coordinates span 0 to tile, movement steps are
            /// multiplied by it, and non-default widths are the tileArea width times it.
            /// </summary>
            public Vector2 tile;
            public Vector2 moveSpeed;
        }

        /// <summary>
        /// stageState must be 102 for ValidateStage to accept the stage; AppendStage and ToStage
        /// set it. The four lock flags are only consulted for a stage after stage 0 in a set with
        /// more than one stage.
        /// </summary>
        public class Stage // Stage of a Picture Set
        {
            public sbyte stageState; // Stage Check Value
            public int textureIndex; // Texture Number
            public bool lockArea; // Use First Stage for Transitions
            public bool lockRotation; // Use First Stage for Rotation
            public bool lockAlpha; // Use First Stage for Alpha
            public bool lockTexCoords; // Use First Stage for TexCoords
            public TransitionConfig transition = new TransitionConfig(); // Transition Data
            public RotationConfig rotation = new RotationConfig(); // Rotation Data
            public AlphaConfig alpha = new AlphaConfig(); // Alpha Data
            public TexCoordConfig texCoords = new TexCoordConfig(); // TexCoords Data
            public StageRuntime runtime = new StageRuntime(); // Combined Per Frame Data
        }

        #endregion

        #region - Picture Set Data Classes -

        /// <summary>
        /// Playback position of a set. stageIndex is not range-checked when set, so
        /// UpdateAnimations and DrawSet skip a set whose index lies outside its stage list.
        /// </summary>
        public class SetState // Stage Status Data
        {
            public int stageIndex = 0; // Current Stage
            /// <summary>
            /// The host.NX value at which the current stage began; the stage ends once host.NX
            /// reaches this plus totalTimes[cycleIndex].
            /// </summary>
            public double lastChangeTime = 0; // Time of Current Stage
            /// <summary>
            /// Selects slot 0 or 1 of the AlphaState arrays. In this class it is only written by
            /// ResetState, which sets 0.
            /// </summary>
            public sbyte cycleIndex = 0; // Time Set Index of Current Stage
        }

        /// <summary>
        /// setState must be 101 for ValidateSet; AddSet and LoadFile set it, while a freshly
        /// constructed set starts at 0 and fails validation.
        /// </summary>
        public class PictureSet // Picture Set Data
        {
            public sbyte setState; // Set Check Value
            public string name; // Picture Set Name
            public List<Stage> stages = new List<Stage>(); // List of Stages
            public SetState state = new SetState(); // Stage Status Data
        }

        #endregion

        // Delegates

        public delegate string PathResolverHandler(string directory, string fileName);      // Delegate for Texture Filenames

        #endregion

        #region - Variables in Class - 

        /// <summary>
        /// Its NX value stamps and times stage changes, NY scales each update's motion, and No and
        /// NO are used while drawing.
        /// </summary>
        private GameHost host; // Parent

        /// <summary>
        /// Fallback directory for textures whose own directory fails StringUtil.a. SetBasePath, and
        /// SaveFile or LoadFile when given a directory, set it; Release clears it.
        /// </summary>
        private string basePath; // Directory Path for Data Files

        /// <summary>
        /// Stages refer to entries by position, so removing an entry requires the renumbering done
        /// in RemoveTexture.
        /// </summary>
        private List<TextureEntry> textures = new List<TextureEntry>(); // List of Textures
        private List<PictureSet> sets = new List<PictureSet>(); // List of Picture Sets
        /// <summary>
        /// Set true by LoadTextures once it has run over a non-empty list, even if some textures
        /// failed, and false by UnloadTextures and Reset. Removal methods read it to decide whether
        /// to reload afterwards.
        /// </summary>
        private bool texturesLoaded = false; // Textures: Have Been Loaded?

        /// <summary>
        /// Target region for all pictures; DrawSet hands it to the renderer directly when
        /// fullScreen is true, or scales it into the current viewport otherwise.
        /// </summary>
        private Engine.Dimension drawArea; // Draw Area of All Pictures

        /// <summary>
        /// The literals 101 and 102 used elsewhere in the class carry these same values.
        /// </summary>
        private const sbyte SetStateValid = 101; // Picture Set Check Value
        private const sbyte StageStateValid = 102; // Stage Check Value
        /// <summary>
        /// Static, so one resolver serves every instance; while it is set, LoadTextures uses its
        /// returned path instead of joining directory and file name itself.
        /// </summary>
        private static PathResolverHandler pathResolver;       // Delegate Callback Method for Texture Filenames

        #endregion

        #region - Constructor and Destructor -

        public PictureManager(GameHost host)
        {
            this.host = host;
            // Reset runs after host is stored; it empties the lists and sets the default 640 by
            // 480 draw area.
            Reset();
        }

        public static void SetPathResolver(PathResolverHandler handler)
        {
            pathResolver = handler;
        }

        // Clear
        public void Reset()
        {
            // Reset goes through ClearAll, marks textures unloaded and restores the default draw
            // area; basePath and the static resolver stay as they are.
            ClearAll();
            texturesLoaded = false;
            Engine.Dimension area = new Engine.Dimension(0, 0, 640, 480);
            SetDrawArea(ref area);
        }

        // Getter Functions

        public Engine.Dimension GetDrawArea()
        {
            return drawArea;
        }

        #endregion

        #region - System Methods

        public bool IsLoaded()
        {
            return texturesLoaded;
        }

        #endregion

        #region - Stage Edits and Creates

        /// <summary>
        /// Checks a Picture Set
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public bool ValidateSet(PictureSet set, bool allowEmpty = false)
        {
            // Null fails first, then a set whose setState is not 101, which rejects sets made with
            // new PictureSet() but never set up by AddSet or LoadFile.
            if (set == null) { Log.B((Log.LogEntry)null); return false; }
            if (set.setState != 101) { Log.e(StringTable.Uw() + set.setState.ToString() + StringTable.Text34()); return false; }

            // allowEmpty lets AppendStage add the first stage to a set with none; every other
            // caller here requires at least one stage.
            if (allowEmpty == false)
            {
                if (set.stages.Count < 1) { Log.e(StringTable.UX() + set.stages.Count.ToString() + StringTable.Text78()); return false; } 
            }

            return true;
        }

        /// <summary>
        /// Adds Stage to End of List in Picture Set
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public bool AppendStage(PictureSet set)
        {
            // Empty sets are allowed here so a set's first stage can be added.
            if (!ValidateSet(set, true)) { return false; }

            Stage stage = new Stage();
            stage.stageState = 102;
            // The new stage has no texture and only the field defaults of its config objects; its
            // runtime is not initialised until AddDefaultStage fills in defaults and calls
            // InitStageRuntime.
            stage.textureIndex = -1;
            set.stages.Add(stage);

            return true;
        }

        /// <summary>
        /// Checks a Stage of a Picture Set
        /// </summary>
        /// <param name="set"></param>
        /// <param name="stage"></param>
        /// <returns></returns>
        public bool ValidateStage(PictureSet set, Stage stage)
        {
            // The set must hold at least one stage, so a stage cannot be validated against an
            // empty set.
            if (!ValidateSet(set, false)) { return false; }

            if (stage == null) { Log.B((Log.LogEntry)null); return false; }
            if (stage.stageState != 102) { Log.e(StringTable.Uw() + stage.stageState.ToString() + StringTable.Text34()); return false; }

            return true;
        }

        /// <summary>
        /// Clears Stages in Picture Set
        /// </summary>
        /// <param name="index"></param>
        public void ClearSetStages(int index)
        {
            if (index < 0 || index >= sets.Count) { Log.e(StringTable.Ux() + index.ToString() + StringTable.Text34()); return; }
            // An empty set fails validation here, so its already empty list is left alone.
            if (!ValidateSet(sets[index], false)) { return; }

            sets[index].stages.Clear();
        }

        /// <summary>
        /// Clears Stages from Picture Set
        /// </summary>
        /// <param name="set"></param>
        public void ClearStages(PictureSet set)
        {
            if (!ValidateSet(set, false)) { return; }

            set.stages.Clear();
        }

        #endregion

        #region - Textures and Picture Sets, Loading and Saving

        #region - Creation

        /// <summary>
        /// Clears All Data
        /// </summary>
        public void ClearAll()
        {
            // Texture entries are dropped together with any loader references; callers that may
            // have loaded textures run UnloadTextures first, as LoadFile and Release do.
            textures.Clear();

            if (sets.Count > 0)
            {
                for (int index = 0; index < sets.Count; index++)
                {
                    // Each set's stages are cleared before the set list is emptied; sets that fail
                    // ValidateSet, such as empty ones, are skipped.
                    ClearStages(sets[index]);
                }
            }
            sets.Clear();
        }

        public void SetBasePath(string path)
        {
            basePath = path;
        }

        /// <summary>
        /// Saves Data as JSON in File
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="fileName"></param>
        /// <param name="addExtension"></param>
        /// <returns></returns>
        public bool SaveFile(string directory, string fileName, bool addExtension)
        {
            // A null file name, or one for which StringUtil.A returns true, is logged and nothing
            // is written.
            if (fileName == null || StringUtil.A(fileName)) { Log.e(StringTable.eC()); return false; }

            if (directory != null)
            {
                // Saving to a directory also makes it the base path for later texture lookups.
                SetBasePath(directory);
            }
            string path;
            // The path is directory, StringTable.Text196() and file name joined, or the file name
            // alone when no directory is given; StringTable.UY() is appended when addExtension is
            // true.
            if (directory != null && fileName != null)
            {
                path = directory + StringTable.Text196() + fileName;
            }
            else
            {
                path = fileName;
            }
            if (addExtension == true) { path += StringTable.UY(); }

            FileData data = new FileData();

            data.DrawArea = new float[] { drawArea.X, drawArea.Y, drawArea.W, drawArea.H };

            data.Textures = new FileDataTexture[textures.Count];
            // Texture entries are written in list order with Number set to their index, so stage
            // TexNum values stay valid when the file is loaded again.
            for (int texIndex = 0; texIndex < textures.Count; texIndex++)
            {
                TextureEntry entry = textures[texIndex];
                data.Textures[texIndex] = new FileDataTexture() { Number = texIndex, Path = entry.Directory, Filename = entry.FileName };
            }

            data.Sets = new FilePictureSet[sets.Count];
            for (int setIndex = 0; setIndex < sets.Count; setIndex++)
            {
                PictureSet set = sets[setIndex];
                data.Sets[setIndex] = new FilePictureSet() { Name = set.name };

                data.Sets[setIndex].Stages = new FilePictureSetStage[set.stages.Count];
                for (int stageIndex = 0; stageIndex < set.stages.Count; stageIndex++)
                {
                    Stage stage = set.stages[stageIndex];
                    // Only configuration is saved; runtime state, the set's playback position and
                    // loaders are left out. Each flag goes through FlagEncoder.A and the arrays
                    // follow the layouts ToStage reads back.
                    data.Sets[setIndex].Stages[stageIndex] = new FilePictureSetStage()
                    {
                        Number = stageIndex,
                        TexNum = stage.textureIndex,
                        Locks = new sbyte[] { FlagEncoder.A(stage.lockArea), FlagEncoder.A(stage.lockRotation), FlagEncoder.A(stage.lockAlpha), FlagEncoder.A(stage.lockTexCoords) },
                        MainArea = ToArray(ref stage.transition.mainArea),
                        TransType = (sbyte)stage.transition.transType,
                        TransSpeeds = new float[] { stage.transition.speed, stage.transition.speedScale },
                        TransEndArea = ToArray(ref stage.transition.endArea),
                        TransRandomArea = ToArray(ref stage.transition.randomArea),
                        RotFlags = new sbyte[] { FlagEncoder.A(stage.rotation.enabled), stage.rotation.rotType },
                        RotValues = new float[] { stage.rotation.startAngle, stage.rotation.endAngle, stage.rotation.rotSpeed, stage.rotation.rotSpeedScale },
                        Show = FlagEncoder.A(stage.alpha.visible),
                        AlphaLevel = stage.alpha.alphaLevel,
                        AlphaBlendType = stage.alpha.blendType,
                        AlphaTimes = new float[] { stage.alpha.fadeInTime, stage.alpha.holdTime, stage.alpha.fadeOutTime, stage.alpha.endTime },
                        AlphaThrobOn = FlagEncoder.A(stage.alpha.throbOn),
                        AlphaThrobMinLevel = stage.alpha.throbMinLevel,
                        AlphaThrobSpeed = stage.alpha.throbSpeed,
                        AlphaThrobMult = stage.alpha.throbMult,
                        TCDefault = FlagEncoder.A(stage.texCoords.useDefault),
                        TCTC = new float[] { stage.texCoords.tileArea.TU1, stage.texCoords.tileArea.TV1, stage.texCoords.tileArea.TU2, stage.texCoords.tileArea.TV2 },
                        TCTile = ToArray(ref stage.texCoords.tile),
                        TCMove = FlagEncoder.A(stage.texCoords.move),
                        TCSpeed = ToArray(ref stage.texCoords.moveSpeed)
                    };
                }
            }

            // Returns the result of StorageFile.WriteJson; nothing in memory changes either way.
            if (StorageFile.WriteJson<FileData>(path, data) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads File and Loads All Textures and Stages
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="fileName"></param>
        /// <param name="addExtension"></param>
        /// <returns></returns>
        public bool LoadFile(string directory, string fileName, bool addExtension)
        {
            // Loaders are released before Reset drops the entries that hold them; from here on the
            // manager is empty even if the load then fails.
            UnloadTextures();
            Reset();

            // The file-name check runs after the reset, so a rejected name still leaves the
            // manager cleared.
            if (StringUtil.A(fileName)) { Log.e(StringTable.eC()); return false; }
            if (directory != null)
            {
                SetBasePath(directory);
            }

            string path;
            if (directory != null && fileName != null)
            {
                path = directory + StringTable.Text196() + fileName;
            }
            else
            {
                path = fileName;
            }
            if (addExtension == true) { path += StringTable.UY(); }

            // A missing file, or one that StorageFile.ReadJsonSafe returns null for, ends with the
            // lists cleared and false.
            if (StorageFile.FileExists(path, true) == false)
            {
                ClearAll();
                return false;
            }

            FileData data;

            // Default draw area before parsing; the file's DrawArea replaces it inside the try
            // block.
            drawArea = new Engine.Dimension(0, 0, 640, 480);

            data = StorageFile.ReadJsonSafe<FileData>(path, true);
            if (data == null)
            {
                ClearAll();
                return false;
            }

            // Any exception while converting the data, such as a missing array or one too short
            // for an index used, is logged through Log.A, clears all lists and returns false;
            // drawArea keeps whatever was already assigned.
            try
            {
                drawArea = new Engine.Dimension(data.DrawArea[0], data.DrawArea[1], data.DrawArea[2], data.DrawArea[3]);

                if (data.Textures != null)
                {
                    // Textures are added before any stage is converted because ToStage checks
                    // TexNum against the current texture count; with three textures added, TexNum
                    // 5 becomes -1 while 2 is kept.
                    foreach (FileDataTexture fileTexture in data.Textures)
                    {
                        TextureEntry entry = new TextureEntry()
                        {
                            Directory = fileTexture.Path,
                            FileName = fileTexture.Filename
                        };
                        textures.Add(entry);
                    }
                }
                if (data.Sets != null)
                {
                    foreach (FilePictureSet fileSet in data.Sets)
                    {
                        PictureSet set = new PictureSet();
                        set.name = fileSet.Name;
                        // Unnamed sets are named StringTable.Uy() followed by the current set
                        // count, e.g. a suffix of 2 when two sets were kept before.
                        if (StringUtil.A(set.name)) { set.name = StringTable.Uy() + sets.Count.ToString(); }

                        if (set.stages != null)
                        {
                            set.stages = new List<Stage>();
                            // Stages keep their array order; ToStage marks each one valid and
                            // initialises its runtime.
                            foreach (FilePictureSetStage fileStage in fileSet.Stages)
                            {
                                Stage stage = ToStage(fileStage);
                                if (stage != null) { set.stages.Add(stage); }
                            }
                        }
                        // Sets that end up with no stages are not added, so every set LoadFile
                        // keeps holds at least one stage and passes ValidateSet.
                        if (set.stages != null && set.stages.Count > 0)
                        {
                            set.setState = 101;
                            sets.Add(set);
                        }
                    }
                }
                if (data.Layers != null)
                {
                    // Each layer record becomes a one-stage set appended after the sets from Sets;
                    // unnamed ones get StringTable.UZ() plus the current set count.
                    foreach (FilePictureSetStage fileStage in data.Layers)
                    {
                        PictureSet set = new PictureSet();
                        set.name = fileStage.Name;
                        if (StringUtil.A(set.name)) { set.name = StringTable.UZ() + sets.Count.ToString(); }

                        Stage stage = ToStage(fileStage);
                        if (stage != null)
                        {
                            set.stages.Add(stage);
                            set.setState = 101;
                            sets.Add(set);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.A(ex, (string)null);
                ClearAll();
                return false;
            }

            // One update with a time scale of 1 runs before returning, so stage selection,
            // transition areas, rotation, throb and texture coordinates move once from their
            // initial values. Textures are not loaded here; callers run LoadTextures next.
            UpdateAnimations(1f);

            return true;
        }

        /// <summary>
        /// Converts File Stage to Stage
        /// </summary>
        /// <param name="fileStage"></param>
        /// <returns></returns>
        private Stage ToStage(FilePictureSetStage fileStage)
        {
            // Locks and AlphaTimes may be null and fall back to false and 0; MainArea,
            // TransSpeeds, TransEndArea, TransRandomArea, RotFlags, RotValues, TCTC, TCTile and
            // TCSpeed are indexed directly, so a null or short array throws into LoadFile's catch.
            // defaultArea is (0,0,1,1) whatever the file holds.
            Stage stage = new Stage()
            {
                textureIndex = fileStage.TexNum,
                lockArea = fileStage.Locks != null ? FlagDecoder.A(fileStage.Locks[0]) : false,
                lockRotation = fileStage.Locks != null ? FlagDecoder.A(fileStage.Locks[1]) : false,
                lockAlpha = fileStage.Locks != null ? FlagDecoder.A(fileStage.Locks[2]) : false,
                lockTexCoords = fileStage.Locks != null ? FlagDecoder.A(fileStage.Locks[3]) : false,
                transition = new TransitionConfig()
                {
                    mainArea = ToDimension(fileStage.MainArea),
                    transType = (TransitionType)fileStage.TransType,
                    speed = fileStage.TransSpeeds[0],
                    speedScale = fileStage.TransSpeeds[1],
                    endArea = ToDimension(fileStage.TransEndArea),
                    randomArea = ToDimension(fileStage.TransRandomArea)
                },
                rotation = new RotationConfig()
                {
                    enabled = FlagDecoder.A(fileStage.RotFlags[0]),
                    rotType = fileStage.RotFlags[1],
                    startAngle = fileStage.RotValues[0],
                    endAngle = fileStage.RotValues[1],
                    rotSpeed = fileStage.RotValues[2],
                    rotSpeedScale = fileStage.RotValues[3]
                },
                alpha = new AlphaConfig()
                {
                    visible = FlagDecoder.A(fileStage.Show),
                    alphaLevel = fileStage.AlphaLevel,
                    blendType = fileStage.AlphaBlendType,
                    fadeInTime = fileStage.AlphaTimes != null ? fileStage.AlphaTimes[0] : 0f,
                    holdTime = fileStage.AlphaTimes != null ? fileStage.AlphaTimes[1] : 0f,
                    fadeOutTime = fileStage.AlphaTimes != null ? fileStage.AlphaTimes[2] : 0f,
                    endTime = fileStage.AlphaTimes != null ? fileStage.AlphaTimes[3] : 0f,
                    throbOn = FlagDecoder.A(fileStage.AlphaThrobOn),
                    throbMinLevel = fileStage.AlphaThrobMinLevel,
                    throbSpeed = fileStage.AlphaThrobSpeed,
                    throbMult = fileStage.AlphaThrobMult
                },
                texCoords = new TexCoordConfig()
                {
                    defaultArea = new Engine.TexCoords(0f, 0f, 1f, 1f),
                    useDefault = FlagDecoder.A(fileStage.TCDefault),
                    tileArea = new Engine.TexCoords(fileStage.TCTC[0], fileStage.TCTC[1], fileStage.TCTC[2], fileStage.TCTC[3]),
                    tile = ToVector2(fileStage.TCTile),
                    move = FlagDecoder.A(fileStage.TCMove),
                    moveSpeed = ToVector2(fileStage.TCSpeed)
                },
                runtime = new StageRuntime()
            };

            // TexNum below -1 or at or past the texture count becomes -1 (no texture); with three
            // textures, 3 becomes -1 and 2 is kept.
            if (stage.textureIndex < -1 || stage.textureIndex >= textures.Count) { stage.textureIndex = -1; }
            // Runtime is initialised only after all config is set, because it is built from the
            // main area, start angle, alpha times and texture settings.
            InitStageRuntime(stage);
            stage.stageState = 102;

            return stage;
        }

        /// <summary>
        /// Dimension fields are written as X, Y, W, H, the order ToDimension reads back.
        /// </summary>
        private float[] ToArray([Tracked] ref Engine.Dimension d)
        {
            return new float[4] { d.X, d.Y, d.W, d.H };
        }

        private float[] ToArray([Tracked] ref Vector2 v)
        {
            return new float[2] { v.X, v.Y };
        }

        /// <summary>
        /// Requires at least four values; extra values are ignored.
        /// </summary>
        private Engine.Dimension ToDimension(float[] values)
        {
            return new Engine.Dimension(values[0], values[1], values[2], values[3]);
        }

        /// <summary>
        /// Requires at least two values; extra values are ignored.
        /// </summary>
        private Vector2 ToVector2(float[] values)
        {
            return new Vector2(values[0], values[1]);
        }

        /// <summary>
        /// Adds a New Picture Set with a Default Stage
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool AddSet(string name)
        {
            PictureSet set = new PictureSet();

            // A non-null name passing StringUtil.a is used; otherwise the name is StringTable.Uy()
            // plus the set count before adding.
            if (name != null && StringUtil.a(name))
            {
                set.name = name;
            }
            else
            {
                set.name = StringTable.Uy() + sets.Count.ToString();
            }

            // The set is marked valid before AddDefaultStage, which rejects any set whose setState
            // is not 101.
            set.setState = SetStateValid;

            // Starts timing at the current host.NX with stage 0 and cycle slot 0.
            ResetState(set.state);

            sets.Add(set);
            // The set is appended first and its default stage added through the list entry, so the
            // result reports whether that stage was created.
            return AddDefaultStage(sets[sets.Count - 1]);
        }

        /// <summary>
        /// Restarts Stage Status of Picture Set
        /// </summary>
        /// <param name="index"></param>
        public void ResetSetState(int index)
        {
            if (index < 0 || index >= sets.Count) { Log.e(StringTable.Uz() + index.ToString() + StringTable.Text34()); return; }

            ResetState(sets[index].state);
        }

        private void ResetState(SetState state)
        {
            // Restarting at stage 0 and slot 0 and stamping host.NX as the change time makes the
            // first stage run its full duration from now.
            state.stageIndex = 0;
            state.cycleIndex = 0;
            state.lastChangeTime = host.NX;
        }
        #endregion

        #region - Stage

        /// <summary>
        /// Adds New Stage with Default Values to End of List in Picture Set
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public bool AddDefaultStage(PictureSet set)
        {
            // Checks the set directly and reports through Log.c before AppendStage repeats the
            // validation.
            if (set == null || set.setState != 101) { Log.c((Log.LogEntry)null); return false; }
            if (!AppendStage(set)) { return false; }

            // AppendStage adds to the end, so the new stage is the last element.
            Stage stage = set.stages[set.stages.Count - 1];

            stage.textureIndex = -1;

            // (0,0,1,1) becomes (-1,-1,2,2) in DrawSet's mapping. transType is left at None, so
            // this area is drawn without movement.
            stage.transition.mainArea = new Engine.Dimension(0, 0, 1, 1);
            stage.texCoords.defaultArea = new Engine.TexCoords(0f, 0f, 1f, 1f);

            stage.rotation.enabled = false;
            stage.rotation.rotType = 0;
            stage.rotation.startAngle = 0;
            stage.rotation.endAngle = 0;
            stage.rotation.rotSpeed = 0;
            stage.rotation.rotSpeedScale = 1;

            stage.alpha.visible = true;
            stage.alpha.fadeInTime = 0;
            stage.alpha.holdTime = 0;
            // A fade-out of 1 with all other times 0 gives a total of 1, so in a multi-stage set
            // each default stage lasts 1 unit of host.NX and DrawSet's fade-out starts at
            // lastChangeTime + 1 - 0 - 1, ramping alpha down over the whole stage.
            stage.alpha.fadeOutTime = 1;
            stage.alpha.endTime = 0;
            stage.alpha.alphaLevel = 1;
            stage.alpha.blendType = 0;
            stage.alpha.throbOn = false;
            stage.alpha.throbMinLevel = 0;
            stage.alpha.throbSpeed = 0.5f;
            stage.alpha.throbMult = 1;

            // With useDefault and tile (1,1), UpdateTexCoords starts the runtime coordinates at
            // (0,0,1,1).
            stage.texCoords.useDefault = true;
            stage.texCoords.tileArea = new Engine.TexCoords(0f, 0f, 1f, 1f);
            stage.texCoords.tile = new Vector2(1f, 1f);
            stage.texCoords.move = false;
            stage.texCoords.moveSpeed = Vector2.Zero;

            // Runtime is rebuilt from the defaults just set, replacing whatever state AppendStage
            // left.
            InitStageRuntime(stage);

            return true;
        }

        /// <summary>
        /// Initializes Per Frame Data of Stage
        /// </summary>
        /// <param name="stage"></param>
        public void InitStageRuntime(Stage stage)
        {
            // A null stage is reported through Log.B and nothing changes.
            if (stage == null) { Log.B((Log.LogEntry)null); return; }

            StageRuntime runtime = stage.runtime;

            runtime.moveState.progress = 0;
            runtime.moveState.direction = 1; // 1 = Forwards, -1 = Backwards
            // Motion starts at the main area going forwards, so a draw before any update shows
            // mainArea.
            runtime.moveState.currentArea = new Engine.Dimension(ref stage.transition.mainArea);

            // Rotation restarts at startAngle going forwards.
            runtime.rotateState.angle = stage.rotation.startAngle;
            runtime.rotateState.direction = 1; // 1 = Forwards, -1 = Backwards

            // Throb restarts at level 0; while throbbing is on, DrawSet multiplies alphaLevel by
            // this level, so the picture stays transparent until the first update.
            runtime.alphaState.throbLevel = 0;
            runtime.alphaState.throbTime = 0;

            // Must follow any change to the alpha times, since stage timing and fades read only
            // the computed arrays, not AlphaConfig.
            ComputeAlphaTimes(ref stage.alpha, ref runtime.alphaState);

            UpdateTexCoords(ref stage);
            // Only Random transitions receive an offset; other types return at once.
            UpdateRandomOffset(ref stage.transition, ref runtime.moveState);
        }

        /// <summary>
        /// Calculates Alpha Times of Stage
        /// </summary>
        /// <param name="config"></param>
        /// <param name="state"></param>
        public void ComputeAlphaTimes([Tracked] ref AlphaConfig config, ref AlphaState state)
        {
            if (config == null || state == null) { Log.B((Log.LogEntry)null); return; }

            // Slot 0 keeps the configured times unchanged.
            for (int i = 0; i < 2; i++)
            {
                state.fadeInTimes[i] = config.fadeInTime;
                state.holdTimes[i] = config.holdTime;
                state.fadeOutTimes[i] = config.fadeOutTime;
                state.endTimes[i] = config.endTime;
            }

            // Slot 1 caps each time above 5 at 5, then divides by 10 when the original is above
            // 10. Examples: 3 gives 3, 7 gives 5, 12 gives 0.5 and 20 gives 0.5.
            if (config.fadeInTime > 5f) { state.fadeInTimes[1] = 5f; }
            if (config.holdTime > 5f) { state.holdTimes[1] = 5f; }
            if (config.fadeOutTime > 5f) { state.fadeOutTimes[1] = 5f; }
            if (config.endTime > 5f) { state.endTimes[1] = 5f; }

            if (config.fadeInTime > 10f) { state.fadeInTimes[1] /= 10f; }
            if (config.holdTime > 10f) { state.holdTimes[1] /= 10f; }
            if (config.fadeOutTime > 10f) { state.fadeOutTimes[1] /= 10f; }
            if (config.endTime > 10f) { state.endTimes[1] /= 10f; }

            // Totals sum the four parts per slot; fade in 2, hold 3, fade out 20, end 0 gives 25
            // in slot 0 and 2 + 3 + 0.5 + 0 = 5.5 in slot 1.
            for (int i = 0; i < 2; i++)
            {
                state.totalTimes[i] = state.fadeOutTimes[i] + state.fadeInTimes[i] + state.holdTimes[i] + state.endTimes[i];
            }
        }

        /// <summary>
        /// Sets Current TexCoords of Stage
        /// </summary>
        /// <param name="setIndex"></param>
        /// <param name="stageIndex"></param>
        public void UpdateStageTexCoords(int setIndex, int stageIndex)
        {
            // Out-of-range set or stage indexes are logged and nothing changes; otherwise the
            // stage gets the same treatment as in UpdateTexCoords.
            if (setIndex < 0 || setIndex >= sets.Count) { Log.e(StringTable.uA() + setIndex.ToString()); return; }
            if (stageIndex < 0 || stageIndex >= sets[setIndex].stages.Count) { Log.e(StringTable.ua() + stageIndex.ToString()); return; }

            Stage stage = sets[setIndex].stages[stageIndex];

            if (stage.texCoords.useDefault == true)
            {
                stage.runtime.texCoordState.texCoords = new Engine.TexCoords(0, 0, stage.texCoords.tile.X, stage.texCoords.tile.Y);
            }
            else
            {
                stage.runtime.texCoordState.texCoords = new Engine.TexCoords(ref stage.texCoords.tileArea);
            }
        }

        /// <summary>
        /// Sets Current TexCoords of Stage
        /// </summary>
        /// <param name="stage"></param>
        public void UpdateTexCoords(ref Stage stage)
        {
            if (stage == null) { Log.B((Log.LogEntry)null); return; }

            // useDefault starts at (0, 0, tile.X, tile.Y), e.g. tile (2, 3) gives (0, 0, 2, 3);
            // otherwise the coordinates are built from tileArea.
            if (stage.texCoords.useDefault == true)
            {
                stage.runtime.texCoordState.texCoords = new Engine.TexCoords(0, 0, stage.texCoords.tile.X, stage.texCoords.tile.Y);
            }
            else
            {
                stage.runtime.texCoordState.texCoords = new Engine.TexCoords(ref stage.texCoords.tileArea);
            }
        }

        /// <summary>
        /// Bounds are randomArea.X and randomArea.X + randomArea.W - mainArea.W, handed to
        /// RandomHelper.A; randomArea X 0 W 1 with mainArea W 0.25 gives 0 and 0.75. Y uses the
        /// heights the same way. Called at stage initialisation and whenever the throb reports a
        /// wrap.
        /// </summary>
        public void UpdateRandomOffset([Tracked] ref TransitionConfig config, ref MoveState state)
        {
            if (config == null || state == null) { Log.B((Log.LogEntry)null); return; }
            if (config.transType != TransitionType.Random) { return; }

            state.randomOffset.X = RandomHelper.A(config.randomArea.X, config.randomArea.X + config.randomArea.W - config.mainArea.W, false);
            state.randomOffset.Y = RandomHelper.A(config.randomArea.Y, config.randomArea.Y + config.randomArea.H - config.mainArea.H, false);
        }

        #endregion

        #region - Delete

        // Deletes Stage from Picture Set
        public bool RemoveStage(PictureSet set, int index)
        {
            // The set must be valid and non-empty and the index in range; failures are logged and
            // return false.
            if (!ValidateSet(set, false)) { return false; }

            if (index < 0 || index >= set.stages.Count) { Log.e(StringTable.uB() + index.ToString() + StringTable.Text34()); return false; }

            // Every loader is released before the stage list changes and, if textures were loaded,
            // all are reloaded, so which textures hold loaders matches the stages that remain.
            bool wasLoaded = IsLoaded();

            UnloadTextures();

            // With one stage the index must be 0, so clearing equals removing it; the set is then
            // empty, GetSet returns null for it, and it is skipped when drawing and when scanning
            // for used textures.
            if (set.stages.Count == 1)
            {
                set.stages.Clear();
            }
            else
            {
                set.stages.RemoveAt(index);
            }

            if (wasLoaded == true) { LoadTextures(); }

            return true;
        }

        // Deletes Picture Set
        public bool RemoveSet(int index)
        {
            // Same unload-and-reload pattern as RemoveStage; the set's stages are cleared before
            // the set is removed, and later sets shift down by one index.
            if (index < 0 || index >= sets.Count) { Log.e(StringTable.Uz() + index.ToString() + StringTable.Text34()); return false; }

            bool wasLoaded = IsLoaded();

            UnloadTextures();

            if (sets.Count == 1)
            {
                ClearSetStages(0);
                sets.Clear();
            }
            else
            {
                ClearSetStages(index);
                sets.RemoveAt(index);
            }

            if (wasLoaded == true) { LoadTextures(); }

            return true;
        }
        #endregion
        #endregion

        #region - Textures

        #region - Get

        // Adds Texture
        public bool AddTexture(string directory, string fileName)
        {
            // The path is built only to check that the file exists: directory if it passes
            // StringUtil.a, else basePath, else the bare name. A missing file returns false
            // without adding.
            if (fileName == null || StringUtil.A(fileName)) { Log.e(StringTable.eC()); return false; }

            string path;
            if (StringUtil.a(directory))
            {
                path = directory + StringTable.Text196() + fileName;
            }
            else if (StringUtil.a(basePath))
            {
                path = basePath + StringTable.Text196() + fileName;
            }
            else
            {
                path = fileName;
            }
            if (StorageFile.FileExists(path, true) == false) { return false; }

            // The entry stores the directory as given, not the fallback used above, so
            // LoadTextures applies the same fallback when it builds its own path.
            TextureEntry entry = new TextureEntry()
            {
                Directory = directory,
                FileName = fileName
            };
            textures.Add(entry);
            // When textures are already loaded, all are unloaded and reloaded so the new entry can
            // get a loader if a visible stage uses it.
            if (texturesLoaded == true)
            {
                UnloadTextures();
                LoadTextures();
            }

            return true;
        }

        // Deletes Texture in List
        public bool RemoveTexture(int index)
        {
            if (textures == null) { Log.e(StringTable.ub()); return false; }

            if (index < 0 || index >= textures.Count) { Log.e(StringTable.uC() + index.ToString() + StringTable.Text34()); return false; }

            bool wasLoaded = texturesLoaded;

            UnloadTextures();

            // Stage indexes are renumbered before the entry is removed: indexes above the removed
            // one move down by one and ones equal to it become -1. Removing index 1 turns 2 into
            // 1, 1 into -1 and leaves 0 as it is.
            for (int setIndex = 0; setIndex < GetSetCount(); setIndex++)
            {
                for (int stageIndex = 0; stageIndex < GetStageCount(sets[setIndex]); stageIndex++)
                {
                    Stage stage = GetStage(sets[setIndex], stageIndex);

                    if (stage != null)
                    {
                        if (stage.textureIndex > index)
                        {
                            stage.textureIndex--;
                        }
                        else if (stage.textureIndex == index)
                        {
                            stage.textureIndex = -1;
                        }
                    }
                }
            }

            textures.RemoveAt(index);

            if (wasLoaded == true) { LoadTextures(); }

            return true;
        }

        public int GetTextureCount()
        {
            return textures.Count;
        }

        public TextureEntry GetTexture(int index)
        {
            if (index < 0 || index >= textures.Count) { Log.e(StringTable.uC() + index.ToString() + StringTable.Text34()); return null; }

            return textures[index];
        }

        public int GetSetCount()
        {
            return sets.Count;
        }

        public PictureSet GetSet(int index)
        {
            if (index < 0 || index >= sets.Count) { Log.e(StringTable.Uz() + index.ToString() + StringTable.Text34()); return null; }
            // Empty sets are logged and return null; LoadTextures and DrawSet rely on this to skip
            // them.
            if (sets[index].stages.Count < 1) { Log.e(StringTable.uc() + index.ToString() + StringTable.uD()); return null; }

            return sets[index];
        }

        public SetState GetSetState(int index)
        {
            // Unlike GetSet, an empty set's state is still returned.
            if (index < 0 || index >= sets.Count) { Log.e(StringTable.Uz() + index.ToString() + StringTable.Text34()); return null; }

            return sets[index].state;
        }

        public int GetStageCount(PictureSet set)
        {
            // A null set is reported and counts as 0 stages.
            if (set == null) { Log.B((Log.LogEntry)null); return 0; }
            return set.stages.Count;
        }

        public Stage GetStage(PictureSet set, int index)
        {
            if (set == null) { Log.B((Log.LogEntry)null); return null; }
            if (index < 0 || index >= set.stages.Count) { Log.e(StringTable.uB() + index.ToString() + StringTable.Text34()); return null; }

            return set.stages[index];
        }

        public StageRuntime GetStageRuntime(PictureSet set, int index)
        {
            if (set == null) { Log.B((Log.LogEntry)null); return null; }
            if (index < 0 || index >= set.stages.Count) { Log.e(StringTable.uB() + index.ToString() + StringTable.Text34()); return null; }

            return set.stages[index].runtime;
        }
        #endregion

        #region - Load and Unload

        /// <summary>
        /// Loads Textures List
        /// </summary>
        /// <returns></returns>
        public bool LoadTextures()
        {
            bool result = true;

            // An empty texture list returns true at once and leaves texturesLoaded unchanged.
            if (textures.Count < 1)
            {
                return true;
            }

            // Loading while already loaded is logged but continues; entries that already have a
            // loader reuse it.
            if (texturesLoaded == true)
            {
                Log.e(StringTable.ud());
            }

            for (int texIndex = 0; texIndex < textures.Count; texIndex++)
            {
                TextureEntry entry = textures[texIndex];

                // An entry whose FileName fails StringUtil.a is logged and counts as a failure,
                // but the other entries are still processed.
                if (StringUtil.a(entry.FileName))
                {
                    // Checks Whether a Visible Stage Uses the Texture

                    bool used = false;

                    // A texture is loaded only if at least one stage referring to it is visible; a
                    // later stage with lockAlpha takes stage 0's visible flag, matching how
                    // DrawSet picks its alpha settings. Empty sets are skipped because GetSet
                    // returns null for them.
                    for (int setIndex = 0; setIndex < sets.Count; setIndex++)
                    {
                        PictureSet set = GetSet(setIndex);

                        if (set != null)
                        {
                            for (int stageIndex = 0; stageIndex < set.stages.Count; stageIndex++)
                            {
                                Stage stage = set.stages[stageIndex];

                                if (stage.textureIndex == texIndex)
                                {
                                    bool visible;

                                    if (stageIndex == 0 || stage.lockAlpha == false)
                                    {
                                        visible = stage.alpha.visible;
                                    }
                                    else
                                    {
                                        visible = set.stages[0].alpha.visible;
                                    }

                                    if (visible == true)
                                    {
                                        used = true;
                                        // Setting both loop counters to their limits ends both
                                        // loops after the first match.
                                        stageIndex = set.stages.Count;
                                        setIndex = sets.Count;
                                    }
                                }
                            }
                        }
                    }

                    // Loads Textures That Are Used by a Visible Stage
                    if (used == true)
                    {
                        // Compares the last four characters of the file name, ignoring case, with
                        // two StringTable values; the result selects which flag and LoadMode are
                        // passed to the loader. Names of four characters or fewer never match.
                        bool matchesExtension = false;
                        int length = entry.FileName.Length;

                        if (length > 4 && (entry.FileName.Substring(length - 4).Equals(StringTable.Text190(), StringComparison.OrdinalIgnoreCase)
                            || entry.FileName.Substring(length - 4).Equals(StringTable.Text189(), StringComparison.OrdinalIgnoreCase)))
                        {
                            matchesExtension = true;
                        }

                        string path = null;

                        // With a resolver, directory precedence is entry.Directory, then a
                        // non-null basePath, then null, and a resolver result failing
                        // StringUtil.A's check is logged as a failure. Without one, the path is
                        // joined the same way as in AddTexture.
                        if (pathResolver != null)
                        {
                            if (StringUtil.a(entry.Directory))
                            {
                                path = pathResolver(entry.Directory, entry.FileName);
                            }
                            else if (basePath != null) 
                            {
                                path = pathResolver(basePath, entry.FileName);
                            }
                            else
                            {
                                path = pathResolver(null, entry.FileName);
                            }

                            if (StringUtil.A(path))
                            {
                                Log.e(StringTable.uE() + entry.FileName + StringTable.Text174());
                                result = false;
                            }
                        }
                        else if (StringUtil.a(entry.Directory))
                        {
                            path = entry.Directory + StringTable.Text196() + entry.FileName;
                        }
                        else if (StringUtil.a(basePath))
                        {
                            path = basePath + StringTable.Text196() + entry.FileName;
                        }
                        else
                        {
                            path = entry.FileName;
                        }

                        // A path failing StringUtil.a skips this entry; only the resolver case
                        // logs for it above.
                        if (StringUtil.a(path))
                        {
                            if (StorageFile.FileExists(path, true))
                            {
                                // One loader per entry, created on first need and dropped only by
                                // UnloadTextures.
                                if (entry.loader == null) { entry.loader = new AssetLoader(host, StringTable.ue(), false); }

                                if (matchesExtension == true)
                                {
                                    entry.loader.A(path, true, AssetLoader.LoadMode.aXY);
                                }
                                else
                                {
                                    entry.loader.A(path, false, AssetLoader.LoadMode.axb);
                                }

                                // loader.g() returning false marks the result as failed; the
                                // loader is kept either way.
                                if (!entry.loader.g())
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
                else
                {
                    Log.e(StringTable.EU());
                    result = false;
                }
            }

            // The flag is set even when some entries failed; the return value reports failures.
            // Unused textures stay without a loader and DrawSet skips stages whose entry has none,
            // so a stage made visible afterwards needs an unload and reload to be drawn.
            texturesLoaded = true;

            return result;
        }

        public void UnloadTextures()
        {
            // Does nothing unless textures are marked loaded, so a second call returns at once.
            if (!texturesLoaded)
            {
                return;
            }

            for (int index = 0; index < textures.Count; index++)
            {
                TextureEntry entry = textures[index];

                if (entry.loader != null)
                {
                    // loader.e() is called and the reference dropped, so LoadTextures creates a
                    // new loader next time.
                    entry.loader.e();
                    entry.loader = null;
                }
            }
            texturesLoaded = false;
        }
        #endregion
        #endregion

        #region - Update

        /// <summary>
        /// Updates Animations of All Picture Sets
        /// </summary>
        public void UpdateAnimations(float timeScale = 1f)
        {
            // Every speed below is multiplied by delta, so a timeScale of 0.5 halves all motion
            // for this update.
            float delta = host.NY * timeScale; // Factor by Time in Seconds

            // The set count is read once at the start of the pass.
            for (int count = this.sets.Count, setIndex = 0; setIndex < count; setIndex++)
            {
                PictureSet set = sets[setIndex];
                SetState state = set.state;

                // Error Checker
                if (state.stageIndex >= 0 && state.stageIndex < set.stages.Count)
                {
                    #region - Variables

                    TransitionConfig transition; // Transition
                    MoveState moveState;
                    RotationConfig rotation; // Rotation
                    RotateState rotateState;
                    AlphaConfig alpha; // Alpha
                    AlphaState alphaState;
                    TexCoordConfig texCoords; // TexCoords
                    TexCoordState texCoordState;

                    // Stage and runtime are re-read after a stage change below.
                    Stage stage = set.stages[state.stageIndex];
                    StageRuntime runtime = set.stages[state.stageIndex].runtime;

                    #endregion

                    #region Stage Changes

                    if (set.stages.Count > 1)
                    {
                        // Stage timing uses stage 0's alpha times when the current stage locks
                        // alpha, so such a stage lasts as long as stage 0.
                        if (state.stageIndex > 0 && stage.lockAlpha == true)
                        {
                            alphaState = set.stages[0].runtime.alphaState;
                        }
                        else
                        {
                            alphaState = runtime.alphaState;
                        }

                        // Changes to Next Stage When Time of Current Stage Has Passed
                        if (host.NX >= state.lastChangeTime + alphaState.totalTimes[state.cycleIndex])
                        {
                            // The next stage starts once host.NX reaches lastChangeTime +
                            // totalTimes[cycleIndex]; started at 10 with a total of 1, it changes
                            // at 11 or later. lastChangeTime becomes the current host.NX rather
                            // than 11, so lateness is not carried over, and at most one stage
                            // advances per update.
                            state.lastChangeTime = host.NX;
                            state.stageIndex++;

                            // if Ran Out of Stages, Return to Stage 0
                            if (state.stageIndex >= set.stages.Count)
                            {
                                // After the last stage, playback returns to stage 0.
                                state.stageIndex = 0;
                            }
                            
                            stage = set.stages[state.stageIndex];
                            runtime = set.stages[state.stageIndex].runtime;
                        }

                        // Stage 0 uses its own settings; only later stages look at the lock flags,
                        // each group on its own.
                        if (state.stageIndex > 0)
                        {
                            if (stage.lockArea == true)
                            {
                                transition = set.stages[0].transition;
                                moveState = set.stages[0].runtime.moveState;
                            }
                            else
                            {
                                transition = stage.transition;
                                moveState = runtime.moveState;
                            }
                            if (stage.lockRotation == true)
                            {
                                rotation = set.stages[0].rotation;
                                rotateState = set.stages[0].runtime.rotateState;
                            }
                            else
                            {
                                rotation = stage.rotation;
                                rotateState = runtime.rotateState;
                            }
                            if (stage.lockAlpha == true)
                            {
                                alpha = set.stages[0].alpha;
                                alphaState = set.stages[0].runtime.alphaState;
                            }
                            else
                            {
                                alpha = stage.alpha;
                                alphaState = runtime.alphaState;
                            }
                            if (stage.lockTexCoords == true)
                            {
                                texCoords = set.stages[0].texCoords;
                                texCoordState = set.stages[0].runtime.texCoordState;
                            }
                            else
                            {
                                texCoords = stage.texCoords;
                                texCoordState = runtime.texCoordState;
                            }
                        }
                        else
                        {
                            transition = stage.transition;
                            moveState = runtime.moveState;
                            rotation = stage.rotation;
                            rotateState = runtime.rotateState;
                            alpha = stage.alpha;
                            alphaState = runtime.alphaState;
                            texCoords = stage.texCoords;
                            texCoordState = runtime.texCoordState;
                        }
                    }
                    else
                    {
                        // A set with one stage never changes stage and ignores its lock flags.
                        transition = stage.transition;
                        moveState = runtime.moveState;
                        rotation = stage.rotation;
                        rotateState = runtime.rotateState;
                        alpha = stage.alpha;
                        alphaState = runtime.alphaState;
                        texCoords = stage.texCoords;
                        texCoordState = runtime.texCoordState;
                    }

                    #endregion

                    #region Transition

                    // None (0) leaves progress and currentArea untouched; negative values from a
                    // file also skip this block.
                    if (transition.transType > 0)
                    {
                        if (transition.transType == TransitionType.Repeat)
                        {
                            // Repeat wraps by subtracting 1: progress 0.9 plus a step of 0.25
                            // becomes 1.15 and then 0.15.
                            moveState.progress += transition.speed * transition.speedScale * delta;

                            if (moveState.progress >= 1)
                            {
                                moveState.progress--;
                            }
                        }
                        else if (transition.transType != TransitionType.Random)
                        {
                            // Once and Sine ping-pong: progress clamps to 1 and turns back, then
                            // clamps to 0 and turns forward, e.g. 0.95 plus 0.1 becomes 1 with
                            // direction -1.
                            if (moveState.direction >= 0) // Forwards
                            {
                                moveState.progress += transition.speed * transition.speedScale * delta;
                                if (moveState.progress >= 1)
                                {
                                    moveState.progress = 1;
                                    moveState.direction = -1;
                                }
                            }
                            else if (moveState.direction < 0) // Backwards
                            {
                                moveState.progress -= transition.speed * transition.speedScale * delta;
                                if (moveState.progress <= 0)
                                {
                                    moveState.progress = 0;
                                    moveState.direction = 1;
                                }
                            }
                        }

                        // Runs for Random as well, which reads alphaState.throbLevel; the throb is
                        // advanced further below, so the area uses the previous update's level.
                        UpdateTransitionArea(transition, moveState, alphaState);
                    }

                    #endregion

                    #region Rotation

                    if (rotation.enabled == true)
                    {
                        if (rotation.rotType > 0)
                        {
                            // Continuous Rotation
                            if (rotation.rotType <= 2)
                            {
                                rotateState.angle += rotation.rotSpeed * rotation.rotSpeedScale * delta;

                                // Type 1 example: start 0, end 90, step 45 goes 0, 45, then
                                // reaches 90 and jumps back to 0.
                                if (rotation.rotType == 1) // Start Angle to End Angle
                                {
                                    if (rotateState.angle >= rotation.endAngle)
                                    {
                                        rotateState.angle = rotation.startAngle;
                                    }
                                }
                                else if (rotateState.angle >= 360) // Full Circle
                                {
                                    // Type 2 wraps at 360 by subtracting once: 350 plus 20 gives
                                    // 370 and then 10.
                                    rotateState.angle -= 360;
                                }
                            }
                            // Ping-Pong Rotation (Back and Forth Between Start and End Angle)
                            else if (rotation.rotType == 3)
                            {
                                // Type 3 handles either order of the two angles: going forward it
                                // stops at whichever angle is larger and going back at whichever
                                // is smaller, reversing direction at each.
                                if (rotateState.direction >= 0)
                                {
                                    rotateState.angle += rotation.rotSpeed * rotation.rotSpeedScale * delta;

                                    if (rotation.endAngle > rotation.startAngle && rotateState.angle >= rotation.endAngle)
                                    {
                                        rotateState.angle = rotation.endAngle;
                                        rotateState.direction = -1;
                                    }
                                    else if (rotation.startAngle > rotation.endAngle && rotateState.angle >= rotation.startAngle)
                                    {
                                        rotateState.angle = rotation.startAngle;
                                        rotateState.direction = -1;
                                    }
                                }
                                else
                                {
                                    rotateState.angle -= rotation.rotSpeed * rotation.rotSpeedScale * delta;

                                    if (rotation.startAngle < rotation.endAngle && rotateState.angle <= rotation.startAngle)
                                    {
                                        rotateState.angle = rotation.startAngle;
                                        rotateState.direction = 1;
                                    }
                                    else if (rotation.endAngle < rotation.startAngle && rotateState.angle <= rotation.endAngle)
                                    {
                                        rotateState.angle = rotation.endAngle;
                                        rotateState.direction = 1;
                                    }
                                }
                            }
                            // Smooth Rotation
                            else if (rotation.endAngle != rotation.startAngle)
                            {
                                float range = Interpolation.A(rotation.endAngle - rotation.startAngle);

                                if (rotateState.direction >= 0)
                                {
                                    // phase turns back once it passes 1 or 0; since it is not
                                    // clamped, it may end an update slightly outside that range.
                                    rotateState.phase += rotation.rotSpeed * rotation.rotSpeedScale * delta / range;
                                    if (rotateState.phase >= 1)
                                    {
                                        rotateState.direction = -1;
                                    }
                                }
                                else
                                {
                                    rotateState.phase -= rotation.rotSpeed * rotation.rotSpeedScale * delta / range;
                                    if (rotateState.phase <= 0)
                                    {
                                        rotateState.direction = 1;
                                    }
                                }

                                float factor;

                                // factor traces two sine cycles as phase runs from 0 to 1: phase 0
                                // gives 0.5, 0.125 gives 1, 0.375 gives 0, 0.5 gives 0.5, 0.625
                                // gives 1, 0.875 gives 0 and 1 gives 0.5.
                                if (rotateState.phase < 0.5f)
                                {
                                    factor = 0.5f - (float)Math.Sin(((1 - rotateState.phase * 2) * MathHelper.TwoPi)) * 0.5f;
                                }
                                else
                                {
                                    factor = (float)Math.Sin(((rotateState.phase - 0.5f) * 2 * MathHelper.TwoPi)) * 0.5f + 0.5f;
                                }

                                // The angle is the smaller angle plus span times factor: with 0
                                // and 90, factor 1 gives 90, 0.5 gives 45 and 0 gives 0.
                                if (rotation.endAngle > rotation.startAngle)
                                {
                                    rotateState.angle = (rotation.endAngle - rotation.startAngle) * factor + rotation.startAngle;
                                }
                                else
                                {
                                    rotateState.angle = (rotation.startAngle - rotation.endAngle) * factor + rotation.endAngle;
                                }
                            }
                            else
                            {
                                // With equal angles there is nothing to ease, so the angle is held
                                // at startAngle.
                                rotateState.angle = rotation.startAngle;
                            }
                        }
                        // Resets to Start Angle
                        else
                        {
                            // rotType 0 or below holds the start angle.
                            if (rotateState.angle != rotation.startAngle) { rotateState.angle = rotation.startAngle; }
                        }
                    }

                    #endregion

                    #region Alpha

                    if (alpha.throbOn == true) // Alpha Throb On
                    {
                        bool wrapped;

                        // throbLevel is the RandomHelper.A result scaled by alphaLevel -
                        // throbMinLevel and offset by throbMinLevel; a result of 0.5 with
                        // alphaLevel 1 and minimum 0.2 gives 0.6. throbTime is passed by reference
                        // with a step of delta * throbSpeed * throbMult.
                        alphaState.throbLevel = RandomHelper.A(ref alphaState.throbTime, delta * alpha.throbSpeed * alpha.throbMult, out wrapped) * (alpha.alphaLevel - alpha.throbMinLevel) + alpha.throbMinLevel;

                        if (wrapped)
                        {
                            // Each reported wrap picks a new random position, which only has an
                            // effect for Random transitions.
                            UpdateRandomOffset(ref transition, ref moveState);
                        }
                    }

                    #endregion

                    #region TexCoords
                    
                    if (texCoords.move == true)
                    {
                        if (texCoords.moveSpeed.X != 0)
                        {
                            // The shift per update is moveSpeed.X * delta * tile.X, so a larger
                            // tile count moves faster in texture units.
                            texCoordState.texCoords.TU1 += texCoords.moveSpeed.X * delta * texCoords.tile.X;

                            // In default mode TU1 is wrapped by one unit into 0 to 1 (0.95 + 0.1
                            // becomes 0.05, -0.05 becomes 0.95) and TU2 keeps a width of tile.X.
                            if (texCoords.useDefault == true)
                            {
                                if (texCoordState.texCoords.TU1 >= 1)
                                {
                                    texCoordState.texCoords.TU1--;
                                }
                                else if (texCoordState.texCoords.TU1 < 0)
                                {
                                    texCoordState.texCoords.TU1++;
                                }

                                texCoordState.texCoords.TU2 = texCoordState.texCoords.TU1 + texCoords.tile.X;

                            }
                            else
                            {
                                // Otherwise the width is the tileArea width times tile.X, e.g.
                                // tileArea 0.2 to 0.4 with tile.X 2 gives TU2 = TU1 + 0.4; once
                                // TU1 passes tileArea.TU2 both ends go back to tileArea.
                                texCoordState.texCoords.TU2 = texCoordState.texCoords.TU1 + (texCoords.tileArea.TU2 - texCoords.tileArea.TU1) * texCoords.tile.X;

                                if (texCoordState.texCoords.TU1 > texCoords.tileArea.TU2)
                                {
                                    texCoordState.texCoords.TU1 = texCoords.tileArea.TU1;
                                    texCoordState.texCoords.TU2 = texCoords.tileArea.TU2;
                                }
                            }
                        }

                        if (texCoords.moveSpeed.Y != 0)
                        {
                            // The vertical axis follows the same rules with TV, moveSpeed.Y and
                            // tile.Y.
                            texCoordState.texCoords.TV1 += texCoords.moveSpeed.Y * delta * texCoords.tile.Y;

                            if (texCoords.useDefault == true)
                            {
                                if (texCoordState.texCoords.TV1 >= 1)
                                {
                                    texCoordState.texCoords.TV1--;
                                }
                                else if (texCoordState.texCoords.TV1 < 0)
                                {
                                    texCoordState.texCoords.TV1++;
                                }

                                texCoordState.texCoords.TV2 = texCoordState.texCoords.TV1 + texCoords.tile.Y;

                            }
                            else
                            {
                                texCoordState.texCoords.TV2 = texCoordState.texCoords.TV1 + (texCoords.tileArea.TV2 - texCoords.tileArea.TV1) * texCoords.tile.Y;

                                if (texCoordState.texCoords.TV1 > texCoords.tileArea.TV2)
                                {
                                    texCoordState.texCoords.TV1 = texCoords.tileArea.TV1;
                                    texCoordState.texCoords.TV2 = texCoords.tileArea.TV2;
                                }
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Calculates Current Screen Area of a Transition
        /// </summary>
        /// <param name="config"></param>
        /// <param name="state"></param>
        /// <param name="alphaState"></param>
        public void UpdateTransitionArea(TransitionConfig config, MoveState state, AlphaState alphaState)
        {
            // A null config or state is reported and currentArea is left unchanged; alphaState is
            // only read for Random.
            if (config == null || state == null) { Log.B((Log.LogEntry)null); return; }

            if (config.transType == TransitionType.Sine)
            {
                float factor;
                // Same two-cycle sine factor as smooth rotation: progress 0 gives 0.5, 0.125 gives
                // 1, 0.375 gives 0 and 0.625 gives 1; this factor, not progress, goes to
                // Interpolation.A with mainArea and endArea.
                if (state.progress < 0.5f)
                {
                    factor = 0.5f - (float)Math.Sin(((1 - state.progress * 2) * MathHelper.TwoPi)) * 0.5f;
                }
                else
                {
                    factor = (float)Math.Sin(((state.progress - 0.5f) * 2 * MathHelper.TwoPi)) * 0.5f + 0.5f;
                }

                state.currentArea = Interpolation.A(ref config.mainArea, ref config.endArea, factor);
            }
            else if (config.transType == TransitionType.Random)
            {
                // Random uses the throb level as the factor, then replaces X and Y with the random
                // offset, so only W and H come from the interpolation.
                float factor = alphaState.throbLevel;
                state.currentArea = Interpolation.A(ref config.mainArea, ref config.endArea, factor);

                state.currentArea.X = state.randomOffset.X;
                state.currentArea.Y = state.randomOffset.Y;
            }
            else
            {
                // Repeat and Once pass progress unchanged.
                state.currentArea = Interpolation.A(ref config.mainArea, ref config.endArea, state.progress);
            }
        }

        /// <summary>
        /// Sets Current Stage and Restarts its Timing
        /// </summary>
        /// <param name="setIndex"></param>
        /// <param name="stageIndex"></param>
        public void SetCurrentStage(int setIndex, int stageIndex)
        {
            // Only the set index is checked; an out-of-range stage index is stored and the set is
            // then skipped by UpdateAnimations and DrawSet. cycleIndex is kept, and timing
            // restarts from the current host.NX.
            if (setIndex < 0 || setIndex >= sets.Count) { Log.e(StringTable.uA() + setIndex.ToString()); return; }

            sets[setIndex].state.stageIndex = stageIndex;
            sets[setIndex].state.lastChangeTime = host.NX;
        }

        #endregion

        #region - Show

        #region - Public

        // Sets Areas

        public void SetDrawArea([Tracked] ref Engine.Dimension dim)
        {
            // The draw area is only read in DrawSet, so a change takes effect on the next draw.
            drawArea = dim;
        }

        public void SetDrawAreaValues(float x, float y, float width, float height)
        {
            drawArea = new Engine.Dimension(x, y, width, height);
        }

        #endregion

        #region - Drawing

        public void DrawAll()
        {
            // Sets are drawn in list order, so later sets are drawn after earlier ones.
            for (int count = sets.Count, index = 0; index < count; index++)
            {
                DrawSet(index, 1);
            }
        }

        public void DrawAll(float alphaScale)
        {
            // alphaScale is the starting multiplier for every set, which stage fades then reduce
            // further.
            for (int count = sets.Count, index = 0; index < count; index++)
            {
                DrawSet(index, alphaScale);
            }
        }

        private void DrawSet(int index, float alphaScale = 1f)
        {
            // Empty sets make GetSet log and return null, ending the draw.
            PictureSet set = GetSet(index);

            if (set == null)
            {
                return;
            }

            // An out-of-range stageIndex, e.g. after SetCurrentStage or a removal, draws nothing.
            if (sets[index].state.stageIndex < 0 || sets[index].state.stageIndex >= set.stages.Count)
            {
                return;
            }

            #region Variables

            SetState state = set.state;

            TextureEntry entry;

            TransitionConfig transition;
            MoveState moveState;
            RotationConfig rotation;
            RotateState rotateState;
            AlphaConfig alpha;
            AlphaState alphaState;

            TexCoordState texCoordState;

            AssetLoader loader;
            Engine.Dimension? area;

            Viewport? viewport;
            float halfWidth, halfHeight;
            Matrix world, scale;

            #endregion

            #region Values

            Stage stage = set.stages[state.stageIndex];
            StageRuntime runtime = set.stages[state.stageIndex].runtime;

            // Error Checker
            if (stage.textureIndex < 0)
            {
                // A stage with textureIndex -1 draws nothing.
                return;
            }

            // Alpha settings are picked first so an invisible stage returns before any other
            // lookup; a later stage with lockAlpha uses stage 0's visible flag and alpha values.
            if (set.stages.Count > 1 && state.stageIndex > 0)
            {
                if (stage.lockAlpha == true)
                {
                    alpha = set.stages[0].alpha;
                }
                else
                {
                    alpha = stage.alpha;
                }
            }
            else
            {
                alpha = stage.alpha;
            }

            // if It's Off
            if (!alpha.visible)
            {
                return;
            }

            // The remaining groups follow the same lock rules as UpdateAnimations, so drawing
            // reads the state objects that the update wrote.
            if (set.stages.Count > 1 && state.stageIndex > 0)
            {
                if (stage.lockArea == true)
                {
                    transition = set.stages[0].transition;
                    moveState = set.stages[0].runtime.moveState;
                }
                else
                {
                    transition = stage.transition;
                    moveState = runtime.moveState;
                }
                if (stage.lockRotation == true)
                {
                    rotation = set.stages[0].rotation;
                    rotateState = set.stages[0].runtime.rotateState;
                }
                else
                {
                    rotation = stage.rotation;
                    rotateState = runtime.rotateState;
                }
                if (stage.lockAlpha == true)
                {
                    alphaState = set.stages[0].runtime.alphaState;
                }
                else
                {
                    alphaState = runtime.alphaState;
                }
                if (stage.lockTexCoords == true)
                {
                    texCoordState = set.stages[0].runtime.texCoordState;
                }
                else
                {
                    texCoordState = runtime.texCoordState;
                }
            }
            else
            {
                transition = stage.transition;
                moveState = runtime.moveState;
                rotation = stage.rotation;
                rotateState = runtime.rotateState;
                alphaState = runtime.alphaState;
                texCoordState = runtime.texCoordState;
            }

            // Texture

            entry = GetTexture(stage.textureIndex);
            // A texture that failed to load, was skipped as unused or is not loaded yet has no
            // loader, so nothing is drawn; GetTexture logs an index past the list.
            if (entry == null || entry.loader == null)
            {
                return;
            }
            loader = entry.loader;

            // Area

            area = null;
            // Moving transitions use the runtime area and others the configured main area; a width
            // or height of 0 or below leaves area null, which is logged further down and ends the
            // draw before the matrices are built.
            if (transition.transType > 0)
            {
                if (moveState.currentArea.W > 0 && moveState.currentArea.H > 0)
                {
                    area = new Engine.Dimension(ref moveState.currentArea);
                }
            }
            else if (transition.mainArea.W > 0 && transition.mainArea.H > 0)
            {
                area = new Engine.Dimension(ref transition.mainArea);
            }

            // Stage Fading

            if (set.stages.Count > 1)
            {
                // Fades apply only in sets with several stages. Fade in: started at 10 with a
                // fade-in of 2, at host.NX 11 fadeInEnd is 12 and the scale is multiplied by 1 -
                // 1/2 = 0.5.
                if (alphaState.fadeInTimes[state.cycleIndex] > 0)
                {
                    double fadeInEnd = state.lastChangeTime + alphaState.fadeInTimes[state.cycleIndex];

                    if (this.host.NX < fadeInEnd)
                    {
                        alphaScale *= 1 - (float)((fadeInEnd - this.host.NX) / alphaState.fadeInTimes[state.cycleIndex]);
                    }
                }
                if (alphaState.fadeOutTimes[state.cycleIndex] > 0)
                {
                    // The fade out window begins fadeOutTime before the end section, so the fade
                    // out value is used as the length of the fade out ramp.
                    double fadeOutStart = state.lastChangeTime + alphaState.totalTimes[state.cycleIndex] - alphaState.endTimes[state.cycleIndex] - alphaState.fadeOutTimes[state.cycleIndex];

                    // Fade out: started at 10, total 5, end 1, fade-out 2 gives a start of 12, so
                    // at host.NX 13 the scale is multiplied by 1 - 1/2 = 0.5.
                    if (this.host.NX >= fadeOutStart)
                    {
                        alphaScale *= 1 - (float)((this.host.NX - fadeOutStart) / alphaState.fadeOutTimes[state.cycleIndex]);
                    }
                }
                // During the end section nothing shows: with the same numbers, from 14 on the
                // scale becomes 0.
                if (alphaState.endTimes[state.cycleIndex] > 0)
                {
                    double endStart = state.lastChangeTime + alphaState.totalTimes[state.cycleIndex] - alphaState.endTimes[state.cycleIndex];
                    
                    if (this.host.NX >= endStart)
                    {
                        alphaScale = 0;
                    }
                }
            }

            // Alpha

            if (alphaScale == 1)
            {
                // The final alpha is alphaLevel, times throbLevel when throbbing, times alphaScale
                // when that is not 1; e.g. 0.8 * 0.5 * 0.5 = 0.2. loader.A receives it, then the
                // runtime texture coordinates.
                if (alpha.throbOn == true)
                {
                    loader.A(alpha.alphaLevel * alphaState.throbLevel);
                }
                else
                {
                    loader.A(alpha.alphaLevel);
                }
            }
            else
            {
                if (alpha.throbOn == true)
                {
                    loader.A(alpha.alphaLevel * alphaState.throbLevel * alphaScale);
                }
                else
                {
                    loader.A(alpha.alphaLevel * alphaScale);
                }
            }

            // TexCoords

            loader.A(ref texCoordState.texCoords);

            // Alpha Blend Type

            if (alpha.blendType > 0)
            {
                // Values 1 to 19 each select a SpriteRenderer mode, 20 is logged and sets no mode,
                // and anything above 20 takes the default branch.
                switch (alpha.blendType)
                {
                    case 1: { host.No.a(SpriteRenderer.BlendMode.atb); break; }
                    case 2: { host.No.a(SpriteRenderer.BlendMode.atC); break; }
                    case 3: { host.No.a(SpriteRenderer.BlendMode.atf); break; }
                    case 4: { host.No.a(SpriteRenderer.BlendMode.atk); break; }
                    case 5: { host.No.a(SpriteRenderer.BlendMode.atE); break; }
                    case 6: { host.No.a(SpriteRenderer.BlendMode.atc); break; }
                    case 7: { host.No.a(SpriteRenderer.BlendMode.atL); break; }
                    case 8: { host.No.a(SpriteRenderer.BlendMode.atl); break; }
                    case 9: { host.No.a(SpriteRenderer.BlendMode.atM); break; }
                    case 10: { host.No.a(SpriteRenderer.BlendMode.atm); break; }
                    case 11: { host.No.a(SpriteRenderer.BlendMode.atN); break; }
                    case 12: { host.No.a(SpriteRenderer.BlendMode.atn); break; }
                    case 13: { host.No.a(SpriteRenderer.BlendMode.atO); break; }
                    case 14: { host.No.a(SpriteRenderer.BlendMode.ato); break; }
                    case 15: { host.No.a(SpriteRenderer.BlendMode.atP); break; }
                    case 16: { host.No.a(SpriteRenderer.BlendMode.atp); break; }
                    case 17: { host.No.a(SpriteRenderer.BlendMode.atQ); break; }
                    case 18: { host.No.a(SpriteRenderer.BlendMode.atq); break; }
                    case 19: { host.No.a(SpriteRenderer.BlendMode.atR); break; }
                    case 20: { Log.e(StringTable.uF()); break; }
                    default: { host.No.a(SpriteRenderer.BlendMode.atr); break; }
                }
            }

            #endregion

            #region Size and Position Calculations

            if (!area.HasValue)
            {
                Log.e(StringTable.uf());
                return;
            }

            // The area is mapped by X*2-1, Y*2-1, W*2, H*2: (0.25, 0.25, 0.5, 0.5) becomes (-0.5,
            // -0.5, 1, 1).
            area = new Engine.Dimension(area.Value.X * 2 - 1, area.Value.Y * 2 - 1, area.Value.W * 2, area.Value.H * 2);

            // The host.No.@as() result picks one of two ways to apply the draw area and to restore
            // afterwards; the viewport is only read when it is false.
            bool fullScreen = host.No.@as();

            viewport = null;

            if (!fullScreen)
            {
                viewport = new Viewport?(host.No.aT());
            }

            if (fullScreen)
            {
                this.host.No.a(ref this.drawArea);
            }
            else
            {
                // drawArea is scaled per axis by host.NO.Rc, then by viewport size over
                // host.NO.A() size, and offset by the viewport origin. Example: X 10, Rc.X 2,
                // viewport width 800 against a width of 400 and viewport X 0 give X 40.
                float x = this.drawArea.X * this.host.NO.Rc.X;
                float y = this.drawArea.Y * this.host.NO.Rc.Y;
                float width = this.drawArea.W * this.host.NO.Rc.X;
                float height = this.drawArea.H * this.host.NO.Rc.Y;
                float scaleW = (float)viewport.Value.Width / (float)host.NO.A().W;
                float scaleH = (float)viewport.Value.Height / (float)host.NO.A().H;
                Engine.Dimension scaledArea = new Engine.Dimension() {
                    X = viewport.Value.X + x * scaleW,
                    Y = viewport.Value.Y + y * scaleH,
                    W = width * scaleW,
                    H = height * scaleH
                };
                host.No.A(ref scaledArea);
            }

            halfWidth = area.Value.W / 2f;
            halfHeight = area.Value.H / 2f;

            // The translation puts the quad's centre at the area centre with Y negated; area
            // (-0.5, -0.5, 1, 1) gives a centre of (0, 0), and (0, -1, 1, 1) gives (0.5, 0.5).
            world = Matrix.CreateTranslation(area.Value.X + halfWidth, -(area.Value.Y + halfHeight), 0);

            scale = Matrix.CreateScale(area.Value.W, area.Value.H, 1);

            if (rotation.enabled == true)
            {
                // The angle is negated and converted from degrees with 0.017453292 before
                // CreateRotationZ; rotation is multiplied before the translation so it turns about
                // the area centre.
                Matrix rotationMatrix = Matrix.CreateRotationZ(-rotateState.angle * 0.017453292f);
                world = Matrix.Multiply(rotationMatrix, world);
            }

            // The scale comes before rotation and translation in this product, so the unit quad
            // drawn at -0.5..0.5 is scaled to the area size first, which keeps rotation about the
            // centre without stretching.
            world = Matrix.Multiply(scale, world);

            #endregion

            #region Layer Show

            // The world matrix is applied before the quad is drawn from -0.5 to 0.5 on both axes,
            // which the scale above stretches to the area size; after drawing, the view is
            // restored the way chosen above.
            host.No.aN();
            host.No.B(ref world);
            host.No.d(false);

            loader.B(-0.5f, -0.5f, 1f, 1f);
            loader.h();

            host.No.P();
            host.No.an();
            // When fullScreen is true host.No.ar() is called; otherwise the viewport read before
            // drawing is passed back.
            if (fullScreen)
            {
                host.No.ar();
            }
            else
            {
                Viewport savedViewport = viewport.Value;
                this.host.No.A(ref savedViewport);
            }

            // Reset to Default Alpha

            if (alpha.blendType > 0)
            {
                // host.No.L() runs only when blendType is above 0, so stages with blend type 0
                // leave the renderer's blend settings as they found them.
                host.No.L();
            }

            #endregion
        }

        #endregion

        #endregion

        public void ClearLog(int index = -1, sbyte level = -1)
        {
            Log.j(null);
        }

        public void Release()
        {
            // Unlike Reset, Release also clears basePath and leaves the draw area unchanged.
            UnloadTextures();
            ClearAll();
            basePath = null;
        }

        ~PictureManager()
        {
            // The finalizer repeats Release; after an explicit Release, UnloadTextures returns at
            // once and ClearAll finds empty lists, so this adds nothing further.
            Release();
        }
    }
    #endregion
}
