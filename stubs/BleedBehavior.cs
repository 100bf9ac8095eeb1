// Stand-in for an outside screen blood effect (a renderer), which can't be had here: a plain
// component holding the one field the game sets, minAlpha.
using UnityEngine;

public class BleedBehavior : MonoBehaviour
{
    public float minAlpha;
}
