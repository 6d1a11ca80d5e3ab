/*
 * Sets the object's levelAnim animator flag to false and hides the shared UI level text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CompleteLevel : MonoBehaviour
{
    public void OnCompleteAnim()
    {
        gameObject.GetComponent<Animator>().SetBool("levelAnim", false);
        UIManager.Instance.levelText.gameObject.SetActive(false);
    }
}
