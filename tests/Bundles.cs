using System;
using System.IO;
using System.Reflection;
using SelraRex;
using UnityEngine;

/// <summary>
/// Engine scene data: each scene's bundle root as the engine read it from the scene's bundle. It
/// holds DalleliaSceneBundle with the scene assembly's own bytes and blank placeholders at the
/// indices the scene's loader reads, one object where several indices name the same one.
/// </summary>
static class Bundles
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static Material Tinted(string name, Color tint)
	{
		Material material = new Material(Shader.Find(name));
		material.SetColor("_TintColor", tint);
		return material;
	}

	static GameObject Rendered<T>(GameObject parent, string name, Color tint) where T : Renderer
	{
		GameObject go = Child(parent, name);
		go.AddComponent<T>().sharedMaterial = Tinted(name, tint);
		return go;
	}

	static GameObject Particles(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		ParticleAnimator animator = go.AddComponent<ParticleAnimator>();
		for (int i = 0; i < animator.colorAnimation.Length; i++) animator.colorAnimation[i] = new Color(1f, 1f, 1f, i / 4f);
		return go;
	}

	static Texture2D Blank() { return new Texture2D(1, 1); }

	static GameObject Root(string name, string assembly, string loader)
	{
		GameObject root = Host.Asset(name);
		DalleliaSceneBundle bundle = root.AddComponent<DalleliaSceneBundle>();
		string dll = Path.Combine(Path.GetDirectoryName(typeof(Bundles).Assembly.Location), "Scenes", assembly);
		bundle.AssemblyBytes = new TextAsset(File.ReadAllBytes(dll));
		bundle.LoaderTypeName = loader;
		return root;
	}

	public static GameObject SonarAmplitudes()
	{
		GameObject root = Root("Sonar Amplitudes", "SonarAmplitudes.dll", "SonarAmplitudesLoader");
		GameObject camera = Child(root, "Camera");
		Camera cam = camera.AddComponent<Camera>();
		cam.backgroundColor = new Color(0f, 0f, 0.1f, 0.5f);
		GameObject[] objects = new GameObject[24];
		objects[0] = root;
		objects[1] = objects[2] = objects[11] = objects[12] = objects[13] = objects[14] = objects[15] = objects[16] = camera;
		objects[3] = Rendered<MeshRenderer>(root, "Whisps", new Color(1f, 1f, 1f, 0.3f));
		objects[4] = Rendered<MeshRenderer>(root, "Back Beat", new Color(1f, 0f, 0f, 0.4f));
		objects[5] = Rendered<ParticleRenderer>(root, "Blurred Particles", new Color(0f, 1f, 0f, 0.5f));
		objects[6] = Particles(root, "Controlled Explosions");
		objects[7] = Particles(root, "Random Explosions");
		objects[8] = objects[17] = Child(root, "Front Beat");
		objects[9] = objects[18] = Child(root, "Front Beat 2");
		objects[10] = objects[20] = Child(root, "Back Beat Flash");
		objects[19] = Child(root, "Back Beat Flash 2");
		for (int i = 21; i < 24; i++) objects[i] = Child(root, "Rotator " + i);
		UnityEngine.Object[] generic = new UnityEngine.Object[10];
		for (int i = 0; i < 6; i++) generic[i] = Blank();
		for (int i = 6; i < 10; i++) generic[i] = Tinted("Flash " + i, new Color(1f, 1f, 1f, 0f));
		DalleliaSceneBundle bundle = root.GetComponent<DalleliaSceneBundle>();
		bundle.GameObjects = objects;
		bundle.GenericObjects = generic;
		return root;
	}

	public static GameObject GalaxyTrails()
	{
		GameObject root = Root("Galaxy Trails", "GalaxyTrails.dll", "GalaxyTrailsLoader");
		GameObject camera = Child(root, "Camera");
		camera.AddComponent<Camera>();
		camera.transform.localPosition = new Vector3(0f, 0f, -10f);
		GameObject mover = Child(root, "Trail Mover");
		GameObject trail = Rendered<TrailRenderer>(mover, "Trail", new Color(1f, 1f, 1f, 0.5f));
		GameObject particles = Rendered<ParticleRenderer>(root, "Expressive Particles", new Color(1f, 1f, 0f, 0.25f));
		particles.AddComponent<ParticleAnimator>();
		GameObject background = Child(root, "Background");
		Material backdrop = new Material(Shader.Find("Background"));
		backdrop.SetColor("_Color", new Color(0f, 0f, 0f, 1f));
		background.AddComponent<MeshRenderer>().sharedMaterial = backdrop;
		GameObject[] objects = new GameObject[22];
		objects[0] = root;
		objects[1] = objects[2] = objects[5] = objects[7] = objects[11] = objects[17] = objects[18] = objects[19] = objects[21] = camera;
		objects[3] = background;
		objects[4] = trail;
		objects[6] = objects[13] = particles;
		objects[8] = Child(root, "Spawner");
		objects[9] = objects[14] = Child(root, "Noise");
		objects[10] = Child(root, "Trails");
		objects[12] = objects[16] = Child(root, "Pointer");
		objects[15] = mover;
		objects[20] = Child(root, "Orbit Target");
		UnityEngine.Object[] generic = new UnityEngine.Object[21];
		for (int i = 0; i < 9; i++) generic[i] = Blank();
		generic[9] = trail;
		for (int i = 10; i < 21; i++) generic[i] = Shader.Find("Effect " + i);
		DalleliaSceneBundle bundle = root.GetComponent<DalleliaSceneBundle>();
		bundle.GameObjects = objects;
		bundle.GenericObjects = generic;
		return root;
	}

	/// <summary>What the program does with a bundle once its signature has verified.</summary>
	public static DalleliaScene Load(GameObject root)
	{
		App.PickLibraryScene("Old");
		root.GetComponent<DalleliaSceneBundle>().InitializeFromAssetBundle();
		GameObject scene = (GameObject)UnityEngine.Object.Instantiate(root);
		App.Frames(2);
		return scene.GetComponent<DalleliaScene>();
	}

	/// <summary>The live component of the scene's own type on the object with the name.</summary>
	public static Component Part(DalleliaScene scene, string type, string name)
	{
		Type t = scene.GetType().Assembly.GetType(type);
		foreach (Transform part in App.All<Transform>(scene.transform))
			if (part.name == name && part.GetComponent(t) != null) return part.GetComponent(t);
		return null;
	}

	public static float Float(object o, string field) { return (float)App.Get(o, field); }
}
