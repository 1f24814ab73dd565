// Engine stand-in (UnityEngine): animation, sound, camera, renderer, colliders, textures and downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float time;
		public float speed = 1;
		public float length { get { return clip.length; } }
	}

	/// <summary>Named clips played over time; each event sends its function name to the object when reached.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		Queue<AnimationState> queued = new Queue<AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			states[newName] = new AnimationState { clip = clip };
			if (this.clip == null) this.clip = clip;
		}

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public bool isPlaying { get { return playing != null; } }

		public bool Play() { return clip != null && Play(clip.name); }

		/// <summary>Plays the clip from its start, stopping the others.</summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			queued.Clear();
			s.time = 0;
			playing = s;
			return true;
		}

		/// <summary>Plays the clip once the one playing ends, or now (from its set time) when none is.</summary>
		public void PlayQueued(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return;
			if (playing == null) playing = s; else queued.Enqueue(s);
		}

		public void Stop() { playing = null; queued.Clear(); }

		// A copy plays on states of its own.
		internal override object Clone()
		{
			var copy = (Animation)base.Clone();
			copy.states = new Dictionary<string, AnimationState>();
			foreach (var s in states) copy.states[s.Key] = new AnimationState { clip = s.Value.clip, time = s.Value.time, speed = s.Value.speed };
			copy.playing = playing == null ? null : copy.states[playing.clip.name];
			copy.queued = new Queue<AnimationState>();
			return copy;
		}

		internal void AutoPlay() { if (playAutomatically && !isPlaying) Play(); }

		internal void Advance(float deltaTime)
		{
			AnimationState s = playing;
			if (s == null) return;
			float from = s.time, to = from + deltaTime * s.speed;
			bool loop = s.clip.wrapMode == WrapMode.Loop && s.clip.length > 0;
			s.time = to;
			Fire(s, from, Math.Min(to, s.clip.length));
			while (loop && s.time >= s.clip.length && playing == s)
			{
				s.time -= s.clip.length;
				Fire(s, -1, s.time);
			}
			if (!loop && to >= s.clip.length && playing == s)
				playing = queued.Count > 0 ? queued.Dequeue() : null;
		}

		// Sends the events after 'from' up to and including 'to'.
		void Fire(AnimationState s, float from, float to)
		{
			foreach (AnimationEvent e in s.clip.events.ToArray())
				if (e.time > from && e.time <= to && playing == s) gameObject.SendMessage(e.functionName);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		/// <summary>Prints the sound's name, marked when its volume or the listener's makes it silent.</summary>
		public void Play()
		{
			Engine.Print("sound: " + gameObject.name + (volume <= 0 || AudioListener.volume <= 0 ? " (silent)" : ""));
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>Screen pixels to world: 100 pixels a unit, the screen's centre at the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.currentResolution.width / 2f) / 100, c.y + (position.y - Screen.currentResolution.height / 2f) / 100, c.z + position.z);
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "";
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
	}

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public void Apply() { }

		// A PNG's size, read from its header.
		internal static Texture2D FromPng(byte[] png)
		{
			if (png.Length < 24) return new Texture2D(0, 0);
			return new Texture2D(png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
		}

		/// <summary>A blank (white) PNG image of that size: the placeholder for pictures this stand-in can't draw.</summary>
		public static byte[] BlankPng(int width, int height)
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = 0; y < height; y++) { z.WriteByte(0); z.Write(Fill(width * 3)); }
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", new byte[] { (byte)(width >> 24), (byte)(width >> 16), (byte)(width >> 8), (byte)width, (byte)(height >> 24), (byte)(height >> 16), (byte)(height >> 8), (byte)height, 8, 2, 0, 0, 0 });
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = Encoding.ASCII.GetBytes(type);
			WriteInt(s, (uint)data.Length);
			s.Write(head); s.Write(data);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Concat(head, data))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(s, ~crc);
		}

		static byte[] Fill(int n) { var row = new byte[n]; Array.Fill(row, (byte)255); return row; }
		static IEnumerable<byte> Concat(byte[] a, byte[] b) { foreach (byte x in a) yield return x; foreach (byte x in b) yield return x; }
		static void WriteInt(Stream s, uint v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }
	}

	/// <summary>
	/// A download by HTTP GET (HttpClient, which honours the http_proxy setting). It is made when the
	/// object is made, so it is done by the time the coroutine that yields it runs again.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		byte[] bytes;
		public bool isDone { get; private set; }
		/// <summary>Why the download failed; null when it succeeded.</summary>
		public string error { get; private set; }

		public WWW(string url)
		{
			try { bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult(); }
			catch (Exception e) { bytes = new byte[0]; error = e.Message; }
			isDone = true;
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return Texture2D.FromPng(bytes); } }

		/// <summary>Form-encodes the text (a space becomes '+').</summary>
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}
}
