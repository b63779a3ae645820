// Stand-in for the EasyTouch gesture plug-in, written from what src/ calls (not its code): the
// static events that scripts subscribe, and, for the host that plays the touch screen, a touch on
// an object and a swipe between two screen points.
using System;
using UnityEngine;

public class Gesture
{
    public GameObject pickObject;
    public EasyTouch.SwipeType swipe;
    public Vector2 position;
}

public class EasyTouch
{
    public enum SwipeType
    {
        None,
        Left,
        Right,
        Up,
        Down,
    }

    public delegate void TouchHandler(Gesture gesture);

    public static event TouchHandler On_Cancel, On_TouchStart, On_TouchDown, On_TouchUp, On_SimpleTap, On_DoubleTap,
        On_LongTapStart, On_LongTap, On_LongTapEnd, On_DragStart, On_Drag, On_DragEnd, On_SwipeStart, On_Swipe, On_SwipeEnd,
        On_TouchStart2Fingers, On_TouchDown2Fingers, On_TouchUp2Fingers, On_SimpleTap2Fingers, On_DoubleTap2Fingers,
        On_LongTapStart2Fingers, On_LongTap2Fingers, On_LongTapEnd2Fingers, On_Twist, On_TwistEnd, On_PinchIn, On_PinchOut,
        On_PinchEnd, On_DragStart2Fingers, On_Drag2Fingers, On_DragEnd2Fingers, On_SwipeStart2Fingers, On_Swipe2Fingers,
        On_SwipeEnd2Fingers;

    // A finger put down on that object, or on empty space when it is null.
    public static void Touch(GameObject pickObject)
    {
        On_TouchStart?.Invoke(new Gesture { pickObject = pickObject });
    }

    // A finger moved from one screen point to another: the swipe is named by the longer axis of the
    // movement, and its position is where the finger ends. No movement is no swipe.
    public static void Swipe(Vector2 from, Vector2 to)
    {
        float dx = to.x - from.x, dy = to.y - from.y;
        if (dx == 0 && dy == 0)
        {
            return;
        }
        SwipeType swipe = Math.Abs(dx) > Math.Abs(dy) ? (dx < 0 ? SwipeType.Left : SwipeType.Right) : (dy < 0 ? SwipeType.Down : SwipeType.Up);
        On_Swipe?.Invoke(new Gesture { swipe = swipe, position = to });
    }
}
