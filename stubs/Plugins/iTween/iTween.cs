// Stand-in for the iTween plugin: only the component type, which the game looks up by name and destroys to stop a
// move. Nothing here starts a move.
using UnityEngine;

public class iTween : MonoBehaviour
{
}
