// Stand-in for the Unity engine, not Unity's code: file loading, asset bundles, sound and the plain
// components the scripts use. An asset bundle here is a zip with one entry per asset: "NAME.clip"
// holds a sound's length in seconds, "NAME.gaf" a GAF animation in the GAF stand-in's text form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	/// <summary>Reads a file:// address or a plain path; a missing file gives no bytes.</summary>
	public class WWW : IDisposable
	{
		public bool isDone { get; private set; }
		public byte[] bytes { get; private set; }

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			try { bytes = File.ReadAllBytes(path); }
			catch (IOException) { bytes = new byte[0]; Engine.error("cannot read " + url); }
			isDone = true;
		}

		public AssetBundle assetBundle { get { return AssetBundle.LoadFromMemory(bytes); } }
		/// <summary>Drops the downloaded bytes; a bundle already taken stays.</summary>
		public void Dispose() { bytes = null; }
	}

	public class AssetBundle : Object
	{
		Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();

		/// <summary>Null for bytes that are not a bundle.</summary>
		public static AssetBundle LoadFromMemory(byte[] data)
		{
			AssetBundle bundle = new AssetBundle();
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
					foreach (ZipArchiveEntry e in zip.Entries)
						using (Stream s = e.Open()) { MemoryStream m = new MemoryStream(); s.CopyTo(m); bundle.entries[e.FullName] = m.ToArray(); }
			}
			catch (InvalidDataException) { return null; }
			return bundle;
		}

		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

		public Object LoadAsset(string name, Type type)
		{
			Object asset = null;
			byte[] data;
			if (entries == null) return null;
			if (entries.TryGetValue(name + ".clip", out data))
				asset = new AudioClip { name = name, length = float.Parse(Encoding.UTF8.GetString(data), CultureInfo.InvariantCulture) };
			else if (entries.TryGetValue(name + ".gaf", out data))
				asset = new GAF.Assets.GAFAnimationAsset(name, Encoding.UTF8.GetString(data));
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		/// <summary>Assets already taken from the bundle stay usable.</summary>
		public void Unload(bool unloadAllLoadedObjects) { entries = null; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, reverbZoneMix = 1f;
		float until = -1f;

		public bool isPlaying { get { return Engine.time < until; } }

		public void Play()
		{
			if (clip == null) return;
			until = Engine.time + clip.length;
			Engine.print("sound " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying) Engine.print("sound stop " + clip.name);
			until = -1f;
		}
	}

	public class AudioListener : Behaviour { }
	public class BoxCollider : Behaviour { }

	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public void ClearParticles() { }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor = new Color(0.2f, 0.3f, 0.5f, 1f);

		/// <summary>The camera of the live object tagged "MainCamera".</summary>
		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}
	}
}
