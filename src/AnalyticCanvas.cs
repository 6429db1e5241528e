/*
 * Hides this panel and resumes the scene's Duration component on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnalyticCanvas : MonoBehaviour
{
    public void Close()
    {
        gameObject.SetActive(false);
        FindObjectOfType<Duration>().Resume();
    }
}
