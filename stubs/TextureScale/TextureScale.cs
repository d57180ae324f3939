// Stand-in for the TextureScale helper script: resamples a texture's pixels bilinearly to a new size.
using UnityEngine;

public class TextureScale
{
	/// <summary>
	/// One thread here, where the helper script shares the rows out over several threads.
	/// </summary>
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		Color[] src = tex.GetPixels();
		int w = tex.width, h = tex.height;
		Color[] dst = new Color[newWidth * newHeight];
		// Corner pixels map onto corner pixels.
		float sx = newWidth > 1 ? (w - 1f) / (newWidth - 1) : 0, sy = newHeight > 1 ? (h - 1f) / (newHeight - 1) : 0;
		for (int y = 0; y < newHeight; y++)
		{
			float fy = y * sy;
			int y0 = (int)fy, y1 = System.Math.Min(y0 + 1, h - 1);
			for (int x = 0; x < newWidth; x++)
			{
				float fx = x * sx;
				int x0 = (int)fx, x1 = System.Math.Min(x0 + 1, w - 1);
				Color c0 = Lerp(src[y0 * w + x0], src[y0 * w + x1], fx - x0);
				Color c1 = Lerp(src[y1 * w + x0], src[y1 * w + x1], fx - x0);
				dst[y * newWidth + x] = Lerp(c0, c1, fy - y0);
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(dst);
		tex.Apply();
	}

	static Color Lerp(Color a, Color b, float t)
	{
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}
