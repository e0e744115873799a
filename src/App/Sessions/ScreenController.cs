/*
 * Coordinates a screen's stage, profile overlay, background and picture or card content for one
 * device, and supplies their text and layout sizes. Callers build the parts through BuildStage,
 * CreateOverlay and CreateSession. RegisterHandler makes PictureManager resolve paths through
 * ResolveText, which draws on GetText, an optional user resolver and built-in fallbacks.
 * EnsureScreenReady lazily loads either a card pile on phone-family devices or a picture manager
 * elsewhere; Update animates and Draw renders these until ReleaseScreens drops them. ApplyLayout
 * derives view sizes from per-layout constants, camera aspects and device-ratio factors, and
 * GetLayoutScale supplies the final per-axis factor.
 */
using System;
using App.Toolkit;
using Core;
using Engine;
using Microsoft.Xna.Framework;
using Resources;

namespace App.Sessions {

public class ScreenController {

  public const string Token = "REPLACE_WITH_KEY";

  private Core.DeviceProfile device;

  private TextResolver textResolver;

  private Core.CardPile cardPile;

  private PictureManager pictureManager;

  public string Name;

  public float BaseScale;

  public GameSettings Stage;

  public GameSettings il => Stage;

  public GameSettings Window => Stage;

  public ProfileStorage Overlay;

  public CountryFlagSet Background;

  private PictureManager.PathResolverHandler pathResolver;

  private const float AltFirstRatioLimit = 0.73f;

  private const float FirstRatioLimit = 1.61f;

  private const float AltSecondRatioLimit = 0.8f;

  private const float SecondRatioLimit = 1.44f;

  public ModuleData moduleData = new ModuleData();

  /// <summary>
  /// Name is stored as given, null included. textResolver may be null, in which case GetText uses
  /// only its built-in values.
  /// </summary>
  public ScreenController(Core.DeviceProfile device, string name, float baseScale, TextResolver textResolver) {
    this.device = device;
    if (name != null) {
      Log.B(NameText.A(name, false, false, false, false), StringTable.px());
      Name = name;
    }
    else {
      Name = null;
    }
    BaseScale = baseScale;
    this.textResolver = textResolver;
  }

  public void BuildStage(in GameSettings.ViewConfigData moduleInfo, CryptoStore store, InputRouter router) {
    Stage = new GameSettings(device, this, store, router);
    Stage.A(in moduleInfo);
    device.NW = Stage.g;
  }

  /// <summary>
  /// moduleData is passed to BinaryHelper.A only when userModule is non-null; otherwise it keeps
  /// its field-initialiser defaults. The overlay is created in either case.
  /// </summary>
  public void CreateOverlay(float scale, sbyte slot, CryptoStore store, ProfileStorage.StorageChangedHandler changedHandler, Type profileType, ProfileStorage.ProfileRemovedHandler removedHandler, ProfileStorage.ProfileFactory factory, string folder, string extension, in ModuleData userModule) {
    if (userModule != null) {
      BinaryHelper.A<ModuleData>(moduleData, userModule);
    }
    Overlay = new ProfileStorage(device, this, scale, slot, store, changedHandler, profileType, removedHandler, factory, folder, extension);
  }

  public void CreateSession(bool visible = true) {
    Background = new CountryFlagSet(device, this);
    Background.SetVisibility(visible, 0.0f, 0.0f);
  }

  /// <summary>
  /// A non-null answer from textResolver wins. A null answer, or no resolver, falls back to the
  /// table below, which covers six keys and returns null for the rest, for example TextKey12.
  /// </summary>
  public string GetText(TextKey key) {
    if (textResolver != null) {
      string text = textResolver(key);
      if (text != null) {
        return text;
      }
    }
    // The mapping is PrimaryLabel to TitleLabelPath, SecondaryLabel to TitleLabelAltPath and
    // TertiaryLabel to SecondaryLabelPath.
    switch (key) {
    case TextKey.PrimaryLabel: {
      return ContentPaths.TitleLabelPath;
    }
    case TextKey.SecondaryLabel: {
      return ContentPaths.TitleLabelAltPath;
    }
    case TextKey.TertiaryLabel: {
      return ContentPaths.SecondaryLabelPath;
    }
    case TextKey.ButtonLabel: {
      return StringTable.KH();
    }
    case TextKey.TitleLabel: {
      return StringTable.pY();
    }
    case TextKey.FooterLabel: {
      return StringTable.py();
    }
    default: {
      Log.e(StringTable.pZ() + key.ToString());
      return null;
    }
    }
  }

