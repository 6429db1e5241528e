/*
 * Animates one result bar: the slider fills to the percent over 2 seconds, while the label counts
 * up to it over 5.5 seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AnalyticColumn : MonoBehaviour
{
    public Text txtAnswer;
    public Text txtPercent;
    public Slider slider;

    public void setPercent(int percent)
    {
        slider.value = 0;
        slider.DOValue(percent, 2);
        DOVirtual.Float(0, percent, 5.5f, (f) => { txtPercent.text = (int)f + "%"; });
    }

    public void setAnswerText(string answer)
    {
        txtAnswer.text = answer;
    }
}
