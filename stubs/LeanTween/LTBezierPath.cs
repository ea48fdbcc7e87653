// stand-in for LeanTween's LTBezierPath: holds the control points (nothing in the project reads them).
using UnityEngine;

public class LTBezierPath
{
    private readonly Vector3[] pts;

    public LTBezierPath(Vector3[] pts_)
    {
        pts = pts_;
    }
}
