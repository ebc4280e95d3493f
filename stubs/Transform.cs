// Stand-in for the game engine's Transform, Vector3 and Quaternion: world positions, rotations
// and the hierarchy, as far as the scripts call them. Moving a parent moves its children.
using System;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 pos;
		Transform parentTransform;
		internal readonly System.Collections.Generic.List<Transform> children = new System.Collections.Generic.List<Transform>();
		/// <summary>
		/// Setting rotation turns only this transform here; children keep their positions and
		/// rotations, unlike the engine, where they turn with the parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		internal Transform(GameObject go)
		{
			gameObject = go;
		}

		public Vector3 position
		{
			get { return pos; }
			set
			{
				var delta = value - pos;
				pos = value;
				foreach (var child in children)
					child.position += delta;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Vector3 forward => rotation * Vector3.forward;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers);
		}

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler(new Vector3(-MathF.Asin(d.y / d.magnitude), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI));
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
		}

		public override string ToString()
		{
			return FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
		}
	}

	public struct Quaternion
	{
		System.Numerics.Quaternion q;

		public static Quaternion identity => new Quaternion { q = System.Numerics.Quaternion.Identity };

		/// <summary>Degrees about z, then x, then y, as the engine turns.</summary>
		public static Quaternion Euler(Vector3 euler)
		{
			var r = MathF.PI / 180;
			return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * r, euler.x * r, euler.z * r) };
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

		public static Vector3 operator *(Quaternion a, Vector3 v)
		{
			var r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}
}
