/*
 * Draws a chain of cubic Bézier segments through a LineRenderer, and runs in the editor as well as
 * in play mode. FillPath turns two endpoints and their direction vectors into four control points.
 * getCurvePoints samples each four-point segment into a polyline, and Update shifts the points by
 * this transform and passes them to the renderer. In play mode Update skips Init, so Init must run
 * before the first Update or _checkpoints is still unset.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteAlways]
public class CurveTest : MonoBehaviour
{
    public Transform end;
    public Vector2 startDir;
    public Vector2 endDir;
    public float maxAngle;

    public LineRenderer renderer;

    public List<Vector2> checkpoints;
    public float detail = 1;
    List<Vector3> _checkpoints;
    List<Vector3> _path = new();

    void Update()
    {
        if (Input.GetMouseButton(0)) {
            // Maps the cursor to units around the screen centre, scaled so the screen height spans
            // 6 units. On a 1080-pixel-tall screen, a cursor 540 pixels above centre gives y = 3.
            Vector2 mouse = new Vector2(Input.mousePosition.x - Screen.width/2, Input.mousePosition.y - Screen.height/2) / Screen.height * 6f;

            end.transform.position = mouse;
        }
        if (!Application.isPlaying) {
            Init(Vector2.zero, end.transform.position - transform.position);
        }

        var poses = _checkpoints.ConvertAll(e => transform.position + e);
        _path = getCurvePoints(poses, detail);

        renderer.positionCount = _path.Count;
        renderer.SetPositions(_path.ToArray());
    }

    public void Init(Vector2 startPos, Vector2 endPos)
    {
        checkpoints = new(); _checkpoints = new();
        FillPath(_checkpoints, startPos, startDir, endPos, endDir);
        checkpoints = _checkpoints.ConvertAll(e => (Vector2)e);
    }

    public static void FillPath(List<Vector3> _checkpoints, Vector2 startPos, Vector2 startDir, Vector2 endPos, Vector2 endDir)
    {
        float L = (endPos - startPos).magnitude;

        // Each handle sits a quarter of the straight-line distance out along its direction vector,
        // and that vector is not normalized. For example, start (0,0), end (4,0) and startDir
        // (0,1) give L = 4 and a handle at (0,1).
        Vector2 start = startDir * L * 0.25f + startPos;
        Vector2 end = endDir * L * 0.25f + endPos;

        _checkpoints.Add(startPos);
        _checkpoints.Add(start);
        _checkpoints.Add(end);
        _checkpoints.Add(endPos);
    }

    public static List<Vector3> getCurvePoints(List<Vector3> controls, float detail)
    {
        List<Vector3> path = new();
        // Segments share endpoints, so each one starts three points after the last. Fewer than
        // four controls give an empty path.
        for (int i = 0; (i + 4) <= controls.Count; i += 3)
        {
            float L = (controls[i] - controls[i+3]).magnitude;

            // The sample count grows with segment length and is at least 2. With detail 1 and L =
            // 4.5, this gives 2*4+1 = 9 steps.
            int steps = (int)Mathf.Max(2, 2 * Mathf.FloorToInt(detail*L) + 1); 

            for (int j = 0; j < steps; j++) {
                // t stops at (steps-1)/steps, so a segment's end point is never sampled here and
                // the next segment's start point covers it.
                path.Add(cubicBezier(controls[i], controls[i+1], controls[i+2], controls[i+3], (float)j/steps));
            }
        }

        return path;
    }

    public static Vector3 cubicBezier(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, float t)
    {
        return new Vector3(
            cubicBezierPoint(p1.x, p2.x, p3.x, p4.x, t),
            cubicBezierPoint(p1.y, p2.y, p3.y, p4.y, t),
            cubicBezierPoint(p1.z, p2.z, p3.z, p4.z, t)
        );
    }

    public static Vector3 quadBezier(Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        return new Vector3(
            quadBezierPoint(p1.x, p2.x, p3.x, t),
            quadBezierPoint(p1.y, p2.y, p3.y, t),
            quadBezierPoint(p1.z, p2.z, p3.z, t)
        );
    }

    static float cubicBezierPoint(float a0, float a1, float a2, float a3, float t) => a0 * (1 - t) * (1 - t) * (1 - t) + a1 * 3 * (1 - t) * (1 - t) * t + a2 * 3 * (1 - t) * t * t + a3 * t * t * t;
    static float quadBezierPoint(float a0, float a1, float a2, float t) => a0 * (1 - t) * (1 - t) + 2 * (1 - t) * t * a1 + a2 * t * t;
    public static Vector3 center(Vector3 p1, Vector3 p2) => Vector3.Lerp(p1, p2, 0.5f);
}
