// Stand-in for 2D Toolkit (tk2d): sprites by name, a sprite animator whose clips play for the length that the scene
// gives them, and text. Not 2D Toolkit's code: nothing is drawn.
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition();
    public Color color = Color.white;
    public void SetSprite(string name) => CurrentSprite = new tk2dSpriteDefinition { name = name };
}

public class tk2dSpriteAnimator : TimedClips
{
    public string DefaultClip;
    public void Play() => Play(DefaultClip);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}
