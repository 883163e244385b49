// Stand-in for the Unity engine (shaders, materials, Graphics.Blit): not Unity's code, only the members that the
// project calls. It renders in software: a Shader is a C# program whose Fragment gives the colour of one pixel.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		static Dictionary<string, Type> shaderTypes;

		// The Shader subclass, among the loaded assemblies' types, whose name is that name; else null.
		public static Shader Find(string name)
		{
			if (shaderTypes == null)
			{
				shaderTypes = new Dictionary<string, Type>();
				foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = assembly.GetTypes(); }
					catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

					foreach (Type type in types)
						if (type.IsSubclassOf(typeof(Shader)) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
							shaderTypes[((Shader)Activator.CreateInstance(type)).name] = type;
				}
			}

			return name != null && shaderTypes.TryGetValue(name, out Type found) ? (Shader)Activator.CreateInstance(found) : null;
		}

		// The shader program: the colour of the output pixel whose centre is at uv (0..1).
		public virtual Color Fragment(Material material, int pass, Vector2 uv)
		{
			return tex2D(material, "_MainTex", uv);
		}

		// Samples a texture property at uv; a texture never set, or set to null, samples as white.
		protected static Color tex2D(Material material, string property, Vector2 uv, int mipLevel = 0)
		{
			Texture texture = material.GetTexture(property);
			return texture == null ? Color.white : texture.GetPixelBilinear(uv.x, uv.y, mipLevel);
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector4[]> vectorArrays = new Dictionary<string, Vector4[]>();

		public Shader shader { get; set; }
		public string[] shaderKeywords { get; set; }

		public Material(Shader shader) { this.shader = shader; }

		public Texture mainTexture { get { return GetTexture("_MainTex"); } }

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0f; }
		public void SetInt(string name, int value) { floats[name] = value; }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public void SetVector(string name, Vector4 value) { vectors[name] = value; }
		public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 value) ? value : Vector4.zero; }
		public void SetColor(string name, Color value) { vectors[name] = value; }
		public Color GetColor(string name) { return GetVector(name); }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture value) ? value : null; }
		public void SetVectorArray(string name, Vector4[] values) { vectorArrays[name] = values; }
		public Vector4[] GetVectorArray(string name) { return vectorArrays.TryGetValue(name, out Vector4[] value) ? value : null; }
	}

	public static class Graphics
	{
		// Without a material, copies source into dest, scaled bilinearly.
		public static void Blit(Texture source, RenderTexture dest)
		{
			Blit(source, dest, new Material(new Shader()), 0);
		}

		// Sets source as the material's _MainTex and writes the shader's Fragment into every pixel of dest,
		// clamped to 0..1 as an ARGB32 target stores it.
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1)
		{
			mat.SetTexture("_MainTex", source);

			int w = dest.width, h = dest.height;
			Color[] result = new Color[w * h];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					Color c = mat.shader.Fragment(mat, pass < 0 ? 0 : pass, new Vector2((x + 0.5f) / w, (y + 0.5f) / h));
					result[x + y * w] = new Color(Mathf.Clamp01(c.r), Mathf.Clamp01(c.g), Mathf.Clamp01(c.b), Mathf.Clamp01(c.a));
				}

			dest.SetPixelData(result, dest.useMipMap);
		}
	}
}
