// Stand-in for the engine's assets kept as plain data: Texture, Texture2D (size from a PNG or JPEG header), TextAsset, AudioClip (length from a WAV header).
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		byte[] encoded;
		Color[] pixels;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		// Reads the size from the PNG IHDR or the JPEG SOF header and keeps the bytes; the pixels are not decoded.
		public bool LoadImage(byte[] data)
		{
			int w = 0, h = 0;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				w = Big(data, 16, 4);
				h = Big(data, 20, 4);
			}
			else if (data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 9 < data.Length && data[i] == 0xFF; i += 2 + Big(data, i + 2, 2))
				{
					int m = data[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = Big(data, i + 5, 2);
						w = Big(data, i + 7, 2);
						break;
					}
				}
			}
			if (w <= 0 || h <= 0) return false;
			width = w;
			height = h;
			encoded = data;
			pixels = null;
			return true;
		}

		static int Big(byte[] d, int at, int n)
		{
			int v = 0;
			for (int i = 0; i < n; i++) v = v << 8 | d[at + i];
			return v;
		}

		public byte[] EncodeToPNG() { return encoded; }
		public byte[] EncodeToJPG() { return encoded; }

		Color[] Pixels { get { return pixels ?? (pixels = new Color[width * height]); } }
		public Color GetPixel(int x, int y) { return Pixels[y * width + x]; }
		public void SetPixel(int x, int y, Color color) { Pixels[y * width + x] = color; }
		public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
		public void SetPixels(Color[] colors) { System.Array.Copy(colors, Pixels, Pixels.Length); }
		public bool Resize(int width, int height) { this.width = width; this.height = height; pixels = null; return true; }
		public void Apply() { }

		internal override Object CloneObject()
		{
			var copy = (Texture2D)base.CloneObject();
			copy.pixels = (Color[])pixels?.Clone();
			return copy;
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; private set; }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		internal TextAsset(byte[] bytes) { this.bytes = bytes; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		// A WAV file's length is its data size over its byte rate; other clips report 0.
		internal AudioClip(byte[] d)
		{
			if (d.Length < 12 || Encoding.ASCII.GetString(d, 0, 4) != "RIFF" || Encoding.ASCII.GetString(d, 8, 4) != "WAVE") return;
			int rate = 0, i = 12;
			while (i + 8 <= d.Length)
			{
				string id = Encoding.ASCII.GetString(d, i, 4);
				long size = System.BitConverter.ToUInt32(d, i + 4);
				if (id == "fmt " && i + 20 <= d.Length) rate = System.BitConverter.ToInt32(d, i + 16);
				if (id == "data" && rate > 0) length = (float)size / rate;
				i += (int)System.Math.Min(8 + size + (size & 1), d.Length);
			}
		}
	}
}
