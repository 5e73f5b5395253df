/*
 * In Awake the object destroys itself in the "level100" and "tagofwarvsOnline" scenes. In Start it
 * destroys itself when no object carries Tag, or when Tag is "GameManager" and that manager's
 * canStartNow is already true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyIfNoTag : MonoBehaviour
{
    public string Tag;
    private void Awake()
    {
        Scene curScene = SceneManager.GetActiveScene();
        if (curScene.name.Equals("level100") || SceneManager.GetActiveScene().name.Equals("tagofwarvsOnline"))
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        // FindGameObjectWithTag returns null when nothing has the tag, which tests as false.
        if (!GameObject.FindGameObjectWithTag(Tag))
        {
            Destroy(gameObject);
        }
        
        else if (Tag.Equals("GameManager") && GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().canStartNow)
        {
            Destroy(gameObject);
        }
    }
}
