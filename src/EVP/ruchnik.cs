/*
 * Hides its own GameObject whenever it is enabled while the saved HANDB preference equals 1.
 */
namespace EVP
{
    using UnityEngine;

    public class ruchnik : MonoBehaviour
    {

        void OnEnable()
        {
            if (PlayerPrefs.GetInt("HANDB") == 1)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
