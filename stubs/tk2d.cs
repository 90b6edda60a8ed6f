// Stand-ins for the 2D Toolkit renderer's sprite, text and clipped sprite: plain components that
// hold what the scripts set, with nothing drawn.
using UnityEngine;

public class tk2dSprite : Component
{
    public Color color = new Color(1, 1, 1, 1);
}

public class tk2dTextMesh : Component
{
    public string text = "";
}

public class tk2dClippedSprite : Component
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}
