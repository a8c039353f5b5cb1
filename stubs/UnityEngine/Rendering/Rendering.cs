// Stands in for Unity's rendering types (Camera, GL, renderers, materials, textures, sprites, particles): they hold state and draw nothing.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static Camera() { Engine.PostLateUpdate += RenderAll; }

		// The first enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public float fieldOfView { get; set; } = 60f;
		public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;
		public void ResetProjectionMatrix() { projectionMatrix = Matrix4x4.identity; }
		public void ResetWorldToCameraMatrix() { }

		// Each enabled camera "renders" after LateUpdate: its object's scripts get OnPreCull, OnPreRender and OnPostRender.
		static void RenderAll()
		{
			foreach (Camera c in Object.FindObjectsOfType<Camera>())
				foreach (string m in new[] { "OnPreCull", "OnPreRender", "OnPostRender" })
				{
					try { if (c && c.isActiveAndEnabled) c.gameObject.SendMessage(m, SendMessageOptions.DontRequireReceiver); }
					catch (System.Exception e) { Debug.LogException(e); }
				}
		}
	}

	public static class GL
	{
		public static bool invertCulling { get; set; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Material(Shader shader) { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
		}

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
	}

	public class Texture : Object
	{
	}

	public sealed class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		[SerializeField] Material[] m_Materials = new Material[0];
		bool instanced;

		public bool enabled { get; set; } = true;

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); instanced = false; }
		}

		// The first material, made this renderer's own copy on first use, as Unity does.
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0 || m_Materials[0] == null) return null;
				if (!instanced)
				{
					m_Materials = (Material[])m_Materials.Clone();
					m_Materials[0] = new Material(m_Materials[0]);
					instanced = true;
				}
				return m_Materials[0];
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
	}
}
