/*
 * Derives UI sizes from the screen height and offers helpers to resize or shift RectTransforms and
 * Buttons. The static properties stay 0 until init runs, so init must be called before they are
 * read.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ScreenManager{
    public static int screenHeight { get; private set; }
    public static int screenWidth { get; private set; }
    public static int elemWidth { get; private set; }
    public static int btnMargin { get; private set; }
    public static int elemHeight1 { get; private set; }
    public static int fontSize1 { get; private set; }
    public static int fontSize2 { get; private set; }
    public static int fontSize3 { get; private set; }
    
    public static int timeOffsetX { get; private set; }

    public static void init()
    {
        screenHeight = Screen.height;
        screenWidth = Screen.width;

        // With height 1080: elemWidth 196 (196.36 truncated), elemHeight1 108, btnMargin 43,
        // fontSize1 163, fontSize2 108, fontSize3 72 and timeOffsetX 180.
        elemWidth = (int)(screenHeight / 5.5);
        elemHeight1 = screenHeight / 10;
        btnMargin = screenHeight / 25;
        fontSize1 = (int)Math.Floor(screenHeight /6.6f);
        fontSize2 = (int)Math.Floor(screenHeight/10f);
        fontSize3 = (int)Math.Floor(screenHeight / 15f);
        timeOffsetX = screenHeight / 6;
    }

    public static void setDimension(RectTransform rect, int value)
    {
        // The single-value overloads make the rectangle square, sized relative to its current
        // anchors.
        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value);
        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, value);
    }
    public static void setDimension(RectTransform rect, int width, int height)
    {
        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
    }
    public static void setWidth(RectTransform rect, int value)
    {
        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value);
    }
    public static void setDimension(Button btn, int value)
    {
        btn.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, value);
        btn.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, value);
    }
    public static void pickOffset(Button btn, int offsetX, int offsetY)
    {
        RectTransform rect = btn.GetComponent<RectTransform>();
        // Adds the offsets to the local position; the two-argument Vector3 sets z to 0.
        rect.localPosition = new Vector3(rect.localPosition.x + offsetX, rect.localPosition.y + offsetY);
    }
}
