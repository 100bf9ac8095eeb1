/*
 * Scrolls a UI element horizontally. ActionSet adds offsets, and every frame the total is clamped
 * to -6530..0 and applied as the anchored x position with y fixed at -5.5. For example, two calls
 * of -4000 leave -6530.
 */
using UnityEngine;

public class PosUI : MonoBehaviour
{

    public float PosUISet;

    public void ActionSet(float NumberPosSet)
    {
        // Clamping happens only in Update, so between frames the value can briefly sit outside the
        // range.
        PosUISet += NumberPosSet;
    }

    void Update()
    {
        PosUISet = Mathf.Clamp(PosUISet, -6530, 0);

        GetComponent<RectTransform>().anchoredPosition = new Vector2(PosUISet, -5.5f);
    }

}
