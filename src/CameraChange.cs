/*
 * A press calls ChangeCamera on the scene's RCC_Camera, if one exists.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour
{
    void OnPress(bool d)
    {
        if (d)
        {
            if(FindObjectOfType<RCC_Camera>())
                FindObjectOfType<RCC_Camera>().ChangeCamera();
        }
    }
}
