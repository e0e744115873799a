/*
 * Tracks up to three presses, one slot each, and decides whether the current press has moved far
 * enough to count as cancelled. BeginTouch fills a slot and makes it the active one, and MoveTouch
 * tests only the active slot. EndTouch releases a slot but keeps the active slot's cancel flag,
 * which GetActiveTouch can read until ClearActiveTouch drops the active index.
 */
using Core;
using Microsoft.Xna.Framework;

namespace App.Sessions {
public class TouchTracker {

  private const double MouseHoldDelay = 0.0;

  private const float MouseMoveTolerance = 20.0f;

  private const double TouchHoldDelay = 0.15;

  private const float TouchMoveTolerance = 4.0f;

  private Core.DeviceProfile device;

  public sbyte? activeSlot;

  public TouchSlot[] slots;

  public TouchTracker(Core.DeviceProfile device) {
    this.device = device;
    slots = new TouchSlot[3];
    for (int index = 0; index < slots.Length; index++) {
      slots[index] = new TouchSlot();
    }
  }

  /// <summary>
  /// Slots outside 0 to 2 are rejected with no state change. A valid call takes over as the active
  /// slot even if another slot is still pressed, and it records device.NX as the start value that
  /// MoveTouch compares against.
  /// </summary>
  public void BeginTouch(sbyte slot, Vector2 position, bool locked) {
    if (slot < 0 || slot > 2) {
      Log.B();
      return;
    }
    activeSlot = slot;
    TouchSlot touch = slots[(int)slot];
    touch.isActive = true;
    touch.startPosition = position;
    touch.startTime = device.NX;
    touch.isLocked = locked;
    touch.isCancelled = false;
  }

  /// <summary>
  /// On phone-family devices, a press is cancelled only once device.NX passes the start by more
  /// than 0.15, and then on a move of over 4 on either axis. Other devices use a delay of 0 and a
  /// tolerance of 20. A locked, inactive or already-cancelled press is ignored, and a cancel is
  /// never undone here.
  /// </summary>
  public void MoveTouch(Vector2 position) {
    if (!activeSlot.HasValue) {
      return;
    }
    TouchSlot touch = slots[(int)activeSlot.Value];
    if (!touch.isActive) {
      return;
    }
    if (touch.isLocked) {
      return;
    }
    if (touch.isCancelled) {
      return;
    }
    if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
      if (device.NX > touch.startTime + TouchHoldDelay && (ColourBlender.A(touch.startPosition.X - position.X) > TouchMoveTolerance || ColourBlender.A(touch.startPosition.Y - position.Y) > TouchMoveTolerance)) {
        touch.isCancelled = true;
        return;
      }
    }
    else {
      if (device.NX > touch.startTime + MouseHoldDelay) {
        if (ColourBlender.A(touch.startPosition.X - position.X) > MouseMoveTolerance || ColourBlender.A(touch.startPosition.Y - position.Y) > MouseMoveTolerance) {
          touch.isCancelled = true;
        }
      }
    }
  }

  /// <summary>
  /// The cancel flag is kept for the active slot so that GetActiveTouch can still report it after
  /// release, and activeSlot itself stays set.
  /// </summary>
  public void EndTouch(sbyte slot, Vector2 position) {
    if (slot < 0 || slot > 2) {
      Log.B();
      return;
    }
    TouchSlot touch = slots[(int)slot];
    touch.isActive = false;
    touch.isLocked = false;
    if (activeSlot != slot) {
      touch.isCancelled = false;
    }
  }

  public TouchSlot GetActiveTouch() {
    if (!activeSlot.HasValue) {
      return null;
    }
    return slots[(int)activeSlot.Value];
  }

  public void ClearActiveTouch() {
    activeSlot = null;
  }

  public class TouchSlot {

    public bool isActive;

    public Vector2 startPosition;

    public double startTime;

    public bool isLocked;

    public bool isCancelled;

  }

}
}
