// Stands in for Unity's UnityEngine.SceneManagement: scenes registered by the host, loaded sync or async.
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
		public int buildIndex { get; }
		public string name { get; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => Engine.activeScene;

		public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex.ToString(), false);
		public static void LoadScene(string sceneName) => Load(IndexOf(sceneName), sceneName, false);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex.ToString(), true);
		public static AsyncOperation LoadSceneAsync(string sceneName) => Load(IndexOf(sceneName), sceneName, true);

		/// <summary>
		/// Matches by name only, whereas Unity's LoadScene also accepts a scene's path.
		/// </summary>
		static int IndexOf(string name) => Engine.scenes.Where(s => s.Value.name == name).Select(s => s.Key).DefaultIfEmpty(-1).First();

		static AsyncOperation Load(int index, string what, bool async)
		{
			if (!Engine.scenes.ContainsKey(index))
			{
				Debug.LogError($"Scene '{what}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return null;
			}
			if (!async) { Engine.pendingLoad = index; return null; }
			var op = new AsyncOperation { sceneIndex = index };
			Engine.loads.Add(op);
			return op;
		}
	}
}
