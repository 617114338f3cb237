/*
 * Picks the loading texture's material on wake-up by screen shape. When width over height is above
 * 0.6, the iPad material is used: 1536 by 2048 gives 0.75 and uses it, while 1080 by 1920 gives
 * 0.5625 and uses the normal one.
 */
using UnityEngine;

public class LoadingView : MonoBehaviour
{
    [SerializeField]
    private UITexture _Texture;

    private Material normalMaterial;
    private Material ipadMaterial;

    void Awake()
    {
        normalMaterial = ResourceUtils.LoadMeterial("Atlas/Common/Material/LoadingMaterial");
        ipadMaterial = ResourceUtils.LoadMeterial("Atlas/Common/Material/IpadLoadingMaterial");

        //小于3 5屏
        if ((float)Screen.width / Screen.height > 0.6f)
        {
            _Texture.material = ipadMaterial;
        } else {
            _Texture.material = normalMaterial;
        }
    }
}
