/*
 * Touch button handlers that write shared static drive inputs: steering of -1, 0 or 1, throttle go
 * of 1, 0 or -1, and a hand-brake flag.
 */
using UnityEngine;

public class InputSystem : MonoBehaviour {

    public static float go;
    public static float steering;
    public static bool handBrake;
    public void touchInputRight()
    {
        steering = 1;
    }

    public void touchInputLeft()
    {
        steering = -1;
    }

    public void touchInputNoRotation()
    {
        steering = 0;
    }

    public void touchInputGo()
    {
        go = 1;
    }

    /// <summary>
    /// Releasing a touch clears only go; steering and the hand brake keep their last values.
    /// </summary>
    public void noTouch()
    {
        go = 0;
    }

    public void touchInputStop()
    {
        go = -1;
    }

    public void touchInputHandBrake()
    {
        handBrake = true;
    }

    public void touchInputNoHandBrake()
    {
        handBrake = false;
    }
}
