using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The question's countdown in whole seconds. It ticks only while enabled; a lifeline turns it off
/// and Resume turns it on again.
/// </summary>
public class Duration : MonoBehaviour
{
    public Text txtTime;
    public float time;

    void Update()
    {
        time -= Time.deltaTime;
        if (time < 0) time = 0;
        txtTime.text = ((int)time).ToString();
    }

    public void Resume()
    {
        enabled = true;
    }
}