  /// <summary>
  /// Compares key against five table strings in order and returns the label for the first match
  /// through GetText, so a custom textResolver also applies here. name is only passed on to
  /// pathResolver. An unmatched key with no pathResolver gives null.
  /// </summary>
  public string ResolveText(string name, string key) {
    if (StringUtil.A(key, StringTable.pz())) {
      return this.GetText(TextKey.PrimaryLabel);
    }
    if (StringUtil.A(key, StringTable.QA())) {
      return this.GetText(TextKey.SecondaryLabel);
    }
    if (StringUtil.A(key, StringTable.Qa())) {
      return this.GetText(TextKey.TertiaryLabel);
    }
    if (StringUtil.A(key, StringTable.QB())) {
      return this.GetText(TextKey.ButtonLabel);
    }
    if (StringUtil.A(key, StringTable.Qb())) {
      return this.GetText(TextKey.FooterLabel);
    }
    if (pathResolver != null) {
      return pathResolver(name, key);
    }
    Log.e(StringTable.QC() + key + StringTable.Text174());
    return null;
  }

  /// <summary>
  /// A null handler leaves any earlier pathResolver in place rather than clearing it. ResolveText
  /// is registered on every call, so the handler is consulted only for keys that ResolveText does
  /// not match itself.
  /// </summary>
  public void RegisterHandler(PictureManager.PathResolverHandler handler = null) {
    if (handler != null) {
      pathResolver = handler;
    }
    PictureManager.SetPathResolver(new PictureManager.PathResolverHandler(this.ResolveText));
  }

  /// <summary>
  /// Each branch builds its resource once and keeps it. When loading fails, the field is set back
  /// to null so the next call tries again. The result is true whichever branch runs and whether or
  /// not loading succeeded.
  /// </summary>
  public bool EnsureScreenReady() {
    if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
      if (cardPile == null) {
        cardPile = new Core.CardPile(device, null, false);
        if (cardPile.A(this.GetText(TextKey.FooterLabel), false, Core.CardPile.LoadMode.axb)) {
          cardPile.H();
        }
        else {
          cardPile = null;
        }
      }
    }
    else {
      if (pictureManager == null) {
        pictureManager = new PictureManager(device);
        bool loaded = false;
        // A file is loaded only when the new manager reports no sets. The texture load must then
        // succeed with at least one set and one texture; anything less unloads the textures and
        // discards the manager.
        if (pictureManager.GetSetCount() <= 0) {
          pictureManager.LoadFile(null, this.GetText(TextKey.TitleLabel), false);
        }
        if (pictureManager.LoadTextures() && pictureManager.GetSetCount() > 0 && pictureManager.GetTextureCount() > 0) {
          pictureManager.SetDrawAreaValues(0.0f, 0.0f, 640.0f, 480.0f);
          loaded = true;
        }
        if (!loaded) {
          pictureManager.UnloadTextures();
          pictureManager = null;
        }
      }
    }
    return true;
  }

  /// <summary>
  /// Once both fields are null, further calls do nothing, and a later EnsureScreenReady rebuilds
  /// whichever resource the device family needs.
  /// </summary>
  public void ReleaseScreens() {
    if (cardPile != null) {
      cardPile.e();
      cardPile = null;
    }
    if (pictureManager != null) {
      pictureManager.UnloadTextures();
      pictureManager = null;
    }
  }

  public void Update() => ShowMenu();

  public void Draw(GuiManager gui) => HandleInput(gui);

  /// <summary>
  /// Does nothing until EnsureScreenReady has produced a picture manager, so phone-family devices
  /// are never animated here.
  /// </summary>
  public void ShowMenu() {
    if (pictureManager != null) {
      pictureManager.UpdateAnimations(1.0f);
    }
  }

