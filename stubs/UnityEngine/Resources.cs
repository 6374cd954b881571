// Stand-in for the Unity engine: Resources.Load from the project's Resources/ folder.
// A file's extension gives its asset type:
//   .txt     TextAsset (the file's text)
//   .prefab  GameObject: a prefab file (JSON, see PrefabLoader) outside the scene
//   .anim    AnimationClip (blank; the text is its length in seconds)
//   .sprite  Sprite(s) and their Texture2D (blank; the text is how many sprites the sheet holds)
//   .clip    AudioClip (blank; the text is its length in seconds)
//   .font, .mat, .movie  Font, Material, MovieTexture (blank)
// A path with no file gives null, as in Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object[]> cache = new Dictionary<string, Object[]>();
		static readonly string[] extensions = { ".prefab", ".txt", ".anim", ".sprite", ".clip", ".font", ".mat", ".movie" };

		internal static string Root
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
				return string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "Resources") : env;
			}
		}

		static string FindFile(string path)
		{
			string basePath = Path.Combine(Root, path);
			foreach (string ext in extensions)
				if (File.Exists(basePath + ext)) return basePath + ext;
			return null;
		}

		/// <summary>The assets in one file: a sprite sheet holds several, other files one.</summary>
		static Object[] LoadFile(string file)
		{
			Object[] assets;
			if (cache.TryGetValue(file, out assets)) return assets;
			string name = Path.GetFileNameWithoutExtension(file);
			string text = File.ReadAllText(file);
			float number;
			float.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
			switch (Path.GetExtension(file))
			{
				case ".txt": assets = new Object[] { new TextAsset(text) }; break;
				case ".prefab": cache[file] = assets = new Object[1]; assets[0] = PrefabLoader.Load(text, name); break;
				case ".anim": assets = new Object[] { new AnimationClip { length = number } }; break;
				case ".clip": assets = new Object[] { AudioClip.Create(name, (int)(number * 44100), 1, 44100, false) }; break;
				case ".sprite":
					Texture2D tex = new Texture2D(1, 1) { name = name };
					assets = new Object[] { tex }.Concat(Enumerable.Range(0, Math.Max(1, (int)number))
						.Select(i => (Object)new Sprite { name = name + "_" + i, texture = tex })).ToArray();
					break;
				case ".font": assets = new Object[] { new Font() }; break;
				case ".mat": assets = new Object[] { new Material((Shader)null) }; break;
				default: assets = new Object[] { new MovieTexture() }; break;
			}
			foreach (Object a in assets)
				if (a.name == null) a.name = name;
			cache[file] = assets;
			return assets;
		}

		static Object Pick(Object[] assets, Type type)
		{
			foreach (Object a in assets)
				if (type.IsInstanceOfType(a)) return a;
			GameObject go = assets[0] as GameObject;
			if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return null;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string file = FindFile(path);
			if (file == null) return null;
			Object[] assets = LoadFile(file);
			return type == typeof(Object) ? (assets[0] is Texture2D && assets.Length > 1 ? assets[1] : assets[0]) : Pick(assets, type);
		}

		/// <summary>All assets of a type in a file (a sprite sheet) or in a folder.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string file = FindFile(path);
			IEnumerable<Object[]> files;
			if (file != null) files = new[] { LoadFile(file) };
			else if (Directory.Exists(Path.Combine(Root, path)))
				files = Directory.GetFiles(Path.Combine(Root, path)).Where(f => extensions.Contains(Path.GetExtension(f))).OrderBy(f => f).Select(LoadFile);
			else return new T[0];
			return files.SelectMany(a => a).OfType<T>().ToArray();
		}
	}
}
