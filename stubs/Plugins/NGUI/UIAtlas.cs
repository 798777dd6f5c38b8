// Stand-in for NGUI's UIAtlas: the atlas a sprite names; it holds no texture and no sprite data.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
