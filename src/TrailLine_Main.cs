/*
 * Test bench with one button that spawns a TrailLine1 under this object and initializes it with
 * the points (-1.5, -2) and (1.5, 2).
 */
using UnityEngine;

public class TrailLine_Main : MonoBehaviour {
    public TrailLine1 TrailLine_link;

    void OnGUI()
    {
        //d1
        Rect button_start = new Rect(0.1f * Screen.width, 0.05f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(button_start, "trailLine1"))
        {
            ShowTrailLine1(new Vector3(-1.5f,-2,0), new Vector3(1.5f, 2, 0));
        }
    }

    public void ShowTrailLine1(Vector3 b_pos,Vector3 e_pos) {
        TrailLine1 trailLine = (TrailLine1)Instantiate(TrailLine_link);
        trailLine.transform.parent = this.transform;
        trailLine.init(b_pos, e_pos);
    }
}
