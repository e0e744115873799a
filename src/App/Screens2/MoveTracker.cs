using Core;
using App.Toolkit;

namespace App.Screens2 {
  public class MoveTracker
  {
    private GameController _controller;
    private GuiManager _gui;
    private MoveKind _kind;
    private PendingState _state;
    private bool _resetPending;

    /// <summary>
    /// Initializes a new instance of the <see cref="MoveTracker"/> class.
    /// </summary>
    public MoveTracker(GameController controller, GuiManager gui)
    {
      _controller = controller;
      _gui = gui;
      _kind = MoveKind.None;
      _state = PendingState.Idle;
      _resetPending = false;
    }

    /// <summary>
    /// Confirms a new play request.
    /// </summary>
    /// <param name="ins">Ins.</param>
    public bool Confirm(MoveKind ins)
    {
      // Without a controller nothing can be confirmed, so the request is logged and refused.
      if (_controller == null)
      {
        Log.c((Log.LogEntry)null);
        return false;
      }

      // Only Accepted is valid; the answer then depends on whether decks are unlocked.
      if (ins == MoveKind.Accepted)
        return _controller.HasDecksUnlocked();
      else
        global::Core.Log.e(Resources.StringTable.uH() + ins.ToString());

      return false;
    }

    /// <summary>
    /// Accepts the new game.
    /// </summary>
    /// <param name="ins">Ins.</param>
    public bool Accept(MoveKind ins)
    {
      if (_controller == null)
      {
        Log.c((Log.LogEntry)null);
        return false;
      }

      if (ins == MoveKind.Accepted)
      {
        // Accepting restarts the current game at once.
        _controller.RestartGame(false);
        return true;
      }

      global::Core.Log.e(Resources.StringTable.uH() + ins.ToString());
      return false;
    }

    /// <summary>
    /// Returns true once if a game reset is pending.
    /// </summary>
    public bool ConsumePending()
    {
      if (_resetPending)
      {
        // Clearing the flag before returning makes this fire once per pending reset, so a restart
        // cannot chain into another.
        _resetPending = false; // stop a chain
        return true;
      }

      return false;
    }

    /// <summary>
    /// Set the state for starting a new play.
    /// </summary>
    /// <returns><c>true</c>, if new play was set, <c>false</c> otherwise.</returns>
    public bool BeginMove(MoveKind playType)
    {
      // A leftover kind or non-idle state is logged and cleared before the new request starts.
      if (_kind != MoveKind.None)
      {
        global::Core.Log.C(Resources.StringTable.aNC() + _kind.ToString());
        Reset();
      }

      if (_state != PendingState.Idle)
      {
        global::Core.Log.C(Resources.StringTable.aNc() + _state.ToString());
        Reset();
      }

      bool showMsg = false;
      // The message is shown only when the GUI exists, O() holds and ah() does not.
      if (_gui != null && _gui.O() && !_gui.ah())
        showMsg = true;

      if (!showMsg)
        global::Core.Log.C(Resources.StringTable.aND());

      _kind = playType;
      _state = PendingState.Waiting;

      if (showMsg)
        _gui.a(Resources.StringTable.Ib(), Resources.StringTable.aNd());

      Log.F((Log.LogEntry)null);

      // The kind is cleared again before returning, while the state stays Waiting; the method
      // always returns false.
      _kind = MoveKind.None;

      return false;
    }

    /// <summary>
    /// Reset the state of the class. Called when a new game is about to be played.
    /// </summary>
    public void Reset()
    {
      _kind = MoveKind.None;
      _state = PendingState.Idle;
      _resetPending = false;
    }
    /// <summary>
    /// Kind of play request.
    /// </summary>
    public enum MoveKind {
      None, Accepted
    }
    /// <summary>
    /// State of a pending play request.
    /// </summary>
    private enum PendingState {
      Idle, Waiting, Done
    }
  }
}
