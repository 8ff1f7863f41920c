/*
 * Rebinds every material's shader on an object's renderers, inactive ones included by default, to
 * whatever Shader.Find returns for the same shader name.
 */
using UnityEngine;

/// <summary>
/// 资源包里加载的特效:材质的shader换成本地同名的shader
/// </summary>
public class EffectUitl
{
	public static void resetShader(Transform t, bool includeInactive = true)
	{
		foreach (Component c in t.GetComponentsInChildren(typeof(Renderer), includeInactive))
		{
			foreach (Material m in ((Renderer)c).materials)
			{
				if (m != null && m.shader != null)
					m.shader = Shader.Find(m.shader.name);
			}
		}
	}
}
