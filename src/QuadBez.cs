/*
 * Evaluates, differentiates and draws a quadratic Bézier curve from a start, an end and one
 * control point, with t running from 0 at start to 1 at end.
 */
using UnityEngine;

public static class QuadBez
{
 public static Vector3 Interp(Vector3 st, Vector3 en, Vector3 ctrl, float t)
 {
  float rt = 1 - t;
  // Bernstein form; at t = 0.5 it gives 0.25·st + 0.5·ctrl + 0.25·en.
  return rt * rt * st + 2 * rt * t * ctrl + t * t * en;
 }
    
 public static Vector3 Velocity(Vector3 st, Vector3 en, Vector3 ctrl, float t)
 {
  // Expanded derivative of the curve, 2(1−t)(ctrl−st) + 2t(en−ctrl).
  return (2 * st - 4 * ctrl + 2 * en) * t + 2 * ctrl - 2 * st;
 }
 
 public static void GizmoDraw(Vector3 st, Vector3 en, Vector3 ctrl, float t)
 {
  Gizmos.color = Color.red;
  Gizmos.DrawLine(st, ctrl);
  Gizmos.DrawLine(ctrl, en);
  Gizmos.color = Color.white;
  
  Vector3 prev = st;
  // The curve is approximated by 20 straight segments.
  for (int i = 1; i <= 20; ++i) {
   float t1 = (float)i / 20;
   Vector3 p = Interp(st, en, ctrl, t1);
   Gizmos.DrawLine(p, prev);
   prev = p;
  }
  
  // Draw the current position as a blue line with a demonstration of the velocity at that point
  Gizmos.color = Color.blue;
  Vector3 cur = Interp(st, en, ctrl, t);
  Gizmos.DrawLine(cur, cur + Velocity(st, en, ctrl, t));
 }
}
