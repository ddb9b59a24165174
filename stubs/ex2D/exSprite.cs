// Stand-in for the ex2D sprite plug-in: exSprite shows one sprite of an exAtlas; exAtlas is a list of sprite names
// (the art itself is not here).
using System.Collections.Generic;
using UnityEngine;

public class exAtlas
{
    public List<string> names = new List<string>();

    /// <summary>-1 where the atlas has no sprite of that name.</summary>
    public int GetIndexByName(string name) { return names.IndexOf(name); }
}

public class exSprite : MonoBehaviour
{
    public exAtlas atlas;
    public int index;
    public Vector2 scale = new Vector2(1, 1);

    public void SetSprite(exAtlas atlas, int index, bool useTextureSize = true)
    {
        this.atlas = atlas;
        this.index = index;
    }
}
