/*
 * Switches to the scene named GameScene when its click handler is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public void OnClickLoadBack()
    {
        SceneManager.LoadScene("GameScene");
    }
}
