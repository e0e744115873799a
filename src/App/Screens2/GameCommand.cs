namespace App.Screens2
{
    /// <summary>
    /// Command codes that input events carry: game commands for GameCommandRouter and the
    /// controller, and the key codes that text boxes and panels read.
    /// </summary>
    public enum GameCommand
    {
        Back,
        Exit,
        Select,
        AltSelect,
        Left,
        Right,
        Up,
        Down,
        NewGame,
        NewDeal,
        Restart,
        Undo,
        Redo,
        Pause,
        Hint,
        AutoPlay,
        Rules,
        TextMessage,
        SwapMouseButtons,
        LoadDeck,
        CardSetMenu,
        Digit0,
        Digit1,
        Digit2,
        Digit3,
        Digit4,
        Digit5,
        Digit6,
        Digit7,
        Digit8,
        Digit9,
        lF,
        lJ,
        lr,
        ls,
        lt,
        lU,
        lV,
        mD,
        mh,
        mi,
        Mk,
        MR,
        mr,
        mU,
        mX,
        my,
        mz,
        NA
    }
}
