// Stand-in for the mirror renderer (MirrorReflection): it holds one RenderTexture that nothing is drawn into.
using UnityEngine;

public class MirrorReflection : MonoBehaviour
{
	public static RenderTexture m_ReflectionTexture = new RenderTexture { name = "ReflectionTexture" };
}
