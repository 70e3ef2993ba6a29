/*
 * Each frame, redraws a three-point line through tagetdich, taget and taget2, so the line follows
 * all three objects as they move.
 */
using UnityEngine;

public class Canhcung : MonoBehaviour {
    public GameObject taget;
    public GameObject taget2;
    public GameObject tagetdich;
    public LineRenderer lineRenderer;
    private Vector3[] points;
    public Color c1 = Color.yellow;
    public Color c2 = Color.red;
    public int lengthOfLineRenderer = 3;
    void Start () {
        lineRenderer.SetWidth (0.04f, 0.04f);
        lineRenderer.SetVertexCount (lengthOfLineRenderer);
        points = new Vector3[lengthOfLineRenderer];
    }

    void Update () {
        // The order of the points sets the path: the line runs from tagetdich to taget, then on to
        // taget2.
        points[0] = tagetdich.transform.position;
        points[1] = taget.transform.position;
        points[2] = taget2.transform.position;
        lineRenderer.SetPositions (points);
    }
}
