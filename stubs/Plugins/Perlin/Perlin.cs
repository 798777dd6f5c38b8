// Stand-in for the Perlin noise class of Unity's procedural examples: smooth 3D gradient noise, written here. A
// lattice of random unit gradients (the same for every instance) is blended with a quintic curve; values lie in -1..1.
using System;

public class Perlin
{
	const int Size = 256;
	static readonly int[] perm = new int[Size * 2];
	static readonly float[] grad = new float[Size * 3];

	static Perlin()
	{
		System.Random rng = new System.Random(1234);
		for (int i = 0; i < Size; i++)
		{
			perm[i] = i;
			float x, y, z, m;
			do
			{
				x = (float)rng.NextDouble() * 2f - 1f; y = (float)rng.NextDouble() * 2f - 1f; z = (float)rng.NextDouble() * 2f - 1f;
				m = x * x + y * y + z * z;
			} while (m > 1f || m < 1e-4f);
			m = (float)Math.Sqrt(m);
			grad[i * 3] = x / m; grad[i * 3 + 1] = y / m; grad[i * 3 + 2] = z / m;
		}
		for (int i = Size - 1; i > 0; i--)
		{
			int j = rng.Next(i + 1);
			(perm[i], perm[j]) = (perm[j], perm[i]);
		}
		for (int i = 0; i < Size; i++) perm[Size + i] = perm[i];
	}

	public float Noise(float x, float y, float z)
	{
		int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y), zi = (int)Math.Floor(z);
		float fx = x - xi, fy = y - yi, fz = z - zi;
		xi &= Size - 1; yi &= Size - 1; zi &= Size - 1;
		float u = Fade(fx), v = Fade(fy), w = Fade(fz);
		float c000 = Corner(xi, yi, zi, fx, fy, fz), c100 = Corner(xi + 1, yi, zi, fx - 1f, fy, fz);
		float c010 = Corner(xi, yi + 1, zi, fx, fy - 1f, fz), c110 = Corner(xi + 1, yi + 1, zi, fx - 1f, fy - 1f, fz);
		float c001 = Corner(xi, yi, zi + 1, fx, fy, fz - 1f), c101 = Corner(xi + 1, yi, zi + 1, fx - 1f, fy, fz - 1f);
		float c011 = Corner(xi, yi + 1, zi + 1, fx, fy - 1f, fz - 1f), c111 = Corner(xi + 1, yi + 1, zi + 1, fx - 1f, fy - 1f, fz - 1f);
		float n = Lerp(w, Lerp(v, Lerp(u, c000, c100), Lerp(u, c010, c110)), Lerp(v, Lerp(u, c001, c101), Lerp(u, c011, c111)));
		// A unit gradient's dot product reaches at most sqrt(3)/2 at the cell's centre: scale that to 1.
		return Math.Clamp(n * 1.1547f, -1f, 1f);
	}

	// The gradient of lattice point (i, j, k) dotted with the offset from it.
	static float Corner(int i, int j, int k, float dx, float dy, float dz)
	{
		int g = perm[perm[perm[i & (Size - 1)] + (j & (Size - 1))] + (k & (Size - 1))] * 3;
		return grad[g] * dx + grad[g + 1] * dy + grad[g + 2] * dz;
	}

	static float Fade(float t) => t * t * t * (t * (t * 6f - 15f) + 10f);
	static float Lerp(float t, float a, float b) => a + t * (b - a);
}
