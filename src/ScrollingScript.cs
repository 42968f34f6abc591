/*
 * Scrolls this object's renderable children leftward each frame as an endless strip, recycling the
 * leftmost part to the right end once it leaves view.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class ScrollingScript : MonoBehaviour
{
    public Vector2 speed = new Vector2(10, 10);
    private List<Transform> backgroundPart;

    public Transform first_background;
    // Use this for initialization
    void Start()
    {
        // Movement scales with Time.deltaTime, which is zero while the time scale is zero, so this
        // lets the strip move on load.
        Time.timeScale = 1;

        backgroundPart = new List<Transform>();

        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);

            if (child.renderer != null)
            {
                backgroundPart.Add(child);
            }
        }
        // Sorting by x makes the first entry the leftmost part and the last entry the rightmost.
        backgroundPart = backgroundPart.OrderBy(
          t => t.position.x
        ).ToList();
    }

    // Update is called once per frame
    void Update()
    {

        foreach (Transform t in backgroundPart)
        {
            Vector3 v = t.position;
            v.x = v.x - speed.x * Time.deltaTime;
            t.position = v;
        }

        Transform first = backgroundPart.FirstOrDefault();
        if (first != null)
        {
            if (first.position.x < Camera.main.transform.position.x)
            {
                // Both tests are needed: the part must be left of the camera centre and also fully
                // outside the view before it jumps.
                if (!first.renderer.IsVisibleFrom(Camera.main))
                {
                    Transform last = backgroundPart.LastOrDefault();
                    Vector3 v = last.transform.position;
                    Vector3 size = last.renderer.bounds.max - last.renderer.bounds.min;

                    // The part is placed at the last part's x plus its bounds width: with the last
                    // part at x 10 and 8 wide, this part goes to x 18.
                    first.position = new Vector3(v.x + size.x, first.position.y, first.position.z);

                    // Moving it to the end keeps the list ordered left to right for the next
                    // check.
                    backgroundPart.Remove(first);
                    backgroundPart.Add(first);

                }
            }
        }
    }
}
