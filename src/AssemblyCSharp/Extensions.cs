/*
 * Static extension methods that return a changed copy of a Unity vector: one component replaced,
 * one component increased, or a 2D vector rotated. Vector2 and Vector3 are structs passed by
 * value, so each method changes only its own parameter copy and returns it. Callers must assign
 * the result, as JoystickMovement does with MainCameraPivot's localPosition.IncrementY.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public static class Extensions
	{

		public static Vector3 SetX (this Vector3 position, float x)
		{
			position.Set(x, position.y, position.z);
			return position;
		}	
		
		public static Vector3 SetY (this Vector3 position, float y)
		{
			position.Set(position.x, y, position.z);
			return position;
		}
		
		public static Vector2 SetX (this Vector2 position, float x)
		{
			position.Set(x, position.y);
			return position;
		}	
		
		public static Vector2 SetY (this Vector2 position, float y)
		{
			position.Set(position.x, y);
			return position;
		}
	
		public static Vector3 SetZ (this Vector3 position, float z)
		{
			position.Set(position.x, position.y, z);
			return position;
		}
	
		public static Vector3 IncrementX (this Vector3 position, float x)
		{
			position.Set(position.x + x, position.y, position.z);
			return position;
		}	
		
		public static Vector3 IncrementY (this Vector3 position, float y)
		{
			position.Set(position.x, position.y + y, position.z);
			return position;
		}
		
		public static Vector2 IncrementX (this Vector2 position, float x)
		{
			position.Set(position.x + x, position.y);
			return position;
		}	
		
		public static Vector2 IncrementY (this Vector2 position, float y)
		{
			position.Set(position.x, position.y + y);
			return position;
		}
		
		public static Vector3 IncrementZ (this Vector3 position, float z)
		{
			position.Set(position.x, position.y, position.z + z);
			return position;
		}

		/// <summary>
		/// Applies the standard 2D rotation matrix with the angle in radians, turning
		/// counterclockwise for positive angles; e.g. (1, 0) rotated by Mathf.PI / 2 gives about
		/// (0, 1).
		/// </summary>
		public static Vector2 Rotate(this Vector2 vec, float angle)
		{
			float cosine = Mathf.Cos(angle);
			float sine = Mathf.Sin(angle);

			return new Vector2(vec.x * cosine - vec.y * sine, vec.y * cosine + vec.x * sine);
		}
	}
}
