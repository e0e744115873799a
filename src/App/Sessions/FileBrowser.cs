/*
 * Runs a file and folder picker on toolkit widgets that the caller hands over through SetWidgets.
 * Open hooks up the callbacks, sizes the drive and file lists and fills the drive slots;
 * LoadDirectory then scans currentPath into a sorted entries list that the list widgets read back
 * through GetDriveItem and GetFileItem. Clicks pass through ClickEntry and ActivateEntry, which go
 * into a directory, climb to the parent through IsValidPath, or report a chosen file to the path,
 * action or notify handler. An edit mode, switched by ToggleEditMode, builds option buttons for
 * cut, copy, paste, delete, rename and new folder; each one confirms through GUI prompts and
 * reloads the listing afterwards. A preview state machine moves one step per UpdateEditState call,
 * and Reset drops every widget reference, so SetWidgets must run again before the next Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Screens2;
using App.Toolkit;
using Core;
using Resources;

namespace App.Sessions
{
    /// <summary>
    /// One instance holds both configuration and per-session state. SetWidgets must succeed before
    /// Open, because Open returns false while gui, workspace, panel or fileList is null. Settings
    /// that Open reads, such as fileListMode, multiSelect and handlePanelKeys, only take effect
    /// when set before it.
    /// </summary>
    public class FileBrowser
    {
        /// <summary>
        /// Outcome passed to the action handler through Finish: Cancel comes from the cancel
        /// button, Activate from the OK button or an opening click on a file, and Refresh from a
        /// non-opening click on a file in double-click mode.
        /// </summary>
        public enum ActionKind : int
        {
            Cancel = 0,
            Activate = 1,
            Refresh = 2,
        }

        /// <summary>
        /// Reason passed to the notify handler: Changed after entering or leaving a directory,
        /// Reset after a drive-list choice, and Navigate when a non-opening click lands on a
        /// directory row.
        /// </summary>
        public enum NotifyKind : int
        {
            Changed = 0,
            Reset = 1,
            Navigate = 2,
        }

        public delegate void ActionHandler(ActionKind kind, object userData);

        public delegate void NotifyHandler(NotifyKind kind, object userData);

        public delegate void PathHandler(string path, object userData);

        public delegate void ToggleHandler(bool editMode, object userData);

        /// <summary>
        /// Called once per file during the second pass of a paste, even when that file's copy or
        /// move failed, with moved false for copy and true for move; a successful rename also
        /// reports through it with moved true.
        /// </summary>
        public delegate void CheckedHandler(bool moved, string source, string target);

        /// <summary>
        /// Row colours that ApplyColours uses: the first pair while browsing and the edit pair
        /// while editMode is on; parent rows get the directory colour of whichever pair is active.
        /// </summary>
        public static readonly Engine.ColourRGB FileColour = new Engine.ColourRGB(1.0f, 1.0f, 1.0f);
        public static readonly Engine.ColourRGB DirectoryColour = new Engine.ColourRGB(1.0f, 1.0f, 0.4f);
        public static readonly Engine.ColourRGB FileEditColour = new Engine.ColourRGB(0.7f, 1.0f, 1.0f);
        public static readonly Engine.ColourRGB DirectoryEditColour = new Engine.ColourRGB(1.0f, 0.8f, 0.5f);

        /// <summary>
        /// A listed row. Besides the three kinds noted on Kind, the value -1 appears on the
        /// synthetic first element of transferList, which holds the source directory of a cut or
        /// copy.
        /// </summary>
        public class Entry
        {
            public TextSetting Text;
            public sbyte Kind; // 0 = file, 1 = directory, 2 = parent directory
        }

        /// <summary>
        /// SetPath and SetRoot reject paths longer than MaxPathLength; MaxSlots is the size of
        /// driveLabels; MaxSelectionHistory limits how many directory levels remember the row that
        /// was opened.
        /// </summary>
        public const int MaxPathLength = 1024;
        public const int MaxSlots = 30;
        public const int MaxSelectionHistory = 20;

        /// <summary>
        /// These indices pick the slot in optionButtons, optionTexts and optionTooltips, and they
        /// are the values HandleCommand switches on; OptionCount also serves as the extra loop
        /// index that places the edit button itself in ToggleEditMode.
        /// </summary>
        public const int OptionCut = 0;
        public const int OptionCopy = 1;
        public const int OptionPaste = 2;
        public const int OptionDelete = 3;
        public const int OptionRename = 4;
        public const int OptionNewFolder = 5;
        public const int OptionCount = 6;

        private Core.DeviceProfile device;
        private DisplayScaler scaler;

        private bool initialized;

        private GuiManager gui;
        private string title;
        private string currentPath;
        private string root;
        /// <summary>
        /// Set only by SetWidgets when an edit button is given. Open registers the edit callback
        /// only when it is set, and UpdateButtons returns early in edit mode without it.
        /// </summary>
        private bool hasEditButton;

        private ActionHandler actionHandler;
        private NotifyHandler notifyHandler;
        private PathHandler pathHandler;
        private ToggleHandler toggleHandler;
        private CheckedHandler checkedHandler;

        private bool editMode;
        /// <summary>
        /// 0 when nothing is pending, 1 after copy and 2 after cut. SelectForTransfer makes it
        /// non-zero only when transferList holds the source head plus at least one entry.
        /// </summary>
        private sbyte transferMode;
        /// <summary>
        /// Becomes true after the first paste that gets past the checks. SelectForTransfer uses it
        /// to choose between the first-time hint and the shorter message.
        /// </summary>
        private bool transferHintShown;

        /// <summary>
        /// Index into entries of the file the user picked, or -1. LoadDirectory leaves it at -1, so
        /// every reload clears the choice.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Number of rows accepted by the last scan. Every bounds check uses it rather than
        /// entries.Count.
        /// </summary>
        private int entryCount;

        /// <summary>
        /// Vertical extent of each list and the height of one row, computed in Open from the widget
        /// bounds and the row count.
        /// </summary>
        private float fileListTop;
        private float fileListBottom;
        private float fileRowHeight;
        private float driveListTop;
        private float driveListBottom;
        private float driveRowHeight;

        /// <summary>
        /// Drive-list positions of the special folders, or -1 when a folder is absent.
        /// specialSlotCount is how many leading slots are special; real drives follow them in
        /// driveLabels.
        /// </summary>
        private int driveCount;
        private int desktopSlot;
        private int documentsSlot;
        private int environmentSlot;
        private int picturesSlot;
        private int specialSlotCount;

        private bool showDirectories;
        /// <summary>
        /// When set, LoadDirectory drops every file row, so only directories can be chosen and the
        /// reported path is a directory.
        /// </summary>
        private bool selectDirectories;

        private Workspace workspace;
        private Panel panel;
        private Widget titleText;
        private Widget pathText;
        private Widget driveList;
        private Widget fileList;
        private Widget okButton;
        private Widget cancelButton;
        private Widget previewBox;
        private Widget editButton;

        /// <summary>
        /// The edit button's bounds, captured when edit mode starts and put back when it ends. A
        /// width of 0 means nothing is saved.
        /// </summary>
        private Engine.Dimension savedEditBounds;
        private string[] extensions;
        private bool doubleClick;
        private bool multiSelect;
        private bool showHidden;
        private float textScaleX;
        private float textScaleY;
        private float rowHeight;
        private int driveRows;
        private int fileRows;
        private int fileListMode;
        /// <summary>
        /// Number of directory levels entered since the last open, drive choice or jump to root. It
        /// keeps counting past MaxSelectionHistory, but only the first 20 levels store a row.
        /// </summary>
        private int historyDepth;
        private bool scaleWithDisplay;
        private bool fileListStyle;
        private float driveListWidth;
        private float driveListGap;
        private bool colourEntries;
        /// <summary>
        /// Preview progress: 0 idle, 1 requested by ActivateEntry, 2 loading, 3 loaded.
        /// UpdateEditState advances it one step per call.
        /// </summary>
        private sbyte previewState;
        private global::Core.CardPile preview;
        private bool handlePanelKeys;

        private object userData;

        /// <summary>
        /// Element 0 is a synthetic entry whose Text is the source directory. The elements after it
        /// are the same Entry objects that were in entries when the cut or copy was made, so a
        /// later reload does not change them.
        /// </summary>
        private List<Entry> transferList = new List<Entry>();
        private List<Entry> entries = new List<Entry>();
        private TextSetting[] driveLabels = new TextSetting[MaxSlots];
        private Widget[] optionButtons = new Widget[OptionCount];
        /// <summary>
        /// Row index opened at each directory depth; IsValidPath reads it back to re-highlight the
        /// directory the user came out of.
        /// </summary>
        private int[] selectionHistory = new int[MaxSelectionHistory];
        /// <summary>
        /// Text holder for the rename and new-folder prompts. PromptRename and PromptNewFolder
        /// replace it before each prompt, and the confirm handlers read it back.
        /// </summary>
        private Engine.StringHolder nameInput = new Engine.StringHolder(null);
        /// <summary>
        /// Button captions and tooltips, in the same order as the Option constants.
        /// </summary>
        private string[] optionTexts = new string[] { StringTable.fr(), StringTable.fS(), StringTable.fs(), StringTable.fT(), StringTable.ft(), StringTable.fU() };
        private string[] optionTooltips = new string[] { StringTable.fu(), StringTable.fV(), StringTable.fv(), StringTable.fW(), StringTable.fw(), StringTable.fX() };

        public void SetUserData(object data)
        {
            userData=data;
        }

        public object GetUserData()
        {
            return userData;
        }

        /// <summary>
        /// Rescans currentPath without changing it. LoadDirectory may still move to a fallback
        /// folder if the directory has gone.
        /// </summary>
        public void Refresh()
        {
            LoadDirectory();
        }

        /// <summary>
        /// Only sets defaults; no widget is attached until SetWidgets. rowHeight keeps its default
        /// of zero until Open calls SetRowHeight.
        /// </summary>
        public FileBrowser(Core.DeviceProfile device)
        {
            this.device=device;
            scaler=device.P();

            initialized=false;
            gui=null;

            title=StringTable.fx();
            currentPath=StringTable.Text196();
            root=StringTable.Text29();

            selectedIndex=-1;
            entryCount=0;
            fileListTop=1.0f;
            fileListBottom=1.0f;
            fileRowHeight=1.0f;
            driveListTop=1.0f;
            driveListBottom=1.0f;
            driveRowHeight=1.0f;

            driveCount=0;
            desktopSlot=-1;
            documentsSlot=-1;
            environmentSlot=-1;
            picturesSlot=-1;

            showDirectories=true;

            savedEditBounds=new Engine.Dimension(0.0f, 0.0f, 0.0f, 0.0f);

            doubleClick=false;
            multiSelect=true;
            showHidden=false;

            driveRows=10;
            fileRows=10;
            fileListMode=0;
            historyDepth=0;

            scaleWithDisplay=false;
            fileListStyle=false;

            // Passing negative values selects the defaults: width 90 and gap 5.
            SetDriveListLayout(-1.0f, -1.0f);

            colourEntries=true;
            previewState=0;
        }

        ~FileBrowser()
        {
            Reset();
        }

        /// <summary>
        /// Only fileList is required; every other widget may be null, and each use of one is
        /// guarded. The list's owning panel must have a workspace whose Host.Xr is the same object
        /// as fileList.Host. Otherwise nothing is stored and false is returned, which leaves any
        /// earlier widgets in place.
        /// </summary>
        public bool SetWidgets(Widget titleText, Widget pathText, Widget driveList, Widget fileList, Widget okButton, Widget cancelButton, Widget previewBox, Widget editButton)
        {
            if(fileList==null)
            {
                Log.e(StringTable.fY());
                return false;
            }

            Panel owner=fileList.p();
            if(owner==null || owner.YF==null || owner.YF.Host==null || owner.YF.Host.Xr==null || (object)owner.YF.Host.Xr!=(object)fileList.Host)
            {
                Log.c((Log.LogEntry)null);
                return false;
            }

            gui=fileList.Host;
            workspace=owner.YF;
            panel=owner;

            this.titleText=titleText;
            this.pathText=pathText;
            this.driveList=driveList;
            this.fileList=fileList;
            this.okButton=okButton;
            this.cancelButton=cancelButton;
            this.previewBox=previewBox;
            this.editButton=editButton;

            editMode=false;
            // Option buttons from an earlier session are forgotten here; ToggleEditMode creates
            // new ones.
            for(int i=0; i<OptionCount; ++i)
            {
                optionButtons[i]=null;
            }

            if(this.editButton!=null)
            {
                hasEditButton=true;
            }

            return true;
        }

        public void SetDoubleClick(bool enabled)
        {
            doubleClick=enabled;
        }

        public void SetMultiSelect(bool enabled)
        {
            multiSelect=enabled;
        }

        public void SetPanelKeyHandling(bool enabled)
        {
            handlePanelKeys=enabled;
        }

        /// <summary>
        /// A positive height is used as given. Otherwise the default depends on the device class:
        /// 30 or 40 on an explicit tablet and 50 or 60 on an explicit phone, chosen by device.al().
        /// On other devices it is 30 times the inverse display scale when scaleWithDisplay is on
        /// and the design height is positive, and 20 in every remaining case.
        /// </summary>
        public void SetRowHeight(float height)
        {
            if(height>0.0f)
            {
                rowHeight=height;
            }
            else
            {
                if(App.Toolkit.DeviceProfile.IsTabletExplicit())
                {
                    if(device.al())
                    {
                        rowHeight=30.0f;
                    }
                    else
                    {
                        rowHeight=40.0f;
                    }
                }
                else if(App.Toolkit.DeviceProfile.IsPhoneExplicit())
                {
                    if(device.al())
                    {
                        rowHeight=50.0f;
                    }
                    else
                    {
                        rowHeight=60.0f;
                    }
                }
                else
                {
                    if(scaleWithDisplay && scaler.GetDesignSize().H>0)
                    {
                        // With InverseScale.Y of 0.5 the row height becomes 15. The clamp keeps it
                        // at least 1, so Open's division of the list height by rowHeight stays
                        // finite.
                        rowHeight=30.0f*scaler.InverseScale.Y;
                        if(rowHeight<1.0f)
                        {
                            rowHeight=1.0f;
                        }
                    }
                    else
                    {
                        rowHeight=20.0f;
                    }
                }
            }
        }

        /// <summary>
        /// A width of exactly 0 is accepted, but a gap of 0 falls back to 5; negative values fall
        /// back to 90 and 5.
        /// </summary>
        public void SetDriveListLayout(float width, float gap)
        {
            if(width>=0.0f)
            {
                driveListWidth=width;
            }
            else
            {
                driveListWidth=90.0f;
            }

            if(gap>0.0f)
            {
                driveListGap=gap;
            }
            else
            {
                driveListGap=5.0f;
            }
        }

        /// <summary>
        /// Any value of zero or below becomes 0. Open passes the stored value to fileList.g.
        /// </summary>
        public void SetFileListMode(int mode)
        {
            if(mode>0)
            {
                fileListMode=mode;
            }
            else
            {
                fileListMode=0;
            }
        }

        /// <summary>
        /// Copies the caller's array, so later changes to that array do not alter the filter. An
        /// entry that starts with StringTable.Text34() loses its first character. A null or empty
        /// list turns filtering off, and then LoadDirectory accepts every file.
        /// </summary>
        public void SetExtensions(string[] list)
        {
            if(list==null || list.Length==0)
            {
                extensions=null;
                return;
            }

            extensions=new string[list.Length];
            for(int i=0; i<list.Length; ++i)
            {
                if(list[i]!=null && list[i].StartsWith(StringTable.Text34()))
                {
                    Log.e(StringTable.fy());
                    extensions[i]=list[i].Substring(1);
                }
                else
                {
                    extensions[i]=list[i];
                }
            }
        }

        /// <summary>
        /// The title only reaches titleText when Open runs, so changing it later has no visible
        /// effect until the next Open.
        /// </summary>
        public void SetTitle(string text)
        {
            if(StringUtil.a(text))
            {
                title=text;
            }
            else
            {
                title=StringTable.fx();
            }
        }

        /// <summary>
        /// Sets currentPath in three stages. First a given path is checked and normalised, or, with
        /// no usable path, the desktop, documents, environment and pictures folders are tried in
        /// turn as the DeviceProfile checks allow. Next, one trailing character for which
        /// Core.PathChars.A holds is removed. Last, when root differs from StringTable.Text196(),
        /// the path must start with root or be resolvable under it.
        /// </summary>
        public void SetPath(string path)
        {
            if(StringUtil.a(path))
            {
                // A path that is too long or does not exist is replaced by the default chosen in a
                // nested SetPath(null) call. The return stops the outer call from running the
                // later stages a second time.
                if(path.Length>MaxPathLength)
                {
                    Log.e(StringTable.fZ());
                    SetPath(null);
                    return;
                }
                if(!StorageFile.DirectoryExists(path, false))
                {
                    Log.e(StringTable.fz()+path);
                    SetPath(null);
                    return;
                }
                currentPath=PathUtil.a(path);
            }
            else
            {
                currentPath=null;
                // Each fallback runs only when the previous step left currentPath failing
                // StringUtil.A or naming no existing directory, and only when its DeviceProfile
                // check passes.
                if(App.Toolkit.DeviceProfile.IsSupported())
                {
                    currentPath=SystemPaths.GetDesktopPath(true);
                }
                if(StringUtil.A(currentPath) || !StorageFile.DirectoryExists(currentPath, false))
                {
                    if(App.Toolkit.DeviceProfile.HasAudio())
                    {
                        currentPath=SystemPaths.GetDocumentsPath(true);
                    }
                }
                if(StringUtil.A(currentPath) || !StorageFile.DirectoryExists(currentPath, false))
                {
                    if(App.Toolkit.DeviceProfile.IsOnline())
                    {
                        currentPath=SystemPaths.GetEnvironmentPath(true);
                    }
                }
                if(StringUtil.A(currentPath) || !StorageFile.DirectoryExists(currentPath, false))
                {
                    if(App.Toolkit.DeviceProfile.HasNetwork())
                    {
                        currentPath=SystemPaths.GetPicturesPath(true);
                    }
                }
                if(StringUtil.a(currentPath) && !StorageFile.DirectoryExists(currentPath, false))
                {
                    currentPath=null;
                }
                if(StringUtil.a(currentPath))
                {
                    currentPath=PathUtil.a(currentPath);
                }
            }

            // When every fallback fails, StringTable.Text34() becomes the path, so the Length
            // reads below never see null.
            if(StringUtil.A(currentPath))
            {
                Log.e(StringTable.GA());
                currentPath=StringTable.Text34();
            }

            int slen=currentPath.Length;
            if(slen>0 && Core.PathChars.A(currentPath[slen-1]))
            {
                currentPath=currentPath.Substring(0, slen-1);
            }

            if(!StringUtil.A(root, StringTable.Text196()))
            {
                // The root must be a prefix of the current path
                int rlen=root.Length;
                int hlen=currentPath.Length;

                // Example: with a root of length 5, a path shorter than 5, or one whose first 5
                // characters differ from root under StringUtil.A, is treated as relative. root,
                // then StringTable.Text196() when neither root's end nor the path's start passes
                // Core.PathChars.A, then the path are joined and tried as a directory.
                if(hlen<rlen || !StringUtil.A(root.Substring(0, rlen), currentPath.Substring(0, rlen)))
                {
                    bool success=false;
                    string testPath=StringTable.Text29();
                    if(testPath!=null)
                    {
                        testPath=root;
                        if(rlen<=0 || !Core.PathChars.A(root[rlen-1]))
                        {
                            if(hlen<=0 || !Core.PathChars.A(currentPath[0]))
                            {
                                testPath+=StringTable.Text196();
                            }
                        }
                        testPath+=currentPath;
                        Log.c(StringTable.Ga()+testPath+StringTable.GB());

                        if(StorageFile.DirectoryExists(testPath, false))
                        {
                            currentPath=testPath;
                            success=true;
                        }
                    }

                    // When the joined path does not exist, a caller-supplied path is retried
                    // through SetPath(null), so the defaults go through the same root check. A
                    // default that also fails becomes root itself, which ends the recursion.
                    if(!success)
                    {
                        Log.e(StringTable.Gb()+currentPath+StringTable.GC()+root+StringTable.Gc());
                        if(StringUtil.a(path))
                        {
                            SetPath(null);
                        }
                        else
                        {
                            currentPath=root;
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Despite its name, it jumps to the desktop folder, and only when
        /// DeviceProfile.IsSupported passes. It returns false when that check fails or the folder
        /// path fails StringUtil.A. It does not reload; the listing changes only on the next
        /// LoadDirectory or Refresh.
        /// </summary>
        public bool NavigateUp()
        {
            if(!App.Toolkit.DeviceProfile.IsSupported())
            {
                Log.d((Log.LogEntry)null);
                return false;
            }
            currentPath=SystemPaths.GetDesktopPath(true);
            if(StringUtil.A(currentPath))
            {
                return false;
            }
            SetPath(currentPath);
            return true;
        }

        /// <summary>
        /// Jumps to the documents folder when DeviceProfile.HasAudio passes. Like NavigateUp, it
        /// only sets the path through SetPath and leaves reloading to the caller.
        /// </summary>
        public bool NavigateToDrive()
        {
            if(!App.Toolkit.DeviceProfile.HasAudio())
            {
                Log.d((Log.LogEntry)null);
                return false;
            }
            currentPath=SystemPaths.GetDocumentsPath(true);
            if(StringUtil.A(currentPath))
            {
                return false;
            }
            SetPath(currentPath);
            return true;
        }

        public void SetShowDirectories(bool enabled)
        {
            showDirectories=enabled;
        }

        /// <summary>
        /// Besides switching directory selection on or off, it forces double-click mode when scaler
        /// is null or scaler.FlushLog() returns true.
        /// </summary>
        public void SetSelectDirectories(bool enabled)
        {
            selectDirectories=enabled;

            if(scaler==null || scaler.FlushLog())
            {
                SetDoubleClick(true);
            }
        }

        /// <summary>
        /// A null path clears root to StringTable.Text29() and succeeds. A path that is too long or
        /// does not name an existing directory leaves root at StringTable.Text196(), the value
        /// SetPath treats as no restriction, and returns false. One trailing character passing
        /// Core.PathChars.A is removed before the existence test.
        /// </summary>
        public bool SetRoot(string path)
        {
            if(path!=null)
            {
                if(path.Length>MaxPathLength)
                {
                    Log.e(StringTable.fZ());
                    root=StringTable.Text196();
                    return false;
                }
                root=path;
            }
            else
            {
                root=StringTable.Text29();
                return true;
            }

            int slen=root.Length;
            if(slen>0 && Core.PathChars.A(root[slen-1]))
            {
                root=root.Substring(0, slen-1);
            }

            if(!StorageFile.DirectoryExists(root, false))
            {
                Log.e(StringTable.GD()+path+StringTable.Gd());
                root=StringTable.Text196();
                return false;
            }

            return true;
        }

        public void SetNotifyHandler(NotifyHandler handler)
        {
            notifyHandler=handler;
        }

        /// <summary>
        /// Refused unless an OK button was given to SetWidgets, because ActivateEntry only calls
        /// the path handler inside its OK-button branch.
        /// </summary>
        public void SetPathHandler(PathHandler handler)
        {
            if(okButton==null)
            {
                Log.e(StringTable.GE());
                return;
            }
            pathHandler=handler;
        }

        public void SetActionHandler(ActionHandler handler)
        {
            actionHandler=handler;
        }

        public void SetToggleHandler(ToggleHandler handler)
        {
            toggleHandler=handler;
        }

        public void SetCheckedHandler(CheckedHandler handler)
        {
            checkedHandler=handler;
        }

        public void SetTextScale(float x, float y)
        {
            textScaleX=x;
            textScaleY=y;
        }

        public void SetFileListStyle(bool enabled=true)
        {
            fileListStyle=enabled;
        }

        /// <summary>
        /// Always passes -1 as pressId; SelectDrive reads the chosen slot from driveList.bL()
        /// instead.
        /// </summary>
        public void OnDriveListClicked(GuiManager manager, Widget.PendingRequest request, int pressId, int buttonId)
        {
            if(request==null)
            {
                return;
            }
            OnDriveSelected(-1, request.Owner);
        }

        /// <summary>
        /// The request's StartIndex and Scale become the pressId and button that ClickEntry uses to
        /// decide between opening and selecting.
        /// </summary>
        public void OnFileListClicked(GuiManager manager, Widget.PendingRequest request, int pressId, int buttonId)
        {
            if(request==null)
            {
                return;
            }
            OnEntryClicked(request.StartIndex, request.Scale, request.Owner);
        }

        public void OnCancelClicked(GuiManager manager, Widget.PendingRequest request, int pressId, int buttonId)
        {
            OnCancelRequest(manager, request);
        }

        public void OnOkClicked(GuiManager manager, Widget.PendingRequest request, int pressId, int buttonId)
        {
            OnOkRequest(manager, request);
        }

        /// <summary>
        /// Calling Open while already open runs Reset, which clears workspace, panel and fileList.
        /// The checks below then return false until SetWidgets is called again.
        /// </summary>
        public bool Open()
        {
            if(IsOpen())
            {
                Log.e(StringTable.Ge());
                Reset();
            }

            if(gui==null)
            {
                Log.e(StringTable.GF());
                return false;
            }

            if(workspace==null || panel==null || fileList==null)
            {
                Log.e(StringTable.Gf());
                return false;
            }

            // Directory history starts empty on every open, so the first IsValidPath climb
            // restores no row.
            historyDepth=0;

            fileList.p().BA();

            // The panel key handler is attached only when SetPanelKeyHandling(true) was called
            // before Open; the file list key handler is always attached.
            if(handlePanelKeys)
            {
                panel.A(new Panel.bru(this.OnPanelKey));
            }
            fileList.A(new Widget.KeyPressHandler(this.OnFileListKey));

            if(driveList!=null)
            {
                driveList.A(new Widget.TextInputCallback(this.OnDriveListClicked), 0, 0, false);
            }
            fileList.A(new Widget.TextInputCallback(this.OnFileListClicked), 0, 0, false);

            fileList.g(fileListMode);

            fileList.D(multiSelect);

            fileList.bj();

            if(okButton!=null)
            {
                okButton.A(new Widget.TextInputCallback(this.OnOkClicked), 0, 0, false);
            }
            if(cancelButton!=null)
            {
                cancelButton.A(new Widget.TextInputCallback(this.OnCancelClicked), 0, 0, false);
            }
            if(hasEditButton && editButton!=null)
            {
                editButton.A(new Widget.TextInputCallback(this.OnEditClicked), 0, 0, false);
            }

            // The row height is recomputed from the device defaults on every open.
            SetRowHeight(0.0f);

            Engine.Dimension fileBounds=fileList.t();

            if(rowHeight<1.0f)
            {
                rowHeight=1.0f;
            }
            // Example: a list 300 high with a row height of 20 gives 15 rows, and fileRowHeight is
            // the widget's own height divided by 15. Both values are clamped to at least 1.
            fileRows=(int)(fileBounds.H/rowHeight);
            if(fileRows<1)
            {
                fileRows=1;
            }
            fileListTop=fileList.ul.Y;
            fileListBottom=fileList.ul.Y+fileList.ul.H;
            fileRowHeight=(fileListBottom-fileListTop)/fileRows;
            if(fileRowHeight<1.0f)
            {
                fileRowHeight=1.0f;
            }

            fileList.C(fileListStyle, false);

            if(driveList!=null)
            {
                Engine.Dimension driveBounds=driveList.t();
                if(rowHeight<1.0f)
                {
                    rowHeight=1.0f;
                }
                driveRows=(int)(driveBounds.H/rowHeight);
                if(driveRows<1)
                {
                    driveRows=1;
                }
                driveListTop=driveList.ul.Y;
                driveListBottom=driveList.ul.Y+driveList.ul.H;
                driveRowHeight=(driveListBottom-driveListTop)/fileRows;
                if(driveRowHeight<1.0f)
                {
                    driveRowHeight=1.0f;
                }

                // When scaleWithDisplay is on, the configured width and gap are converted by the
                // inverse horizontal scale, just as row heights are.
                float width=driveListWidth;
                float gap=driveListGap;

                if(scaleWithDisplay)
                {
                    width*=scaler.InverseScale.X;
                    gap*=scaler.InverseScale.X;
                }

                // The file list keeps its right edge and starts after the drive list and the gap.
                // Example: drive X 10, file X 10 and W 600, width 90 and gap 5 give a file list at
                // X 105 with W 505.
                driveBounds.W=width;
                float fileRight=fileBounds.X+fileBounds.W;
                fileBounds.X=driveBounds.X+driveBounds.W+gap;
                fileBounds.W=fileRight-fileBounds.X;

                driveList.a(ref driveBounds);
                fileList.a(ref fileBounds);

                if(!showDirectories)
                {
                    driveList.ap();
                }
            }

            ApplyTextScale();

            if(titleText!=null)
            {
                titleText.B(title);
            }

            // Special folders come first in the drive list
            driveCount=0;

            // Each slot index is reset to -1, so GetDriveLabel and SelectDrive do not match
            // positions left over from an earlier open.
            desktopSlot=-1;
            documentsSlot=-1;
            environmentSlot=-1;
            picturesSlot=-1;
            specialSlotCount=0;

            if(App.Toolkit.DeviceProfile.IsSupported())
            {
                driveLabels[driveCount]=new TextSetting(StringTable.GG());
                desktopSlot=driveCount;
                ++driveCount;
            }

            if(App.Toolkit.DeviceProfile.HasAudio())
            {
                driveLabels[driveCount]=new TextSetting(StringTable.Gg());
                documentsSlot=driveCount;
                ++driveCount;
            }

            // When the only allowed extension equals StringTable.GH() or StringTable.Gh(), the
            // environment and pictures folders are left out of the drive list.
            bool specialExtensionOnly=false;
            if(extensions!=null && extensions.Length==1)
            {
                if(StringUtil.A(extensions[0], StringTable.GH()) || StringUtil.A(extensions[0], StringTable.Gh()))
                {
                    specialExtensionOnly=true;
                }
            }
            if(App.Toolkit.DeviceProfile.IsOnline() && !specialExtensionOnly && SystemPaths.GetEnvironmentPath(false)!=null)
            {
                driveLabels[driveCount]=new TextSetting(StringTable.GI());
                environmentSlot=driveCount;
                ++driveCount;
            }

            if(App.Toolkit.DeviceProfile.HasNetwork() && !specialExtensionOnly && StringUtil.a(SystemPaths.GetPicturesPath(true)))
            {
                driveLabels[driveCount]=new TextSetting(StringTable.Gi());
                picturesSlot=driveCount;
                ++driveCount;
            }

            specialSlotCount=driveCount;

            // If DriveInfo.GetDrives throws, the exception goes to Log.A and drives stays null, so
            // only the special folders are listed.
            System.IO.DriveInfo[] drives=null;

            try
            {
                drives=System.IO.DriveInfo.GetDrives();
            }
            catch(Exception ex)
            {
                Log.A(ex, (string)null);
            }

            if(drives!=null)
            {
                foreach(System.IO.DriveInfo drive in drives)
                {
                    // Drives of unknown type, or with no root directory, are skipped; each other
                    // drive's name passes through PathUtil.B before it becomes a label.
                    if(drive.DriveType!=System.IO.DriveType.Unknown &&
                        drive.DriveType!=System.IO.DriveType.NoRootDirectory)
                    {
                        driveLabels[driveCount]=new TextSetting(PathUtil.B(drive.Name));
                        ++driveCount;
                    }
                }
            }

            // The visible height is clamped to 1..driveRows rows. Example: 14 slots with driveRows
            // 10 show 10 rows, and the widget height becomes driveRowHeight times 10.
            int visibleDrives=driveCount;

            if(visibleDrives<1)
            {
                visibleDrives=1;
            }
            if(visibleDrives>driveRows)
            {
                visibleDrives=driveRows;
            }

            if(driveList!=null)
            {
                driveList.A(driveList.ul.X, driveListTop, driveList.ul.W, driveRowHeight*visibleDrives);
                driveList.A(driveCount, visibleDrives, new GuiManager.ItemProvider(this.GetDriveItem));
            }

            // initialized is set before the first scan, so IsOpen and UpdateEditState treat the
            // browser as open even if LoadDirectory returns early.
            initialized=true;

            previewState=0;
            preview=null;

            // The preview is cleared before the first listing, so no preview from an earlier
            // session survives.
            LoadDirectory();

            return true;
        }

        /// <summary>
        /// Has two modes. When textScaleX is positive, every widget, option buttons included, gets
        /// that scale, multiplied by the inverse display scale when scaleWithDisplay is on.
        /// Otherwise, when scaleWithDisplay is on, each widget gets A(true, false). With neither,
        /// nothing changes. ToggleEditMode calls it again after creating option buttons.
        /// </summary>
        private void ApplyTextScale()
        {
            if(textScaleX>0.0f)
            {
                Microsoft.Xna.Framework.Vector2 scale=new Microsoft.Xna.Framework.Vector2(textScaleX, textScaleY);
                if(scaleWithDisplay)
                {
                    scale.X*=scaler.InverseScale.X;
                    scale.Y*=scaler.InverseScale.Y;
                }

                // The nullable copy is refilled before each call because it is passed by
                // reference.
                Microsoft.Xna.Framework.Vector2? scaleArg;
                if(titleText!=null)
                {
                    scaleArg=scale;
                    titleText.A(ref scaleArg);
                }
                if(pathText!=null)
                {
                    scaleArg=scale;
                    pathText.A(ref scaleArg);
                }
                if(driveList!=null)
                {
                    scaleArg=scale;
                    driveList.A(ref scaleArg);
                }
                if(fileList!=null)
                {
                    scaleArg=scale;
                    fileList.A(ref scaleArg);
                }
                if(okButton!=null)
                {
                    scaleArg=scale;
                    okButton.A(ref scaleArg);
                }
                if(cancelButton!=null)
                {
                    scaleArg=scale;
                    cancelButton.A(ref scaleArg);
                }
                if(editButton!=null)
                {
                    scaleArg=scale;
                    editButton.A(ref scaleArg);
                }
                for(int i=0; i<OptionCount; ++i)
                {
                    if(optionButtons[i]!=null)
                    {
                        scaleArg=scale;
                        optionButtons[i].A(ref scaleArg);
                    }
                }
            }
            else if(scaleWithDisplay)
            {
                if(titleText!=null)
                {
                    titleText.A(true, false);
                }
                if(pathText!=null)
                {
                    pathText.A(true, false);
                }
                if(driveList!=null)
                {
                    driveList.A(true, false);
                }
                if(fileList!=null)
                {
                    fileList.A(true, false);
                }
                if(okButton!=null)
                {
                    okButton.A(true, false);
                }
                if(cancelButton!=null)
                {
                    cancelButton.A(true, false);
                }
                if(editButton!=null)
                {
                    editButton.A(true, false);
                }
                for(int i=0; i<OptionCount; ++i)
                {
                    if(optionButtons[i]!=null)
                    {
                        optionButtons[i].A(true, false);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the view of currentPath. It repairs a missing path, highlights the matching
        /// drive slot, shows the path relative to that slot or to root, and scans the directory
        /// into entries with filtering. It then sorts the rows and hands the row count and
        /// GetFileItem to fileList. Every directory change, edit operation and Refresh ends here,
        /// and selectedIndex is always left at -1.
        /// </summary>
        private void LoadDirectory()
        {
            if(fileList==null)
            {
                return;
            }

            ClearEntries();

            // An empty path with a root set starts at the root.
            if(StringUtil.a(root) && StringUtil.A(currentPath))
            {
                currentPath=root;
            }

            // The fallback order here is documents, desktop, environment, then pictures, each
            // gated by its DeviceProfile check; SetPath tries the desktop first.
            if(StringUtil.A(currentPath) || !StorageFile.DirectoryExists(currentPath, false))
            {
                if(StringUtil.a(currentPath))
                {
                    Log.e(StringTable.GJ()+currentPath);
                }

                if(App.Toolkit.DeviceProfile.HasAudio())
                {
                    currentPath=SystemPaths.GetDocumentsPath(true);
                }
                if(StringUtil.A(currentPath) || !StorageFile.DirectoryExists(currentPath, false))
                {
                    if(App.Toolkit.DeviceProfile.IsSupported())
                    {
                        currentPath=SystemPaths.GetDesktopPath(true);
                    }
                }
                if(StringUtil.A(currentPath) || !StorageFile.DirectoryExists(currentPath, false))
                {
                    if(App.Toolkit.DeviceProfile.IsOnline())
                    {
                        currentPath=SystemPaths.GetEnvironmentPath(true);
                    }
                }
                if(StringUtil.A(currentPath) || !StorageFile.DirectoryExists(currentPath, false))
                {
                    if(App.Toolkit.DeviceProfile.HasNetwork())
                    {
                        currentPath=SystemPaths.GetPicturesPath(true);
                    }
                }
            }
            // A null left after all fallbacks becomes StringTable.Text29(), so the Length reads
            // below never see null.
            if(currentPath==null)
            {
                currentPath=StringTable.Text29();
            }

            string slotPath=StringTable.Text29();
            int matchedSlot=-1;

            // Highlight the drive list entry that holds the current path
            if(driveList!=null)
            {
                // A lowercase drive letter is uppercased, so "c:..." becomes "C:...", because the
                // StartsWith test against slot paths below is case-sensitive.
                if(currentPath.Length>=2 && currentPath[1]==':' && currentPath[0]>='a' && currentPath[0]<='z')
                {
                    currentPath=((char)(currentPath[0]-'a'+'A')).ToString()+currentPath.Substring(1);
                }

                // Special slots resolve to their folder paths, and other slots to their label
                // text. The first slot whose path is a prefix of currentPath wins; setting k to
                // driveCount ends the loop early.
                for(int k=0; k<driveCount; ++k)
                {
                    int i=k;

                    if(i==picturesSlot)
                    {
                        slotPath=SystemPaths.GetPicturesPath(true);
                    }
                    else if(i==desktopSlot && App.Toolkit.DeviceProfile.IsSupported())
                    {
                        slotPath=SystemPaths.GetDesktopPath(true);
                    }
                    else if(i==documentsSlot && App.Toolkit.DeviceProfile.HasAudio())
                    {
                        slotPath=SystemPaths.GetDocumentsPath(true);
                    }
                    else if(i==environmentSlot && App.Toolkit.DeviceProfile.IsOnline())
                    {
                        slotPath=SystemPaths.GetEnvironmentPath(true);
                    }
                    else
                    {
                        slotPath=TextSettingExtensions.TextOrNull(driveLabels[i]);
                    }

                    if(StringUtil.a(slotPath) && currentPath.StartsWith(slotPath))
                    {
                        driveList.A(i, (sbyte)0, (sbyte)0);
                        matchedSlot=i;
                        k=driveCount;
                    }
                }
                // When no slot matches, the first slot is highlighted instead.
                if(matchedSlot<0)
                {
                    driveList.A(0, (sbyte)0, (sbyte)0);
                }
            }
            if(pathText!=null)
            {
                // Shows the part after the matched slot path, skipping one character past it.
                // Example: a slot path of length 3 and a current path of length 10 show characters
                // 4 to 9; an equal-length path shows StringTable.Text29().
                if(matchedSlot>=0)
                {
                    int slotLength=slotPath.Length;
                    if(slotLength<currentPath.Length)
                    {
                        pathText.B(currentPath.Substring(slotLength+1));
                    }
                    else
                    {
                        pathText.B(StringTable.Text29());
                    }
                }
                else if(StringUtil.a(root))
                {
                    int rlen=root.Length;
                    if(currentPath.Length>=rlen && StringUtil.A(currentPath.Substring(0, rlen), root.Substring(0, rlen)))
                    {
                        if(rlen<currentPath.Length)
                        {
                            pathText.B(currentPath.Substring(rlen+1));
                        }
                        else
                        {
                            pathText.B(StringTable.Text29());
                        }
                    }
                    else
                    {
                        Log.e(StringTable.Gj());
                        Log.D(StringTable.GK()+root+StringTable.Gd());
                        Log.D(StringTable.Gk()+currentPath+StringTable.Gd());
                        pathText.B(currentPath);
                    }
                }
                else
                {
                    pathText.B(currentPath);
                }
            }

            // Get file list
            entries.Clear();
            entryCount=0;

            DirectoryScanner scanner=new DirectoryScanner();
            scanner.A(true);

            // selectedIndex is 0 only while the scan runs; it is set to -1 once the scan is done.
            selectedIndex=0;

            if(!scanner.A(currentPath, (DirectoryScanner.EntryFilter)null, true))
            {
                Log.e(StringTable.GL());
                return;
            }

            if(scanner.B())
            {
                int count=0;
                string name=scanner.b();
                while(name!=null && StringUtil.a(name))
                {
                    bool accept=true;

                    sbyte kind=0;

                    string fullPath=scanner.A(name);
                    int flen=fullPath.Length;

                    if(StorageFile.DirectoryExists(fullPath, false))
                    {
                        // A directory whose name ends in the four characters of StringTable.Gl(),
                        // compared without case, keeps kind 0. It is then listed as a file and
                        // goes through the extension filter.
                        if(flen<4 || !fullPath.Substring(flen-4).Equals(StringTable.Gl(), System.StringComparison.OrdinalIgnoreCase))
                        {
                            kind=1;
                            // The entry named StringTable.GM() becomes the parent row, kind 2, and
                            // is dropped when currentPath equals root, so the user cannot climb
                            // above the root.
                            if(StringUtil.A(name, StringTable.GM()))
                            {
                                // No way above the root
                                kind=2;
                                if(StringUtil.A(currentPath, root))
                                {
                                    accept=false;
                                }
                            }
                        }
                    }

                    // A drive has no parent
                    if(StringUtil.A(currentPath, StringTable.EX()) || StringUtil.A(currentPath, StringTable.Text196()))
                    {
                        // At these two paths the parent row is only dropped when
                        // StringUtil.A(root) holds, so with a root set the parent row is still
                        // decided by the check above.
                        if(StringUtil.A(root) && StringUtil.A(name, StringTable.GM()))
                        {
                            accept=false;
                        }
                    }

                    // Names starting with '.' are hidden unless showHidden is on; the parent entry
                    // is never dropped by this test.
                    if(!showHidden && !StringUtil.A(name, StringTable.GM()) && StringUtil.a(name) && name[0]=='.')
                    {
                        accept=false;
                    }

                    if(accept && kind==0)
                    {
                        if(extensions==null || extensions.Length==0)
                        {
                            accept=true;
                        }
                        else
                        {
                            // Check extension against permitted list of extensions
                            accept=false;
                            // Example: "report.txt" checked against "txt" gives alen 10 and dlen
                            // 3; name[6] is '.', and the last three characters match without case,
                            // so the file is accepted. Setting i to extensions.Length ends the
                            // loop at the first match.
                            for(int i=0; i<extensions.Length; ++i)
                            {
                                int dlen=extensions[i].Length;

                                if(dlen>0)
                                {
                                    int alen=name.Length;
                                    if(alen>=dlen+1 &&
                                    alen<=MaxPathLength &&
                                    name[alen-dlen-1]=='.' &&
                                    name.Substring(alen-dlen).Equals(extensions[i], System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        accept=true;
                                        i=extensions.Length;
                                    }
                                }
                            }
                        }
                    }
                    // With showDirectories off, the parent row is dropped too, so the user cannot
                    // navigate upward through the list.
                    if(kind!=0 && !showDirectories)
                    {
                        accept=false;
                    }
                    if(accept && kind==0 && name[0]=='.')
                    {
                        accept=false;
                    }
                    // In directory-selection mode every file row is dropped.
                    if(accept && kind==0 && selectDirectories)
                    {
                        accept=false;
                    }

                    if(accept)
                    {
                        entries.Add(new Entry { Kind=kind, Text=new TextSetting(name) });
                        ++count;
                    }

                    name=scanner.b();
                }
                // entryCount equals the number of rows added to entries in this scan.
                entryCount=count;
            }

            scanner.C();
            scanner.c();
            scanner.A(false);

            selectedIndex=-1;

            if(entryCount>0 && entries.Count>0)
            {
                // The sort by kind, highest first, puts the parent row first, then directories,
                // then files, each group ordered by name. Example: [b.txt, docs, parent] becomes
                // [parent, docs, b.txt]. Callers that index entries see this order.
                entries=entries.OrderByDescending(item => item.Kind).ThenBy(item => TextSettingExtensions.TextOrNull(item.Text)).ToList();
            }

            // The list widget gets the row count and the visible row count and pulls labels
            // through GetFileItem; colours and button states are refreshed after that.
            fileList.A(entryCount, fileRows, new GuiManager.ItemProvider(this.GetFileItem));
            fileList.A(-1, (sbyte)0, (sbyte)0);

            ApplyColours();

            UpdateButtons();
        }

        /// <summary>
        /// Files use colour index 0, directories and parent rows index 1, and the edit palette
        /// replaces the normal one while editMode is on. It must run after each reload and each
        /// edit-mode toggle, because the colours are set per row.
        /// </summary>
        private void ApplyColours()
        {
            if(!colourEntries)
            {
                return;
            }

            Engine.ColourRGB fileColour=FileColour;
            Engine.ColourRGB directoryColour=DirectoryColour;
            Engine.ColourRGB fileEditColour=FileEditColour;
            Engine.ColourRGB directoryEditColour=DirectoryEditColour;

            Engine.ColourRGBA[] normal=new Engine.ColourRGBA[] { new Engine.ColourRGBA(ref fileColour, 1.0f), new Engine.ColourRGBA(ref directoryColour, 1.0f) };
            Engine.ColourRGBA[] editing=new Engine.ColourRGBA[] { new Engine.ColourRGBA(ref fileEditColour, 1.0f), new Engine.ColourRGBA(ref directoryEditColour, 1.0f) };

            for(int i=0; i<entryCount; ++i)
            {
                sbyte colourIndex=0;
                if(entries[i].Kind!=0)
                {
                    colourIndex=1;
                }

                if(editMode)
                {
                    fileList.A(i, new Engine.ColourRGBA?(editing[colourIndex]));
                }
                else
                {
                    fileList.A(i, new Engine.ColourRGBA?(normal[colourIndex]));
                }
            }
        }

        /// <summary>
        /// Outside edit mode it only enables or disables the OK button, and only when both OK and
        /// cancel exist, based on whether selectedIndex points at a row. In edit mode it counts the
        /// selected rows through fileList.bM() and fileList.E(i) and enables each option button
        /// from those counts.
        /// </summary>
        private void UpdateButtons()
        {
            if(!editMode)
            {
                bool hasSelection=true;

                if(entries==null || selectedIndex<0 || selectedIndex>=entryCount)
                {
                    hasSelection=false;
                }

                if(okButton!=null && cancelButton!=null)
                {
                    okButton.A(hasSelection);
                }
                if(selectDirectories && okButton!=null)
                {
                    okButton.BJ();
                }
                return;
            }

            if(!hasEditButton || editButton==null || fileList==null || entries==null)
            {
                return;
            }

            int directories=0;
            int files=0;
            bool hasParent=false;

            int selected=fileList.bM();
            for(int i=0; i<selected; ++i)
            {
                int index=fileList.E(i);
                if(index>=0 && index<entryCount)
                {
                    Entry entry=entries[index];
                    if(entry.Kind==2)
                    {
                        hasParent=true;
                    }
                    else if(entry.Kind==1)
                    {
                        ++directories;
                    }
                    else
                    {
                        ++files;
                    }
                }
            }

            editButton.BJ();
            if(optionButtons[OptionCut]!=null)
            {
                // Example: two selected files enable cut, copy and delete but not rename. One
                // directory enables delete and rename. Any selection that includes the parent row
                // leaves only paste and new folder available.
                optionButtons[OptionCut].A(!hasParent && directories==0 && files>0);
            }
            if(optionButtons[OptionCopy]!=null)
            {
                optionButtons[OptionCopy].A(!hasParent && directories==0 && files>0);
            }
            if(optionButtons[OptionPaste]!=null)
            {
                // Paste needs the source head plus at least one entry, and a copy or cut mode.
                optionButtons[OptionPaste].A(transferList.Count>=2 && transferMode!=0);
            }
            if(optionButtons[OptionDelete]!=null)
            {
                optionButtons[OptionDelete].A(!hasParent && ((directories==1 && files==0) || (directories==0 && files>0)));
            }
            if(optionButtons[OptionRename]!=null)
            {
                optionButtons[OptionRename].A(!hasParent && ((directories==1 && files==0) || (files==1 && directories==0)));
            }
            if(optionButtons[OptionNewFolder]!=null)
            {
                optionButtons[OptionNewFolder].A(true);
            }
        }

        /// <summary>
        /// Called by the drive list for each visible row; a null source returns StringTable.GN()
        /// instead of a label.
        /// </summary>
        private TextSetting GetDriveItem(int index, Widget source)
        {
            if(source==null)
            {
                Log.e(StringTable.Gm());
                return new TextSetting(StringTable.GN());
            }
            return GetDriveLabel(index);
        }

        /// <summary>
        /// Special slots repeat the DeviceProfile checks made when they were assigned. Indexes
        /// outside 0..MaxSlots-1 get StringTable.Text20(), and any other slot returns its stored
        /// label.
        /// </summary>
        public TextSetting GetDriveLabel(int index)
        {
            if(App.Toolkit.DeviceProfile.IsSupported() && index==desktopSlot)
            {
                return new TextSetting(StringTable.Gn());
            }
            else if(App.Toolkit.DeviceProfile.HasAudio() && index==documentsSlot)
            {
                return new TextSetting(StringTable.GO());
            }
            else if(App.Toolkit.DeviceProfile.IsOnline() && index==environmentSlot)
            {
                return new TextSetting(StringTable.Go());
            }
            else if(index==picturesSlot)
            {
                return new TextSetting(StringTable.GP());
            }
            else if(index<0 || index>=MaxSlots)
            {
                return new TextSetting(StringTable.Text20());
            }
            else
            {
                return driveLabels[index];
            }
        }

        private TextSetting GetFileItem(int index, Widget source)
        {
            if(source==null)
            {
                Log.e(StringTable.Gm());
                return new TextSetting(StringTable.GN());
            }
            return GetEntryLabel(index);
        }

        /// <summary>
        /// Out-of-range rows get StringTable.Text29(). The parent row shows a fixed text whose
        /// choice depends on colourEntries. When colours are off, directory names are wrapped
        /// between StringTable.Gq() and StringTable.Text28(), so the kind still shows in the text.
        /// </summary>
        public TextSetting GetEntryLabel(int index)
        {
            if(entries==null || index<0 || index>=entryCount)
            {
                return new TextSetting(StringTable.Text29());
            }
            else if(entries[index].Kind==2)
            {
                if(colourEntries)
                {
                    return new TextSetting(StringTable.Gp());
                }
                return new TextSetting(StringTable.GQ());
            }
            else if(entries[index].Kind!=0)
            {
                if(colourEntries)
                {
                    return entries[index].Text;
                }
                return new TextSetting(StringTable.Gq()+entries[index].Text?.ToString()+StringTable.Text28());
            }
            else
            {
                return entries[index].Text;
            }
        }

        /// <summary>
        /// Returns false when no file list is attached; otherwise the result of fileList.d(name).
        /// </summary>
        public bool FindEntry(string name)
        {
            if(fileList==null)
            {
                return false;
            }
            return fileList.d(name);
        }

        /// <summary>
        /// Casts the object returned by source.a(true) to FileBrowser and forwards the command to
        /// that instance, not to this one.
        /// </summary>
        private bool OnPanelKey(GameCommand command, Panel source)
        {
            if(source==null)
            {
                Log.e(StringTable.GR());
                return false;
            }

            FileBrowser browser=(FileBrowser)source.a(true);
            if(browser==null)
            {
                Log.e(StringTable.Gr());
                return false;
            }

            return browser.HandlePanelKey(command);
        }

        /// <summary>
        /// The command goes to the file list only when panel.E(false) returns null.
        /// </summary>
        public bool HandlePanelKey(GameCommand command)
        {
            if(panel==null || fileList==null)
            {
                return false;
            }
            Widget focused=panel.E(false);
            if(focused!=null)
            {
                return false;
            }

            if((object)focused!=(object)fileList)
            {
                fileList.E();
            }

            return fileList.A(command);
        }

        private void OnDriveSelected(int pressId, Widget source)
        {
            if(source==null)
            {
                Log.e(StringTable.Gm());
                return;
            }
            SelectDrive(pressId);
        }

        /// <summary>
        /// The slot comes from driveList.bL() and must lie in 0..driveCount-1. Special slots map to
        /// their folders and real drives to their labels, with StringTable.EX() appended when
        /// missing. The listing reloads, the history restarts and the notify handler gets Reset.
        /// </summary>
        public void SelectDrive(int pressId)
        {
            if(driveList==null)
            {
                return;
            }
            int slot=driveList.bL();

            if(slot<0 || slot>=driveCount)
            {
                return;
            }

            if(slot==picturesSlot)
            {
                currentPath=SystemPaths.GetPicturesPath(true);
            }
            else if(App.Toolkit.DeviceProfile.IsOnline() && slot==environmentSlot)
            {
                currentPath=SystemPaths.GetEnvironmentPath(true);
            }
            else if(App.Toolkit.DeviceProfile.IsSupported() && slot==desktopSlot)
            {
                currentPath=SystemPaths.GetDesktopPath(true);
            }
            else if(App.Toolkit.DeviceProfile.HasAudio() && slot==documentsSlot)
            {
                currentPath=SystemPaths.GetDocumentsPath(true);
            }
            else
            {
                currentPath=TextSettingExtensions.TextOrNull(driveLabels[slot]);
            }
            if(currentPath!=null && !currentPath.EndsWith(StringTable.EX()))
            {
                currentPath+=StringTable.EX();
            }
            LoadDirectory();
            historyDepth=0;

            notifyHandler?.Invoke(NotifyKind.Reset, userData);
        }

        private void OnEntryClicked(int pressId, sbyte button, Widget source)
        {
            if(source==null)
            {
                Log.e(StringTable.Gm());
                return;
            }
            ClickEntry(pressId, button);
        }

        /// <summary>
        /// In double-click mode only pressId 1 opens a row and any other value only selects it;
        /// without double-click mode every click opens.
        /// </summary>
        public void ClickEntry(int pressId, sbyte button)
        {
            if(doubleClick)
            {
                if(pressId==1)
                {
                    ActivateEntry(true, button);
                }
                else
                {
                    ActivateEntry(false, button);
                }
            }
            else
            {
                ActivateEntry(true, button);
            }
        }

        private bool OnFileListKey(GameCommand command, Widget source)
        {
            if(source==null)
            {
                Log.e(StringTable.Gm());
                return false;
            }
            return HandleFileListKey(command);
        }

        /// <summary>
        /// Only GameCommand.lF is consumed, and true is returned for it in every case; any other
        /// command returns false. It climbs only when the first row is not a file and its text
        /// equals StringTable.GM(), which is where the sort puts the parent row.
        /// </summary>
        public bool HandleFileListKey(GameCommand command)
        {
            if(fileList==null)
            {
                return false;
            }
            if(command==GameCommand.lF)
            {
                if(entries==null || entryCount<1)
                {
                    return true;
                }
                if(entries[0].Kind==0)
                {
                    return true;
                }
                if(!TextSettingExtensions.EqualsText(entries[0].Text, StringTable.GM()))
                {
                    return true;
                }
                fileList.A(-1, (sbyte)0, (sbyte)0);
                ActivateEntry(true, (sbyte)0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// In edit mode a click only refreshes the option buttons. Otherwise a non-opening click
        /// selects a file and finishes with Refresh, or sends Navigate for a directory. An opening
        /// click goes into a directory (kind 1) or climbs through IsValidPath (kind 2). An opening
        /// click on a file selects it and then finishes with Activate or hands the full path to
        /// pathHandler.
        /// </summary>
        private void ActivateEntry(bool open, sbyte button)
        {
            if(fileList==null)
            {
                return;
            }
            if(editMode)
            {
                UpdateButtons();
                return;
            }
            if(selectDirectories)
            {
                if(okButton!=null)
                {
                    okButton.BJ();
                }
            }
            else if(okButton!=null)
            {
                okButton.Bj();
            }
            // The preview is requested before the row checks, so even a click on no row makes
            // UpdateEditState clear the preview box.
            previewState=1;
            int index=fileList.bL();

            if(index<0)
            {
                return;
            }

            if(entries==null || index<0 || index>=entryCount)
            {
                return;
            }

            if(!open)
            {
                if(entries[index].Kind==0)
                {
                    selectedIndex=index;
                    UpdateButtons();
                    Finish(ActionKind.Refresh);
                    return;
                }
                notifyHandler?.Invoke(NotifyKind.Navigate, userData);
                return;
            }

            // Kept so that a path that no longer exists can be rolled back without reloading.
            string previousPath=currentPath;
            if(entries[index].Kind!=0)
            {
                sbyte blocked=0;
                if(entries[index].Kind==2)
                {
                    // IsValidPath reloads on its own; blocked is non-zero either way, so the
                    // descent step below is skipped after a climb.
                    if(IsValidPath())
                    {
                        blocked=1;
                    }
                    else
                    {
                        blocked=-1;
                    }
                }
                else
                {
                    // StringTable.Text196() is added between the path and the name unless the path
                    // already ends in a character for which Core.PathChars.A holds.
                    int length=currentPath.Length;
                    if(length>0 && !Core.PathChars.A(currentPath[length-1]))
                    {
                        currentPath+=StringTable.Text196();
                    }
                    currentPath+=entries[index].Text?.ToString();
                }

                if(currentPath.Length<1 || !StorageFile.DirectoryExists(currentPath, false))
                {
                    currentPath=previousPath;
                    return;
                }

                if(blocked==0)
                {
                    // Example: opening row 3 at depth 0 stores selectionHistory[0] = 3, and the
                    // depth becomes 1. A later climb goes back to depth 0 and re-highlights row 3.
                    // Past 20 levels the depth still grows but nothing is stored.
                    if(historyDepth<MaxSelectionHistory)
                    {
                        selectionHistory[historyDepth]=index;
                    }
                    ++historyDepth;
                    LoadDirectory();

                    notifyHandler?.Invoke(NotifyKind.Changed, userData);
                    return;
                }
            }
            else
            {
                selectedIndex=index;
                UpdateButtons();
                if(okButton!=null)
                {
                    okButton.BJ();
                    // Button 2 on an opening click finishes right away. Otherwise the path
                    // handler, when set, gets the full path, and with neither the file just stays
                    // selected. Without an OK button, every file open finishes with Activate.
                    if(open && button==2)
                    {
                        Finish(ActionKind.Activate);
                        return;
                    }
                    if(pathHandler!=null)
                    {
                        pathHandler(GetFullPath(), userData);
                        return;
                    }
                }
                else
                {
                    Finish(ActionKind.Activate);
                }
            }
        }

        /// <summary>
        /// Despite its name, it moves currentPath to its parent and reloads. When the path is at
        /// most one character longer than root, or has no character passing Core.PathChars.A, it
        /// jumps to root, clears the history, sends Changed and returns false. Otherwise it cuts at
        /// the last such character and returns true.
        /// </summary>
        public bool IsValidPath()
        {
            int slen=currentPath.Length;
            int rlen=root.Length;
            if(slen<=rlen+1)
            {
                currentPath=root;
                historyDepth=0;
                LoadDirectory();
                notifyHandler?.Invoke(NotifyKind.Changed, userData);
                return false;
            }

            int separators=0;
            int lastSeparator=-1;

            for(int i=0; i<slen; ++i)
            {
                if(Core.PathChars.A(currentPath[i]))
                {
                    lastSeparator=i;
                    ++separators;
                }
            }

            if(separators<=0)
            {
                currentPath=root;
                historyDepth=0;
                LoadDirectory();
                notifyHandler?.Invoke(NotifyKind.Changed, userData);
                return false;
            }

            // Example: a path of length 12 whose last matching character is at index 7 is cut to
            // its first 7 characters. A two-character result ending in ':' gets StringTable.EX()
            // appended, so a bare drive letter stays a usable directory.
            currentPath=currentPath.Substring(0, lastSeparator);
            if(currentPath.Length==2 && currentPath[1]==':')
            {
                currentPath+=StringTable.EX();
            }

            // One history level is popped. A depth that falls below zero is clamped to 0, and no
            // row is restored then.
            --historyDepth;
            int restore=-1;
            if(historyDepth>=0)
            {
                if(historyDepth<MaxSelectionHistory)
                {
                    restore=selectionHistory[historyDepth];
                }
            }
            else
            {
                historyDepth=0;
            }

            LoadDirectory();

            // A stored row that is still a directory after the reload is re-highlighted and run
            // through ActivateEntry in non-opening mode. In every other case Changed is sent.
            if(restore>=0 && restore<entryCount && entries[restore].Kind!=0 && fileList!=null)
            {
                fileList.A(restore, (sbyte)0, (sbyte)0);
                fileList.bq();
                ActivateEntry(false, (sbyte)0);
            }
            else
            {
                notifyHandler?.Invoke(NotifyKind.Changed, userData);
            }

            UpdateButtons();
            return true;
        }

        private void OnOkRequest(GuiManager manager, Widget.PendingRequest request)
        {
            if(request==null || request.Owner==null)
            {
                Log.c((Log.LogEntry)null);
                return;
            }
            Finish(ActionKind.Activate);
        }

        private void OnCancelRequest(GuiManager manager, Widget.PendingRequest request)
        {
            if(request==null || request.Owner==null)
            {
                Log.c((Log.LogEntry)null);
                return;
            }
            Finish(ActionKind.Cancel);
        }

        /// <summary>
        /// Runs OnClosing, then passes the outcome and userData to the action handler. The widgets
        /// and path stay as they are, so the caller decides whether to Reset.
        /// </summary>
        public void Finish(ActionKind kind)
        {
            OnClosing();
            if(actionHandler!=null)
            {
                actionHandler(kind, userData);
            }
        }

        public void OnClosing()
        {
        }

        /// <summary>
        /// In directory mode, with no stored choice, it adopts fileList.bL() into selectedIndex
        /// when that is a valid row, or returns the current directory. In file mode, with no
        /// choice, it returns StringTable.Text29(). Otherwise the result is currentPath,
        /// StringTable.Text196() and the row name joined.
        /// </summary>
        public string GetFullPath()
        {
            if(selectDirectories)
            {
                if(entries==null || selectedIndex<0 || selectedIndex>=entryCount)
                {
                    if(entries!=null && fileList!=null && fileList.bL()>=0 && fileList.bL()<entryCount)
                    {
                        selectedIndex=fileList.bL();
                    }
                    else
                    {
                        return GetCurrentPath();
                    }
                }
            }
            else if(entries==null || selectedIndex<0 || selectedIndex>=entryCount)
            {
                return StringTable.Text29();
            }
            return currentPath+StringTable.Text196()+entries[selectedIndex].Text?.ToString();
        }

        /// <summary>
        /// Always StringTable.Text29() in directory mode, and also when no file is chosen.
        /// </summary>
        public string GetSelectedName()
        {
            if(selectDirectories)
            {
                return StringTable.Text29();
            }

            if(entries==null || selectedIndex<0 || selectedIndex>=entryCount)
            {
                return StringTable.Text29();
            }

            return TextSettingExtensions.TextOrNull(entries[selectedIndex].Text);
        }

        public string GetCurrentPath()
        {
            return currentPath;
        }

        /// <summary>
        /// Returns currentPath once a row is chosen. In directory mode, as in GetFullPath, it may
        /// first copy fileList.bL() into selectedIndex, which changes later GetFullPath results.
        /// </summary>
        public string GetSelectedPath()
        {
            if(selectDirectories)
            {
                if(entries==null || selectedIndex<0 || selectedIndex>=entryCount)
                {
                    if(entries!=null && fileList!=null && fileList.bL()>=0 && fileList.bL()<entryCount)
                    {
                        selectedIndex=fileList.bL();
                    }
                    else
                    {
                        return GetCurrentPath();
                    }
                }
            }
            else if(entries==null || selectedIndex<0 || selectedIndex>=entryCount)
            {
                return StringTable.Text29();
            }
            return currentPath;
        }

        /// <summary>
        /// Returns entryCount, the number of rows the last scan accepted, or 0 when entries is
        /// null.
        /// </summary>
        public int GetEntryCount()
        {
            if(entries==null)
            {
                Log.h(null);
                return 0;
            }
            return entryCount;
        }

        /// <summary>
        /// kind is set to 0 before any check, so on failure the null return, not kind, tells the
        /// caller that nothing was found.
        /// </summary>
        public string GetEntryName(int index, out sbyte kind)
        {
            kind=0;
            if(entries==null)
            {
                Log.h(null);
                return null;
            }
            if(index<0 || index>=entryCount)
            {
                Log.e(StringTable.GS()+index.ToString()+StringTable.Gs());
                return null;
            }

            kind=entries[index].Kind;

            return TextSettingExtensions.TextOrNull(entries[index].Text);
        }

        /// <summary>
        /// Builds the path the same way GetFullPath does, but for any row; callers that delete or
        /// rename use the kind to reject parent rows.
        /// </summary>
        public string GetEntryPath(int index, out sbyte kind)
        {
            kind=0;
            if(entries==null)
            {
                Log.h(null);
                return null;
            }
            if(index<0 || index>=entryCount)
            {
                Log.e(StringTable.GS()+index.ToString()+StringTable.Gs());
                return null;
            }

            kind=entries[index].Kind;

            return currentPath+StringTable.Text196()+entries[index].Text?.ToString();
        }

        /// <summary>
        /// Counts every non-file row, so a listed parent row is included.
        /// </summary>
        public int CountDirectories()
        {
            if(entries==null)
            {
                Log.h(null);
                return 0;
            }

            int count=0;
            for(int i=0; i<entryCount; ++i)
            {
                if(entries[i].Kind!=0)
                {
                    ++count;
                }
            }

            return count;
        }

        /// <summary>
        /// The index counts only non-file rows, parent included. Example: rows [parent, docs,
        /// a.txt] with index 1 return "docs".
        /// </summary>
        public string GetDirectoryName(int index)
        {
            if(entries==null)
            {
                Log.h(null);
                return null;
            }
            int directory=0;
            for(int i=0; i<entryCount; ++i)
            {
                if(entries[i].Kind!=0)
                {
                    if(index==directory)
                    {
                        return TextSettingExtensions.TextOrNull(entries[i].Text);
                    }
                    ++directory;
                }
            }
            Log.e(StringTable.GT()+index.ToString()+StringTable.Gs());
            return null;
        }

        private void OnEditClicked(GuiManager manager, Widget.PendingRequest request, int pressId, int buttonId)
        {
            if(request==null || request.Owner==null)
            {
                Log.c((Log.LogEntry)null);
                return;
            }
            ToggleEditMode();
        }

        /// <summary>
        /// Needs the edit button, panel and file list. Entering edit mode saves the edit button's
        /// bounds and switches the list with fileList.C(true, true), keeping the cursor row.
        /// Leaving restores the bounds, zeroes the saved copy and switches the list back. Option
        /// buttons are removed on every toggle and rebuilt only when edit mode is on.
        /// </summary>
        public void ToggleEditMode()
        {
            if(editButton==null || panel==null || fileList==null)
            {
                return;
            }

            editMode=!editMode;

            if(okButton!=null)
            {
                okButton.B(!editMode);
            }

            if(cancelButton!=null)
            {
                cancelButton.B(!editMode);
            }

            if(editMode)
            {
                savedEditBounds.A(ref editButton.ul);

                editButton.B(StringTable.Gt());
                int cursor=fileList.bL();

                fileList.C(true, true);

                fileList.A(cursor, (sbyte)0, (sbyte)0);
                ApplyColours();
            }
            else
            {
                if(savedEditBounds.W>0.0f)
                {
                    editButton.a(ref savedEditBounds);
                }

                savedEditBounds=new Engine.Dimension(0.0f, 0.0f, 0.0f, 0.0f);

                editButton.B(StringTable.GU());

                fileList.C(false, false);
                fileList.bj();
                fileList.A(-1, (sbyte)0, (sbyte)0);
                ApplyColours();
            }

            // The loop runs to OptionCount inclusive: indexes 0..5 create option buttons, and the
            // extra index 6 places the edit button itself in the same row or column.
            for(int i=0; i<=OptionCount; ++i)
            {
                if(i<OptionCount && optionButtons[i]!=null)
                {
                    if(panel!=null)
                    {
                        panel.ax().a(optionButtons[i]);
                    }
                    optionButtons[i]=null;
                }

                if(editMode)
                {
                    // Positions start from the saved edit-button bounds, which were saved just
                    // above when entering, so the edit button's original size is used for every
                    // slot.
                    float x=savedEditBounds.X;
                    float y=savedEditBounds.Y;
                    float w=savedEditBounds.W;
                    float h=savedEditBounds.H;

                    sbyte layout;

                    if(device.al())
                    {
                        if(App.Toolkit.DeviceProfile.IsTabletExplicit())
                        {
                            // one horizontal row
                            layout=1;
                        }
                        else
                        {
                            // two horizontal rows
                            layout=2;
                        }
                    }
                    else
                    {
                        // vertical column
                        layout=0;
                    }

                    if(layout==1)
                    {
                        float border=10.0f;
                        // One row centred near x 320. Example: with a saved width of 80, button 0
                        // lands at x 15 and the edit button, index 6, at x 555.
                        x=320.0f+(i-3.5f)*(savedEditBounds.W+border)+border;
                    }
                    else if(layout==2)
                    {
                        float border=10.0f;
                        float border2=5.0f;
                        // Two rows centred on the viewport width. The first four buttons are three
                        // quarters as wide. Example: with viewport width 800 and saved width 80,
                        // button 0 gets width 60 at x 270, and button 4 starts the second row at x
                        // 275, moved down by the height plus 5.
                        if(i<4)
                        {
                            w*=0.75f;
                            x=gui.vp.a().W/2.0f+(i-2.0f)*(w+border)+border;
                        }
                        else
                        {
                            x=gui.vp.a().W/2.0f+(i-4-1.5f)*(savedEditBounds.W+border)+border;
                            y+=savedEditBounds.H+border2;
                        }
                    }
                    else
                    {
                        float border=10.0f;
                        // One column centred on the viewport height; each slot is 10 units lower
                        // than the previous slot's bottom.
                        y=gui.vp.a().H/2.0f+(i-3.5f)*(savedEditBounds.H+border)+border;
                    }

                    if(i<OptionCount && panel!=null)
                    {
                        // Each option button is registered with OnOptionClicked and its own index,
                        // and takes editButton.uS and editButton.CaretColour.
                        optionButtons[i]=panel.ax().A(optionTexts[i], Widget.CommandCode.One, editButton.VV, optionTooltips[i], x, y, w, h);
                        optionButtons[i].A(new Widget.TextInputCallback(this.OnOptionClicked), i, 0, false);
                        optionButtons[i].a(editButton.uS);
                        Engine.ColourRGBA? colour=editButton.CaretColour;
                        optionButtons[i].A(ref colour);
                    }
                    else
                    {
                        editButton.A(x, y, w, h);
                    }
                }
            }

            if(editMode)
            {
                // Run again so the newly created option buttons get the same text scale as the
                // other widgets.
                ApplyTextScale();
            }

            // The toggle handler hears the new mode before the option buttons are enabled for the
            // current selection.
            if(toggleHandler!=null)
            {
                toggleHandler(editMode, userData);
            }

            UpdateButtons();
        }

        private void OnOptionClicked(GuiManager manager, Widget.PendingRequest request, int pressId, int buttonId)
        {
            if(request==null || request.Owner==null)
            {
                Log.c((Log.LogEntry)null);
                return;
            }

            HandleCommand(pressId);
        }

        /// <summary>
        /// Values outside the Option constants are ignored.
        /// </summary>
        public void HandleCommand(int option)
        {
            switch(option)
            {
                case OptionCut:
                    SelectForTransfer(false);
                    break;
                case OptionCopy:
                    SelectForTransfer(true);
                    break;
                case OptionPaste:
                    PasteSelection();
                    break;
                case OptionDelete:
                    DeleteSelection();
                    break;
                case OptionRename:
                    PromptRename();
                    break;
                case OptionNewFolder:
                    PromptNewFolder();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Any earlier pending cut or copy is dropped first. The head entry (kind -1) records
        /// currentPath, the selected rows follow, and a mode is set only when at least one row was
        /// added. Edit mode is then left, and a message is shown: gui.B with the longer text until
        /// a paste has completed, afterwards gui.A with the shorter text.
        /// </summary>
        private void SelectForTransfer(bool copy)
        {
            transferList.Clear();
            transferMode=0;

            if(fileList==null || entries==null)
            {
                return;
            }

            int selected=fileList.bM();
            if(selected<1)
            {
                return;
            }

            Entry source=new Entry();
            source.Text=new TextSetting(currentPath);
            source.Kind=-1;
            transferList.Add(source);

            for(int i=0; i<selected; ++i)
            {
                int index=fileList.E(i);
                if(index>=0 && index<entryCount)
                {
                    transferList.Add(entries[index]);
                }
            }

            if(transferList.Count>=2)
            {
                if(copy)
                {
                    transferMode=1;
                }
                else
                {
                    transferMode=2;
                }
            }

            UpdateButtons();

            if(editMode)
            {
                ToggleEditMode();
            }

            if(transferMode!=0)
            {
                if(!transferHintShown)
                {
                    if(transferMode==1)
                    {
                        gui.B(StringTable.Gu());
                    }
                    else
                    {
                        gui.B(StringTable.GV());
                    }
                }
                else
                {
                    if(transferMode==1)
                    {
                        gui.A(StringTable.Gv(), 1.0, false);
                    }
                    else
                    {
                        gui.A(StringTable.GW(), 1.0, false);
                    }
                }
            }
        }

        /// <summary>
        /// Refuses with nothing pending, clearing the state, and refuses when the target directory
        /// equals the source. Pass 0 checks every item: a directory, a missing source or an
        /// existing target stops the paste before any file is touched, and the transfer stays
        /// pending. Pass 1 copies, passing true to CopyFile, or moves, reports each file to
        /// checkedHandler and counts failures.
        /// </summary>
        private void PasteSelection()
        {
            if(gui==null)
            {
                Log.e(StringTable.GF());
                return;
            }

            if(transferMode==0 || transferList.Count<2)
            {
                gui.A(StringTable.Gw(), 2.0, false);
                transferMode=0;
                transferList.Clear();
                UpdateButtons();
                return;
            }

            Entry source=transferList[0];

            // The target is compared with the source directory recorded in the head entry, so
            // pasting into the same folder never overwrites the files.
            if(TextSettingExtensions.EqualsText(source.Text, currentPath))
            {
                gui.A(StringTable.GX(), 2.0, false);
                return;
            }

            int failures=0;

            // First pass checks every file, second pass performs the transfer
            for(int pass=0; pass<2; ++pass)
            {
                if(pass==1)
                {
                    if(transferMode==1)
                    {
                        gui.C((string)null, StringTable.Gx());
                    }
                    else
                    {
                        gui.C((string)null, StringTable.GY());
                    }
                }
                for(int i=1; i<transferList.Count; ++i)
                {
                    Entry entry=transferList[i];
                    if(entry!=null)
                    {
                        if(entry.Kind!=0)
                        {
                            if(pass==0)
                            {
                                gui.A(TextSettingExtensions.TextOrNull(LanguageManager.GetPhraseOrDefaultAlias(StringTable.Gy(), StringTable.GZ(), false)), StringTable.Gz(), 2.0, false);
                                return;
                            }
                        }
                        else
                        {
                            string from=source.Text?.ToString()+StringTable.Text196()+entry.Text?.ToString();
                            string to=currentPath+StringTable.Text196()+entry.Text?.ToString();

                            if(pass==0)
                            {
                                if(!StorageFile.FileExists(from, false))
                                {
                                    gui.A(LanguageManager.GetPhraseOrDefaultAlias(StringTable.Gy(), StringTable.GZ(), false), StringTable.gA(), 2.0, false);
                                    return;
                                }

                                if(StorageFile.FileExists(to, false))
                                {
                                    gui.A(LanguageManager.GetPhraseOrDefaultAlias(StringTable.Gy(), StringTable.GZ(), false), StringTable.ga(), 2.0, false);
                                    return;
                                }
                            }
                            else if(transferMode==1)
                            {
                                if(!StorageFile.CopyFile(from, to, true))
                                {
                                    ++failures;
                                }
                                if(checkedHandler!=null)
                                {
                                    checkedHandler(false, from, to);
                                }
                            }
                            else if(transferMode==2)
                            {
                                if(!StorageFile.MoveFile(from, to))
                                {
                                    ++failures;
                                }
                                if(checkedHandler!=null)
                                {
                                    checkedHandler(true, from, to);
                                }
                            }
                        }
                    }
                }
            }

            // Once both passes finish, the transfer is cleared whether or not some files failed,
            // so a partly failed paste cannot be retried.
            transferMode=0;
            transferList.Clear();
            if(editMode)
            {
                ToggleEditMode();
            }

            transferHintShown=true;

            LoadDirectory();

            if(failures!=0)
            {
                gui.A(LanguageManager.GetPhraseOrDefaultAlias(StringTable.Gy(), StringTable.GZ(), false), StringTable.gB(), 2.0, false);
            }
        }

        /// <summary>
        /// Deletes the directory in the first selected row, fileList.E(0). A failure reloads the
        /// listing and shows StringTable.gb(); success drops any pending cut or copy before
        /// reloading.
        /// </summary>
        public void OnDeleteDirectoryConfirmed(GuiManager.PromptResult result)
        {
            if(result!=GuiManager.PromptResult.Confirm)
            {
                return;
            }

            sbyte kind;

            if(!StorageFile.DeleteDirectory(GetEntryPath(fileList.E(0), out kind)))
            {
                LoadDirectory();
                gui.A(StringTable.gb(), 2.0, false);
                return;
            }

            transferMode=0;
            transferList.Clear();

            LoadDirectory();
        }

        /// <summary>
        /// Checks each selected row again: a row that is not a file stops the loop with
        /// StringTable.gC(). A failed delete is counted and the loop goes on, and one message
        /// reports failures after the reload.
        /// </summary>
        public void OnDeleteFilesConfirmed(GuiManager.PromptResult result)
        {
            if(result!=GuiManager.PromptResult.Confirm)
            {
                return;
            }

            int selected=fileList.bM();
            if(selected<1)
            {
                return;
            }
            int failures=0;
            for(int i=0; i<selected; ++i)
            {
                int index=fileList.E(i);
                sbyte kind;

                string path=GetEntryPath(index, out kind);

                if(path==null || kind!=0)
                {
                    gui.A(StringTable.gC(), 2.0, false);
                    return;
                }

                if(!StorageFile.DeleteFile(path, true))
                {
                    ++failures;
                }
            }
            transferMode=0;
            transferList.Clear();
            LoadDirectory();
            if(failures>0)
            {
                gui.A(StringTable.gc(), 2.0, false);
            }
        }

        /// <summary>
        /// Checks the selection before asking for confirmation. A directory must be the only
        /// selected row and must still exist. For files, only the first selected row is checked for
        /// existence before one confirmation, worded for one or many files, is opened;
        /// OnDeleteFilesConfirmed then deletes every selected row. Parent rows and out-of-range
        /// rows are refused.
        /// </summary>
        private void DeleteSelection()
        {
            if(gui==null)
            {
                Log.e(StringTable.GF());
                return;
            }

            if(fileList==null || entries==null)
            {
                return;
            }
            int selected=fileList.bM();
            if(selected<1)
            {
                return;
            }

            for(int i=0; i<selected; ++i)
            {
                int index=fileList.E(i);
                sbyte kind;

                string path=GetEntryPath(index, out kind);

                if(path==null || kind>=2 || kind<0)
                {
                    gui.A(StringTable.gC(), 2.0, false);
                    return;
                }

                if(kind!=0)
                {
                    // A directory can only be deleted on its own
                    if(!StorageFile.DirectoryExists(path, false) || selected!=1)
                    {
                        gui.A(StringTable.gD(), 2.0, false);
                        return;
                    }

                    gui.b(StringTable.gd(), StringTable.gE(), new GuiManager.ResultHandler(this.OnDeleteDirectoryConfirmed));
                }
                else
                {
                    if(!StorageFile.FileExists(path, false))
                    {
                        gui.A(StringTable.ge(), 2.0, false);
                        return;
                    }

                    if(selected>1)
                    {
                        gui.b(StringTable.gF(), StringTable.gf(), new GuiManager.ResultHandler(this.OnDeleteFilesConfirmed));
                    }
                    else
                    {
                        gui.b(StringTable.gG(), StringTable.gg(), new GuiManager.ResultHandler(this.OnDeleteFilesConfirmed));
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Rejects input that fails StringUtil.A, names starting with '.', and any character listed
        /// in StringTable.gH(). The first selected row is moved to the new name in the same
        /// directory. An existing file or directory with that name is refused, and a successful
        /// move is reported to checkedHandler as moved.
        /// </summary>
        public void OnRenameConfirmed(GuiManager.PromptResult result)
        {
            if(gui==null)
            {
                Log.e(StringTable.GF());
                return;
            }

            if(result!=GuiManager.PromptResult.Confirm || StringUtil.A(nameInput.A()) || nameInput.A()[0]=='.')
            {
                return;
            }

            int length=nameInput.A().Length;
            for(int i=0; i<length; ++i)
            {
                string notAllowed=StringTable.gH();
                int notAllowedLength=notAllowed.Length;
                for(int l=0; l<notAllowedLength; ++l)
                {
                    if(nameInput.A()[i]==notAllowed[l])
                    {
                        gui.A(StringTable.gh(), 2.0, false);
                        return;
                    }
                }
            }

            sbyte kind;

            string source=GetEntryPath(fileList.E(0), out kind);
            if(source==null || StringUtil.A(source) || kind<0 || kind>=2)
            {
                return;
            }

            string target=currentPath;
            target+=StringTable.Text196();
            target+=(string)(Core.ValueHolder<string>)nameInput;

            if(StorageFile.FileExists(target, false) || StorageFile.DirectoryExists(target, false))
            {
                gui.A(StringTable.gI(), 2.0, false);
                return;
            }

            if(!StorageFile.MoveFile(source, target))
            {
                gui.A(StringTable.gi(), 2.0, false);
                return;
            }

            checkedHandler?.Invoke(true, source, target);

            LoadDirectory();
        }

        /// <summary>
        /// Starts a fresh text holder prefilled with the first selected row's name. A parent row or
        /// a missing name opens no prompt.
        /// </summary>
        private void PromptRename()
        {
            if(gui==null)
            {
                Log.e(StringTable.GF());
                return;
            }

            nameInput=new Engine.StringHolder(null);

            sbyte kind=-1;

            string name=GetEntryName(fileList.E(0), out kind);
            if(name==null || StringUtil.A(name) || kind<0 || kind>=2)
            {
                return;
            }

            nameInput.A(name);
            gui.A(Widget.InputFilter.Any, false, false);
            gui.A((string)null, StringTable.gJ(), nameInput, new GuiManager.ResultHandler(this.OnRenameConfirmed), (int?)null, (GuiManager.TextValidator)null, (Widget.InputFilter?)null, (int?)null);
        }

        /// <summary>
        /// Applies the same name rules as a rename, then creates the directory inside currentPath,
        /// refusing a name that is already taken by a file or directory.
        /// </summary>
        public void OnCreateDirectoryConfirmed(GuiManager.PromptResult result)
        {
            if(gui==null)
            {
                Log.e(StringTable.GF());
                return;
            }

            if(result!=GuiManager.PromptResult.Confirm || StringUtil.A(nameInput.A()) || nameInput.A()[0]=='.')
            {
                return;
            }

            int length=nameInput.A().Length;
            for(int i=0; i<length; ++i)
            {
                string notAllowed=StringTable.gH();
                int notAllowedLength=notAllowed.Length;
                for(int l=0; l<notAllowedLength; ++l)
                {
                    if(nameInput.A()[i]==notAllowed[l])
                    {
                        gui.A(StringTable.gj(), 2.0, false);
                        return;
                    }
                }
            }

            string target=currentPath;
            target+=StringTable.Text196();
            target+=(string)(Core.ValueHolder<string>)nameInput;

            if(StorageFile.FileExists(target, false) || StorageFile.DirectoryExists(target, false))
            {
                gui.A(StringTable.gK(), 2.0, false);
                return;
            }

            if(!StorageFile.CreateDirectory(target, true))
            {
                gui.A(StringTable.gk(), 2.0, false);
                return;
            }

            LoadDirectory();
        }

        /// <summary>
        /// The fresh holder starts with no text, so the prompt opens empty.
        /// </summary>
        private void PromptNewFolder()
        {
            if(gui==null)
            {
                Log.e(StringTable.GF());
                return;
            }

            nameInput=new Engine.StringHolder(null);

            gui.A(Widget.InputFilter.Any, false, false);
            gui.A((string)null, StringTable.gJ(), nameInput, new GuiManager.ResultHandler(this.OnCreateDirectoryConfirmed), (int?)null, (GuiManager.TextValidator)null, (Widget.InputFilter?)null, (int?)null);
        }

        public bool IsOpen()
        {
            return initialized;
        }

        /// <summary>
        /// Despite its name, it advances the preview by one step per call and returns false only
        /// before Open. State 1 clears the box; when the chosen file's extension equals one of five
        /// StringTable values, it shows a loading text and moves to 2, and any other extension
        /// leaves it at 1. State 2 loads a CardPile, going to 3 on success and back to 0 on
        /// failure. State 3 shows the result when preview.g() returns true, then returns to 0.
        /// </summary>
        public bool UpdateEditState()
        {
            if(!initialized)
            {
                return false;
            }
            if(previewState!=0)
            {
                if(previewState==1)
                {
                    if(previewBox!=null)
                    {
                        previewBox.bZ();
                    }

                    preview=null;
                    if(previewBox!=null && !selectDirectories)
                    {
                        string path=GetFullPath();

                        string extension=null;
                        if(StringUtil.a(path))
                        {
                            extension=PathUtil.A(path, false);
                        }

                        if(extension!=null && (extension.Equals(StringTable.gL(), System.StringComparison.OrdinalIgnoreCase) || extension.Equals(StringTable.gl(), System.StringComparison.OrdinalIgnoreCase) ||
                        extension.Equals(StringTable.gM(), System.StringComparison.OrdinalIgnoreCase) || extension.Equals(StringTable.gm(), System.StringComparison.OrdinalIgnoreCase) ||
                        extension.Equals(StringTable.gN(), System.StringComparison.OrdinalIgnoreCase)))
                        {
                            previewBox.bZ();
                            previewBox.B(StringTable.gn());
                            if(fileList!=null)
                            {
                                fileList.Bj();
                            }

                            previewState=2;
                        }
                    }
                }
                else if(previewState==2)
                {
                    string path=GetFullPath();

                    preview=new global::Core.CardPile(device, null, false);

                    if(preview.A(path, true, global::Core.CardPile.LoadMode.axb))
                    {
                        previewState=3;
                    }
                    else
                    {
                        preview=null;
                        if(fileList!=null)
                        {
                            fileList.BJ();
                        }
                        if(previewBox!=null)
                        {
                            previewBox.B(StringTable.Text29());
                        }

                        previewState=0;
                    }
                }
                else if(previewState==3)
                {
                    if(previewBox!=null && preview!=null && preview.g())
                    {
                        previewBox.A(preview, (sbyte)0);
                        previewBox.D(5.0f, 5.0f, 5.0f, 5.0f);
                    }
                    else
                    {
                        if(previewBox!=null)
                        {
                            previewBox.bZ();
                        }
                        preview=null;
                    }
                    if(fileList!=null)
                    {
                        fileList.BJ();
                    }
                    if(previewBox!=null)
                    {
                        previewBox.B(StringTable.Text29());
                    }

                    previewState=0;
                }
            }
            return true;
        }

        /// <summary>
        /// Restores the defaults for title, path, extensions and the notify and action handlers,
        /// and drops every widget reference and any pending transfer. It keeps gui, root, userData
        /// and the path, toggle and checked handlers, so a later SetWidgets and Open reuse them.
        /// </summary>
        public void Reset()
        {
            SetTitle(StringTable.gO());
            SetPath(null);
            SetExtensions(null);
            SetNotifyHandler(null);
            SetActionHandler(null);

            // The preview box is cleared only when it belongs to the same GuiManager and gui.O()
            // holds.
            if(previewBox!=null && gui!=null && (object)previewBox.Host==(object)gui && gui.O())
            {
                previewBox.bZ();
            }

            preview=null;

            workspace=null;
            panel=null;
            titleText=null;
            pathText=null;
            driveList=null;
            fileList=null;
            okButton=null;
            cancelButton=null;
            previewBox=null;
            editButton=null;
            for(int i=0; i<OptionCount; ++i)
            {
                optionButtons[i]=null;
            }

            editMode=false;
            historyDepth=0;
            transferMode=0;
            transferList.Clear();

            // OnClosing runs only for an open browser, so Reset before any Open does not call it.
            if(initialized)
            {
                OnClosing();
            }

            ClearEntries();
            initialized=false;
        }

        private void ClearEntries()
        {
            entries.Clear();

            entryCount=0;
        }
    }
}
