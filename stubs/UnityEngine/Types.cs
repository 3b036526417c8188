// Stand-in for the Unity engine: its value types and maths, with only the members that this game's scripts and its host call.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;
		
		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
	}
	
	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		
		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		
		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		
		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		
		public static float Distance(Vector3 a, Vector3 b){
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		
		//moves current towards target by at most maxDistanceDelta, landing on target exactly
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta){
			float distance = Distance(current, target);
			if(distance <= maxDistanceDelta || distance == 0f)
				return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}
	}
	
	//nothing here is drawn, so a rotation holds no angles
	public struct Quaternion {
		public static Quaternion Euler(Vector3 euler){
			return new Quaternion();
		}
	}
	
	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		
		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
	
	public static class Mathf {
		public static float PingPong(float t, float length){
			float r = t % (2 * length);
			return r <= length ? r : 2 * length - r;
		}
		
		public static int CeilToInt(float f){
			return (int)Math.Ceiling(f);
		}
		
		public static float Floor(float f){
			return (float)Math.Floor(f);
		}
	}
	
	public static class Random {
		static System.Random generator = new System.Random();
		
		//the maximum is excluded
		public static int Range(int min, int max){
			return generator.Next(min, max);
		}
		
		public static float Range(float min, float max){
			return min + (float)generator.NextDouble() * (max - min);
		}
		
		public static float value { get { return (float)generator.NextDouble(); } }
	}
	
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max){
		}
	}
}
