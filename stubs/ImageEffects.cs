// Replacement for Unity's standard image-effect assets (ImageEffectBase, ImageEffects): the effect's
// material, and the twirl/vortex distortion that sets its parameters and blits through it. The
// shaders are not rebuilt.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material effectMaterial;
	protected Material material => effectMaterial ??= new Material { name = GetType ().Name };
}

public static class ImageEffects
{
	public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat ("_Angle", angle);
		material.SetVector ("_Center", center);
		material.SetVector ("_Radius", radius);
		Graphics.Blit (source, destination, material);
	}
}