  /// <summary>
  /// Each branch draws only when its resource exists; otherwise device.No.H() runs instead. The
  /// value that device.No.G(true) returns before drawing decides whether device.No.ak() runs
  /// afterwards.
  /// </summary>
  public void HandleInput(GuiManager gui) {
    if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
      if (cardPile == null) {
        device.No.H();
        return;
      }
      bool wasActive = device.No.G(true);
      device.No.d(false);
      cardPile.h();
      device.No.P();
      if (wasActive) {
        device.No.ak();
      }
    }
    else {
      if (pictureManager == null) {
        device.No.H();
        return;
      }
      bool wasDrawing = device.No.G(true);
      pictureManager.DrawAll();
      if (wasDrawing) {
        device.No.ak();
      }
    }
  }

  /// <summary>
  /// Works in four stages whose order matters. First comes a base size per layout, then optional
  /// caller scaling and camera aspect correction. Next, store.A receives the size as it stands at
  /// that point. Last, the GetLayoutScale factors are applied to the returned values only. offset
  /// is set in the first stage and never changed afterwards.
  /// </summary>
  public void ApplyLayout(PersistenceStore store, CameraController camera, out float width, out float height, out float offset, Core.DeviceProfile.Layout layout = Core.DeviceProfile.Layout.Unset, float? widthScale = null, float? heightScale = null) {
    switch (device.A(layout)) {
    case Core.DeviceProfile.Layout.Desktop: {
      width = 75.0f;
      height = 60.0f;
      offset = -23.5f;
      break;
    }
    case Core.DeviceProfile.Layout.PhonePortrait:
    case Core.DeviceProfile.Layout.TabletPortrait: {
      width = 45.0f;
      height = 62.0f;
      offset = -27.0f;
      break;
    }
    case Core.DeviceProfile.Layout.PhoneLandscape: {
      width = 114.0f;
      height = 71.5f;
      offset = -28.0f;
      break;
    }
    case Core.DeviceProfile.Layout.TabletLandscape: {
      width = 102.0f;
      height = 80.0f;
      offset = -28.0f;
      break;
    }
    // An unrecognised layout yields 1 by 1 with offset 0 and returns at once, so store is not
    // called and no scaling is applied.
    default: {
      Log.e(StringTable.Qc());
      width = 1.0f;
      height = 1.0f;
      offset = 0.0f;
      return;
    }
    }
    if (widthScale.HasValue) {
      width = width * widthScale.Value;
    }
    if (heightScale.HasValue) {
      height = height * heightScale.Value;
      Log.e(StringTable.QD());
    }
    // For tablet layouts, one side is stretched by the ratio of the tablet camera aspect to the
    // matching phone aspect. For example, TabletPortrait with aspects 0.75 and 0.5625 turns width
    // 45 into 60. Other layouts keep their size.
    CameraController.CameraSetting setting = camera?.SelectSetting(layout);
    if (setting != null) {
      switch (device.A(layout)) {
      case Core.DeviceProfile.Layout.PhoneLandscape: {
        break;
      }
      case Core.DeviceProfile.Layout.TabletPortrait: {
        width = width * (setting.Aspect / camera.SelectSetting(Core.DeviceProfile.Layout.PhonePortrait).Aspect);
        break;
      }
      case Core.DeviceProfile.Layout.TabletLandscape: {
        height = height * (setting.Aspect / camera.SelectSetting(Core.DeviceProfile.Layout.PhoneLandscape).Aspect);
        break;
      }
      default: {
        break;
      }
      }
    }
    // When device.a(layout) holds, only width is widened, by GetScaleFactor, which can exceed 1
    // here: a device.NO.Rf of 1.78 against 1.61 gives about 1.106. Otherwise both sides grow by 3
    // percent, so TabletLandscape 102 by 80 is stored as 105.06 by 82.4.
    if (store != null) {
      if (device.a(layout)) {
        float factor = this.GetScaleFactor(layout);
        store.A(layout, 0.0f, 0.0f, width * factor, height, true, true);
      }
      else {
        store.A(layout, 0.0f, 0.0f, width * 1.03f, height * 1.03f, true, true);
      }
    }
    // These factors are applied after the store call, so the stored size and the returned size can
    // differ.
    float scaleX;
    float scaleY;
    this.GetLayoutScale(out scaleX, out scaleY, layout);
    width = width * scaleX;
    height = height * scaleY;
  }

  /// <summary>
  /// Forwards every argument unchanged to ApplyLayout.
  /// </summary>
  public void A(PersistenceStore store, CameraController camera, out float width, out float height, out float offset, Core.DeviceProfile.Layout layout = Core.DeviceProfile.Layout.Unset, float? widthScale = null, float? heightScale = null) => ApplyLayout(store, camera, out width, out height, out offset, layout, widthScale, heightScale);

  /// <summary>
  /// Starts at 1 on both axes. Both axes get GetScaleFactor only when device.a(layout) holds and
  /// device.NO.Rf is below the limit picked by B or C, with the alternative limits used when c
  /// holds. When B holds, the factor divides by the same limit that was checked, so it is below 1:
  /// 1.5 against 1.61 gives about 0.932. If neither B nor C holds, both axes stay at 1.
  /// </summary>
  public void GetLayoutScale(out float scaleX, out float scaleY, Core.DeviceProfile.Layout layout = Core.DeviceProfile.Layout.Unset) {
    float x = 1.0f;
    float y = 1.0f;
    if (device.a(layout)) {
      if (device.c(layout)) {
        float factor = this.GetScaleFactor(layout);
        if (device.B(layout) && device.NO.Rf < AltFirstRatioLimit || device.C(layout) && device.NO.Rf < AltSecondRatioLimit) {
          x = x * factor;
          y = y * factor;
        }
      }
      else {
        float factor = this.GetScaleFactor(layout);
        if (device.B(layout) && device.NO.Rf < FirstRatioLimit || device.C(layout) && device.NO.Rf < SecondRatioLimit) {
          x = x * factor;
          y = y * factor;
        }
      }
    }
    scaleX = x;
    scaleY = y;
  }

  /// <summary>
  /// Divides device.NO.Rf by a limit: B picks the first pair, anything else picks the second, and c
  /// chooses the alternative value within each pair. For example, 0.6 with B and c gives 0.6 /
  /// 0.73, about 0.822. When device.a(layout) is false, the result is 1.
  /// </summary>
  public float GetScaleFactor(Core.DeviceProfile.Layout layout) {
    if (!device.a(layout)) {
      Log.c();
      return 1.0f;
    }
    if (device.B(layout)) {
      if (device.c(layout)) {
        return device.NO.Rf / AltFirstRatioLimit;
      }
      return device.NO.Rf / FirstRatioLimit;
    }
    if (device.c(layout)) {
      return device.NO.Rf / AltSecondRatioLimit;
    }
    return device.NO.Rf / SecondRatioLimit;
  }

  /// <summary>
  /// Runs the full GetLayoutScale computation and returns only one axis; the initial 1.0 values are
  /// always overwritten.
  /// </summary>
  public float GetScaleX(Core.DeviceProfile.Layout layout = Core.DeviceProfile.Layout.Unset) {
    float scaleX = 1.0f;
    float scaleY = 1.0f;
    this.GetLayoutScale(out scaleX, out scaleY, layout);
    return scaleX;
  }

  public float GetScaleY(Core.DeviceProfile.Layout layout = Core.DeviceProfile.Layout.Unset) {
    float scaleX = 1.0f;
    float scaleY = 1.0f;
    this.GetLayoutScale(out scaleX, out scaleY, layout);
    return scaleY;
  }
  private static readonly Vector2[] PanelScales = new Vector2[] {new Vector2(1.0f, 1.1f), new Vector2(1.0f, 0.55f), new Vector2(1.0f, 1.0f), new Vector2(1.0f, 0.55f), new Vector2(1.0f, 1.0f)};

  public class Options {

    public DateFormat DateFormat;

    public InputEvent OptionsSubScreenId;

    public App.Toolkit.DeviceProfile.HybridMode HybridMode;

    public Options() {
      this.ApplyDateFormat((string)null);
    }

    public Options(string locale) {
      this.ApplyDateFormat(locale);
    }

    /// <summary>
    /// Resets all three fields on every call. DateFormat becomes US only for a non-null locale
    /// matching the table string, and RestOfWorld otherwise, null included.
    /// </summary>
    public void ApplyDateFormat(string locale) {
      if (locale != null && StringUtil.A(locale, StringTable.pD())) {
        DateFormat = DateFormat.US;
      }
      else {
        DateFormat = DateFormat.RestOfWorld;
      }
      OptionsSubScreenId = InputEvent.TA;
      HybridMode = App.Toolkit.DeviceProfile.HybridMode.Detect;
    }

    /// <summary>
    /// The locale defaults are applied first, so a null source leaves this instance with just
    /// those. A non-null source is then passed, together with this, to BinaryHelper.A.
    /// </summary>
    public void CopyFrom(Options source, string locale) {
      this.ApplyDateFormat(locale);
      if (source != null) {
        BinaryHelper.A<Options>(this, source);
      }
    }

  }

  /// <summary>
  /// Returning null for a key lets GetText fall back to its built-in values.
  /// </summary>
  public delegate string TextResolver(TextKey key);

  /// <summary>
  /// The controller's moduleData instance starts with default field values and is passed on only in
  /// CreateOverlay, when a userModule is given.
  /// </summary>
  public class ModuleData {

    public AnchorMode TitleAnchor;

    public bool TitleVisible;

    public Dimension TitleSize;

    public bool SubtitleVisible;

    public string SubtitleText;

    public Vector2 SubtitleOffset;

    public ColourRGBA SubtitleColour;

    public AnchorMode SubtitleAnchor;

    public bool ButtonVisible;

    public bool ButtonEnabled;

    public Dimension ButtonSize;

    public bool ButtonFocused;

    public bool BackVisible;

    public PanelMode PanelStyle;

    public bool PanelVisible;

    public string PanelText;

    public float PanelWidth;

    public float PanelHeight;

    public Dimension PanelSize;

  }

  /// <summary>
  /// Only PrimaryLabel, SecondaryLabel, TertiaryLabel, ButtonLabel, TitleLabel and FooterLabel have
  /// built-in text in GetText.
  /// </summary>
  public enum TextKey {

    TextKey0, TextKey1, TextKey2, TextKey3, TextKey4, TextKey5, TextKey6, TextKey7, TextKey8, TertiaryLabel, PrimaryLabel, SecondaryLabel, TextKey12, ButtonLabel, TitleLabel, FooterLabel

  }

  public enum PanelMode {

    /// <summary>
    /// Wide and Compact share the values of PanelWide and PanelBasic, so each compares equal to its
    /// counterpart.
    /// </summary>
    PanelNone, PanelBasic, PanelWide, PanelTall, PanelFull, Wide = PanelWide, Compact = PanelBasic

  }

  public enum AnchorMode {

    Left, Centre, Right

  }

  public delegate void SceneCallback(UserProfile profile, bool first, bool second);

  public enum DateFormat {

    US, RestOfWorld

  }

  public class ContentPaths {

    public const string MenuBgTtxPath = "Content/Common/MenuBg/MenuBg.ttx";

    public const string MiscImagePath = "Content/Common/Misc/Misc.png";

    public const string MenuBgXnbPath = "Content/Common/MenuBg/MenuBg.xnb";

    /// <summary>
    /// These paths are fixed when the type is first initialised, each made of KeyPrefix followed by
    /// a table string. GetText returns three of them as fallbacks.
    /// </summary>
    public static readonly string SecondaryLabelPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.avi();

    public static readonly string PrimaryLabelPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.avI();

    public static readonly string TitleLabelAltPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.avj();

    public static readonly string TitleLabelPath = App.Toolkit.DeviceProfile.KeyPrefix + StringTable.avJ();

    public ContentPaths() {
    }
  }

}
}
