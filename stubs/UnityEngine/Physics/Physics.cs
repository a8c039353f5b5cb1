// Stands in for Unity's physics: colliders, Rigidbody, and trigger detection after each frame (no forces, no collisions).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
	}

	public abstract class Collider : Component
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Collider() { Engine.PostLateUpdate += CheckTriggers; }

		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		internal Rigidbody body => GetComponentInParent<Rigidbody>();

		// World shape: a box as its world-aligned bounds a-b, or a sphere as its centre a (= b) and radius r.
		internal abstract void Shape(out bool box, out Vector3 a, out Vector3 b, out float r);

		static float Max(Vector3 v) => Mathf.Max(Mathf.Abs(v.x), Mathf.Max(Mathf.Abs(v.y), Mathf.Abs(v.z)));

		// After each frame a pair that starts to overlap, one of them a trigger and one with a Rigidbody, sends OnTriggerEnter to both objects.
		static void CheckTriggers()
		{
			var all = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (c && c.enabled && c.gameObject.activeInHierarchy) all.Add(c);
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider p = all[i], q = all[j];
					Rigidbody rp = p.body, rq = q.body;
					if (!(p.isTrigger || q.isTrigger) || (rp == null && rq == null) || rp == rq || !Overlap(p, q)) continue;
					var key = p.GetHashCode() < q.GetHashCode() ? (p, q) : (q, p);
					now.Add(key);
					if (!touching.Contains(key)) entered.Add(key);
				}
			touching = now;
			foreach (var (p, q) in entered)
			{
				Send(p, q);
				Send(q, p);
			}
		}

		static void Send(Collider to, Collider other)
		{
			try { if (to) to.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver); }
			catch (System.Exception e) { Debug.LogException(e); }
		}

		static bool Overlap(Collider p, Collider q)
		{
			p.Shape(out bool pBox, out Vector3 pa, out Vector3 pb, out float pr);
			q.Shape(out bool qBox, out Vector3 qa, out Vector3 qb, out float qr);
			if (pBox && qBox)
				return pa.x <= qb.x && qa.x <= pb.x && pa.y <= qb.y && qa.y <= pb.y && pa.z <= qb.z && qa.z <= pb.z;
			// A sphere against the other shape: the distance from its centre to that shape.
			return (pBox ? Dist(qa, pBox, pa, pb) : Dist(pa, qBox, qa, qb)) <= pr + qr;
		}

		static float Dist(Vector3 x, bool box, Vector3 a, Vector3 b)
		{
			if (box)
				return Vector3.Distance(x, new Vector3(Mathf.Clamp(x.x, a.x, b.x), Mathf.Clamp(x.y, a.y, b.y), Mathf.Clamp(x.z, a.z, b.z)));
			return Vector3.Distance(x, a);
		}

		internal static float Radius(Transform t, float r) => r * Max(t.lossyScale);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;

		internal override void Shape(out bool box, out Vector3 a, out Vector3 b, out float r)
		{
			box = true;
			r = 0f;
			Vector3 c = transform.position, h = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			// The world-aligned bounds of the turned box.
			Vector3 ex = transform.rotation * new Vector3(h.x, 0f, 0f), ey = transform.rotation * new Vector3(0f, h.y, 0f), ez = transform.rotation * new Vector3(0f, 0f, h.z);
			Vector3 e = new Vector3(Mathf.Abs(ex.x) + Mathf.Abs(ey.x) + Mathf.Abs(ez.x), Mathf.Abs(ex.y) + Mathf.Abs(ey.y) + Mathf.Abs(ez.y), Mathf.Abs(ex.z) + Mathf.Abs(ey.z) + Mathf.Abs(ez.z));
			a = c - e;
			b = c + e;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;

		internal override void Shape(out bool box, out Vector3 a, out Vector3 b, out float r)
		{
			box = false;
			a = b = transform.position;
			r = Radius(transform, radius);
		}
	}
}
