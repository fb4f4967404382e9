/*
 * The game's input actions: one map, CatchCandy, with the pause, wipe and jump buttons and the
 * horizontal axis. The menus, the movement scripts and the wipe manager each make their own copy
 * and enable it while they are active.
 */
using UnityEngine.InputSystem;

public class Controls
{
    private readonly InputActionMap catchCandyMap = new InputActionMap("CatchCandy");
    public CatchCandyActions CatchCandy { get; }

    public Controls()
    {
        CatchCandy = new CatchCandyActions(catchCandyMap);
    }

    public void Enable()
    {
        catchCandyMap.Enable();
    }

    public void Disable()
    {
        catchCandyMap.Disable();
    }

    public class CatchCandyActions
    {
        public InputAction PauseGame { get; }
        public InputAction UseWipe { get; }
        public InputAction Jump { get; }
        public InputAction MoveHorizontal { get; }

        public CatchCandyActions(InputActionMap map)
        {
            PauseGame = map.AddAction("PauseGame", InputActionType.Button, "<Keyboard>/escape");
            UseWipe = map.AddAction("UseWipe", InputActionType.Button, "<Keyboard>/w");
            Jump = map.AddAction("Jump", InputActionType.Button, "<Keyboard>/space");
            MoveHorizontal = map.AddAction("MoveHorizontal", InputActionType.Value);
            MoveHorizontal.AddCompositeBinding("1DAxis").With("Negative", "<Keyboard>/leftArrow").With("Positive", "<Keyboard>/rightArrow");
            MoveHorizontal.AddCompositeBinding("1DAxis").With("Negative", "<Keyboard>/a").With("Positive", "<Keyboard>/d");
        }
    }
}
