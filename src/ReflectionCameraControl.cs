using UnityEngine;


public class ReflectionCameraControl : MonoBehaviour
{
    void OnPreRender()
    {
        // Mirrored view reverses triangle winding, so backface reversal is on just for this
        // render.
        GL.SetRevertBackfacing(true);
    }

    void OnPostRender()
    {
        GetComponent<Camera>().targetTexture = MirrorReflection.m_ReflectionTexture;
        GL.SetRevertBackfacing(false);
    }

    void OnDestroy()
    {
        // Revert back the setting upon destroy (Just in case)
        GL.SetRevertBackfacing(false);
    }
}
